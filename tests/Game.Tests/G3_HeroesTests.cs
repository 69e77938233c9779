// Jobs J26–J38: materials, item sources, god utensils, equipment notices, heroes, partners, skills,
// leader, formation, god bless and spirit healer, run as the logic and the player drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class G3_HeroesTests
{
    public G3_HeroesTests()
    {
        LogicHelper.GetUIString = k => k == "UIMSSHOP_HAS" ? "Has %d" : k == "FACDUPRANK_TIMER" ? "T{0}" : k;
        UILogicHelper.m_delegateGetUIStringById = k => k;
        UILogicHelper.m_delegateGetAtlasByName = n => new GameObject(n).AddComponent<UIAtlas>();
    }

    // The prefab is built inactive, so the script's Awake runs on Open, after its fields are filled.
    static GameObject Prefab(string name, params string[] specs) { GameObject r = Ui.Make(name); r.SetActive(false); return Ui.Build(r, specs); }
    static T Open<T>(GameObject root, Action<T> fill) where T : Component { T t = root.AddComponent<T>(); fill(t); root.SetActive(true); return t; }
    static T Get<T>(GameObject r, string path) { return Ui.Get<T>(r, path); }
    static GameObject Go(GameObject r, string path) { return r.transform.Find(path).gameObject; }
    static bool On(GameObject r, string path) { return r.transform.Find(path).gameObject.activeSelf; }
    static List<T> Rows<T>(Transform grid) where T : Component
    {
        return grid.GetComponentsInChildren<T>(true).Where(c => c.gameObject.activeSelf && c.transform.parent == grid).ToList();
    }
    static void Press(GameObject go, bool down) { UICamera.Notify(go, "OnPress", down); }

    [Fact]
    public void J26_Materials_ScrollListsIconsAndSlotShowsState()
    {
        GameObject root = Prefab("Materials", "Scroll View:UIPanel+UIScrollView", "Scroll View/Grid:UIGrid",
            "Scroll View/Grid/Icon:UIMaterialIcon", "Scroll View/Grid/Icon/q:UISprite", "Scroll View/Grid/Icon/item:UISprite",
            "Scroll View/Grid/Icon/sel", "Scroll View/Grid/Icon/arr");
        UIMaterialIcon icon = Get<UIMaterialIcon>(root, "Scroll View/Grid/Icon");
        icon.m_quality = Get<UISprite>(root, "Scroll View/Grid/Icon/q");
        icon.m_item = Get<UISprite>(root, "Scroll View/Grid/Icon/item");
        icon.m_select = Go(root, "Scroll View/Grid/Icon/sel");
        icon.arr = Go(root, "Scroll View/Grid/Icon/arr");
        UIMaterialsScroll scroll = Open<UIMaterialsScroll>(root, s => { s.m_gridItem = icon.gameObject; s.m_Grid = Get<UIGrid>(root, "Scroll View/Grid"); });
        List<uint> clicked = new List<uint>();
        scroll.SetDelegateFunc(go => clicked.Add(go.GetComponent<UIMaterialIcon>().GetDefineID()));
        scroll.AddGridItem(new List<UIMaterialIcon.ItemData> { new UIMaterialIcon.ItemData(11, 501, 3), new UIMaterialIcon.ItemData(12, 502, 4) });
        Ui.Frames(1);

        List<UIMaterialIcon> rows = Rows<UIMaterialIcon>(scroll.m_Grid.transform);
        Assert.Equal(new[] { "501", "502" }, rows.Select(r => r.m_item.spriteName));
        Assert.Equal("uibox_itemquality03", rows[0].m_quality.spriteName);
        Assert.Equal("Atlas_Items", rows[0].m_item.atlas.name);
        Assert.True(rows[0].arr.activeSelf && !rows[0].m_select.activeSelf);
        Assert.True(!rows[1].arr.activeSelf && rows[1].m_select.activeSelf);
        Ui.Click(rows[1].gameObject);
        Assert.Equal(new[] { 12u }, clicked);

        // A material slot: the caller's atlas is kept; its tween ends by calling back and hiding the slot.
        GameObject slot = Prefab("Slot", "q:UISprite", "item:UISprite", "add:UISprite", "state:UISprite");
        slot.AddComponent<TweenAlpha>();
        UIMaterial mat = Open<UIMaterial>(slot, m => { m.m_quality = Get<UISprite>(slot, "q"); m.m_item = Get<UISprite>(slot, "item");
            m.m_add = Get<UISprite>(slot, "add"); m.m_stateText = Get<UISprite>(slot, "state"); m.m_Tween = slot.AddComponent<TweenScale>(); });
        UIAtlas totems = new GameObject("Atlas_Totem").AddComponent<UIAtlas>();
        mat.SetItemData(new UIMaterial.ItemData(7, "Gem", 301, 2, 1), UIMaterial.EState.CanMerge, totems);
        Assert.Same(totems, mat.m_item.atlas);
        Assert.Equal("txt_khc", mat.m_stateText.spriteName);
        Assert.True(mat.m_add.gameObject.activeSelf);
        Assert.Equal(0f, mat.m_item.color.r);
        Assert.Equal(1u, mat.GetPos());
        int done = 0;
        mat.SetDelegate(() => done++);
        mat.PlayTween(true);
        Host.RunSeconds(1.5f);
        Assert.Equal(1, done);
        Assert.False(slot.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J26_Materials_TipShowsItemAndButtonsCallBack()
    {
        GameObject root = Prefab("Tip", "Container/Sprite:UISprite", "Container/Sprite/q:UISprite", "Container/Sprite/icon:UISprite",
            "Container/Sprite/name:UILabel", "Container/Sprite/Scroll View:UIPanel+UIScrollView", "Container/Sprite/Scroll View/attrbg",
            "Container/Sprite/Scroll View/attr:UILabel", "Container/Sprite/Scroll View/desc:UILabel", "Container/Sprite/lv:UILabel",
            "Container/Sprite/possess/num:UILabel", "Container/Sprite/merge:UIButton", "Container/Sprite/merge/Label:UILabel",
            "Container/Sprite/equip:UIButton", "Container/Sprite/ok:UIButton", "Container/Sprite/close:UIButton",
            "Container/Sprite/dis:UILabel", "Container/Sprite/strong:UILabel");
        root.AddComponent<TweenScale>();
        string c = "Container/Sprite/";
        UIMaterialTip tip = Open<UIMaterialTip>(root, t => {
            t.m_Quality = Get<UISprite>(root, c + "q"); t.m_Item = Get<UISprite>(root, c + "icon"); t.m_ItemName = Get<UILabel>(root, c + "name");
            t.m_Attr = Get<UILabel>(root, c + "Scroll View/attr"); t.m_Desc = Get<UILabel>(root, c + "Scroll View/desc"); t.m_AttrBg = Go(root, c + "Scroll View/attrbg");
            t.m_Lv = Get<UILabel>(root, c + "lv"); t.m_possess = Go(root, c + "possess"); t.m_BtnMergeFormular = Go(root, c + "merge");
            t.m_BtnEquip = Go(root, c + "equip"); t.m_BtnOK = Go(root, c + "ok"); t.m_BtnClose = Go(root, c + "close");
            t.m_btnDis = Get<UILabel>(root, c + "dis"); t.m_btnStrong = Get<UILabel>(root, c + "strong"); });
        tip.Init();
        int closed = 0, expanded = 0;
        tip.m_delegateCanEquip = id => false;
        tip.m_delegateGetSubMaterial = id => new List<uint> { 21, 22 };
        tip.m_delegateClose = () => closed++;
        tip.m_delegateExFuc = () => expanded++;
        tip.SetUIData(new UIMaterialTip.ItemData(Guid.NewGuid(), 9, "Ore", "", "A rock", 401, 3, 20, 7), UIMaterialTip.UIState.Merge, 0);

        Assert.Equal("uibox_itemquality03", tip.m_Quality.spriteName);
        Assert.Equal("Atlas_Items", tip.m_Item.atlas.name);
        Assert.Equal("Has [ffb42e]7[-]", Ui.Text(root, c + "possess/num"));
        Assert.Equal("NEED_PLAYER_LVL20", tip.m_Lv.text);
        Assert.True(tip.m_Lv.gameObject.activeSelf);
        Assert.False(tip.m_AttrBg.activeSelf); // an empty attribute hides its background
        Assert.Equal("HECHENGGONGSHI", Ui.Text(root, c + "merge/Label"));
        Assert.False(tip.m_BtnOK.activeSelf);
        Ui.Click(tip.m_BtnMergeFormular);
        Assert.Equal(1, expanded);
        Assert.True(tip.m_BtnEquip.activeSelf && !tip.m_BtnMergeFormular.activeSelf);
        Assert.Equal(-255f, Go(root, "Container/Sprite").transform.localPosition.x);
        Ui.Click(tip.m_BtnClose);
        Assert.Equal(1, closed);

        // The merge tree under the tip: one dropped line per material.
        GameObject tree = Prefab("Tree", "vertical:UISprite", "horizontal:UISprite", "branch/vertical_branch:UISprite");
        UIMergeTree merge = Open<UIMergeTree>(tree, m => { });
        merge.DrawBranch(100, 200, 3);
        merge.DrawBranch(100, 200, 2);
        Ui.Frames(1);
        List<UISprite> lines = Rows<UISprite>(tree.transform.Find("branch"));
        Assert.Equal(new[] { -100f, 100f }, lines.Select(l => l.transform.localPosition.x));
        Assert.Equal(200, Get<UISprite>(tree, "horizontal").width);
        Assert.Empty(Host.Errors);
    }

    // One UIContent section of the detail panel, with its row template.
    static UIContent Section(GameObject root, string path)
    {
        Ui.Build(root, path + ":UIContent", path + "/cap:UILabel", path + "/bg:UISprite", path + "/Grid:UIGrid",
            path + "/Grid/Row:UIContentItem+UIEventListener", path + "/Grid/Row/name:UILabel", path + "/Grid/Row/icon:UISprite", path + "/Grid/Row/q:UISprite");
        UIContent s = Get<UIContent>(root, path);
        s.m_item = Go(root, path + "/Grid/Row"); s.m_grid = Get<UIGrid>(root, path + "/Grid");
        s._cap = Get<UILabel>(root, path + "/cap"); s.m_bg = Get<UISprite>(root, path + "/bg");
        UIContentItem row = s.m_item.GetComponent<UIContentItem>();
        row.itemname = Get<UILabel>(root, path + "/Grid/Row/name"); row.icon = Get<UISprite>(root, path + "/Grid/Row/icon"); row.quality = Get<UISprite>(root, path + "/Grid/Row/q");
        return s;
    }

    [Fact]
    public void J27_ItemSources_DetailShowsSectionsAndRowsJump()
    {
        GameObject root = Prefab("Detail", "Table:UITable", "close:UIButton");
        UIContent items = Section(root, "Table/Items"), dups = Section(root, "Table/Dups"), gods = Section(root, "Table/Gods");
        UIDetailPanel panel = Open<UIDetailPanel>(root, p => { p.m_content = items.gameObject; p.m_pathcontent = dups.gameObject;
            p.m_godutensilcontent = gods.gameObject; p.m_table = Get<UITable>(root, "Table"); p.m_BtnClose = Go(root, "close"); });
        List<string> calls = new List<string>();
        panel.m_delegateGetItemDetail = id => new Hashtable { { "Made from", new List<UIContentItem.ItemData> {
            new UIContentItem.ItemData(31, 1201, 4, "Sword+2", UIBagItem.EItemBgType.Normal), new UIContentItem.ItemData(32, 2202, 2, "Herb", UIBagItem.EItemBgType.Normal) } } };
        panel.m_delegateGetDupDetail = id => new Hashtable { { "Dropped in", new List<UIContentItem.DupData> {
            new UIContentItem.DupData(105, "Stage 5", true), new UIContentItem.DupData(208, "Elite 8", false) } } };
        panel.m_delegateGetGodUtensilDetail = id => new Hashtable(); // no god utensil uses it
        panel.m_delegateJumpToDuplicate = (id, isDup) => calls.Add(id + ":" + isDup);
        panel.SetCallBack(go => calls.Add("close"));
        panel.SetDetail(9);
        Ui.Frames(1);

        Assert.True(items.gameObject.activeSelf && dups.gameObject.activeSelf);
        Assert.False(gods.gameObject.activeSelf);
        Assert.Equal("Made from", items._cap.text);
        List<UIContentItem> made = Rows<UIContentItem>(items.m_grid.transform);
        Assert.Equal(new[] { "Sword+2", "Herb" }, made.Select(r => r.itemname.text));
        Assert.Equal(new[] { "uibox_sqquality04_2", "uibox_itemquality02" }, made.Select(r => r.quality.spriteName));
        List<UIContentItem> stages = Rows<UIContentItem>(dups.m_grid.transform);
        Assert.Equal(new[] { "Stage 5", "Elite 8" }, stages.Select(r => r.itemname.text));
        Ui.Click(stages[1].gameObject);
        Ui.Click(root, "close");
        Assert.Equal(new[] { "208:False", "close" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J27_ItemSources_GotProcessListsSourcesInIdOrder()
    {
        GameObject root = Prefab("Got", "Sprite/Scroll View/Grid:UIGrid", "Sprite/Scroll View/Grid/Duplicate:UIGenPathItem",
            "Sprite/Scroll View/Grid/Duplicate/bg:UISprite", "Sprite/Scroll View/Grid/Duplicate/title:UILabel",
            "Sprite/Scroll View/Grid/Duplicate/state:UILabel", "Sprite/Scroll View/Grid/Duplicate/dupCount:UILabel");
        UIGenPathItem item = Get<UIGenPathItem>(root, "Sprite/Scroll View/Grid/Duplicate");
        item.m_dupLinebg = Get<UISprite>(root, "Sprite/Scroll View/Grid/Duplicate/bg");
        item.m_title = Get<UILabel>(root, "Sprite/Scroll View/Grid/Duplicate/title");
        item.m_state = Get<UILabel>(root, "Sprite/Scroll View/Grid/Duplicate/state");
        UIGotProcess got = Open<UIGotProcess>(root, g => { });
        UIGrid grid = Get<UIGrid>(root, "Sprite/Scroll View/Grid");
        grid.sorting = UIGrid.Sorting.Alphabetic;
        List<string> jumps = new List<string>();
        got.m_delegateJumpToDuplicate = (id, isDup) => jumps.Add(id + ":" + isDup);
        got.AddGridItem(new List<UIGenPathItem.Data> { new UIGenPathItem.Data(12, "Stage 12", "Open", true) { m_dupChance = "20%" },
            new UIGenPathItem.Data(7, "Shop", "Locked", false) { m_isDup = false } });
        Ui.Frames(1);

        List<UIGenPathItem> rows = Rows<UIGenPathItem>(grid.transform).OrderBy(r => -r.transform.localPosition.y).ThenBy(r => r.transform.localPosition.x).ToList();
        Assert.Equal(new[] { "0007", "0012" }, rows.Select(r => r.name));
        Assert.Equal(new[] { "uibtn5_disabled", "uibtn5_normal" }, rows.Select(r => r.m_dupLinebg.spriteName));
        Assert.Equal("20%", Ui.Text(rows[1].gameObject, "dupCount"));
        Ui.Click(rows[0].gameObject);
        Assert.Equal(new[] { "7:False" }, jumps);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J28_GodUtensils_SlotShowsItemAndAttributesOneByOne()
    {
        GameObject root = Prefab("God", "bg:UISprite", "item:UISprite", "enhance:UISprite", "upEffect", "activeEffect", "attrs",
            "attr:UILabel+TweenPosition+TweenAlpha");
        Go(root, "attr").SetActive(false);
        UIGodUtensil god = Open<UIGodUtensil>(root, g => { g.m_ItemBG = Get<UISprite>(root, "bg"); g.m_Item = Get<UISprite>(root, "item");
            g.m_enhance = Get<UISprite>(root, "enhance"); g.m_GodUtensilUpGradeEffect = Go(root, "upEffect");
            g.m_GodUtensilUpGradeActiveEffect = Go(root, "activeEffect"); g.m_Attr = Go(root, "attr"); g.m_obj = Go(root, "attrs"); });
        god.SetItemData(new UIGodUtensil.ItemData(77, "Blade+2", 1301, 3, 0));
        god.ActiveEnhance(true);
        god.SetAttrChangeStr("Atk +5;Def +3");
        Assert.Equal("uibox_sqquality03_2", god.m_ItemBG.spriteName);
        Assert.Equal("1301", god.m_Item.spriteName);
        Assert.True(god.IsActivedEnhance() && On(root, "enhance") && On(root, "activeEffect"));
        Assert.Equal(77u, god.GetGuid());

        Transform attrs = root.transform.Find("attrs");
        Host.RunSeconds(0.3f);
        Assert.Equal(new[] { "Atk +5" }, Rows<UILabel>(attrs).Select(l => l.text));
        Host.RunSeconds(0.3f);
        Assert.Equal(new[] { "Atk +5", "Def +3" }, Rows<UILabel>(attrs).Select(l => l.text));

        // The tip finds its widgets by scene path; Start shows the level row.
        GameObject tipRoot = new GameObject("GodTip");
        tipRoot.SetActive(false);
        Ui.Build(tipRoot, "Container/Sprite/quality:UISprite", "Container/Sprite/Icon:UISprite", "Container/Sprite/itemname:UILabel",
            "Container/Sprite/attribute:UILabel", "Container/Sprite/desc:UILabel", "Container/Sprite/require/requireLV:UILabel");
        UIGodUtensilTip tip = Open<UIGodUtensilTip>(tipRoot, t => { });
        tip.SetItemData(new UIGodUtensilTip.ItemData(Guid.NewGuid(), "Blade+2", "Atk 50", "Old blade", 1301, 3));
        Ui.Frames(1);
        Assert.Equal("Blade+2", Ui.Text(tipRoot, "Container/Sprite/itemname"));
        Assert.Equal("Atk 50", Ui.Text(tipRoot, "Container/Sprite/attribute"));
        Assert.Equal("1301", Get<UISprite>(tipRoot, "Container/Sprite/Icon").spriteName);
        Assert.True(On(tipRoot, "Container/Sprite/require"));

        // A utensil piece: a missing item leaves the tile as it was.
        GameObject piece = Prefab("Piece", "q:UISprite", "item:UISprite");
        UIGodUtensilItem part = Open<UIGodUtensilItem>(piece, p => { p.m_quality = Get<UISprite>(piece, "q"); p.m_item = Get<UISprite>(piece, "item"); });
        part.SetItemData(new UIGodUtensilItem.ItemData(5, 901, 4, 2));
        part.SetItemData(null);
        Assert.Equal("uibox_sqquality04", part.m_quality.spriteName);
        Assert.Equal(5u, part.GetDefineID());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J29_Notices_CloseButtonAndCloseCallBack()
    {
        foreach (Type type in new[] { typeof(UISmelterCompoent), typeof(UIShowDoneEquipInfo), typeof(UIPropertyFontCompoent) })
        {
            GameObject root = Prefab(type.Name, "close:UIButton");
            UIMaster panel = (UIMaster)root.AddComponent(type);
            type.GetField("m_close").SetValue(panel, Get<UIButton>(root, "close"));
            root.SetActive(true);
            Assert.False(root.activeSelf);
            int clicks = 0;
            List<bool> closed = new List<bool>();
            panel.Show((EventDelegate.Callback)(() => clicks++));
            Assert.True(root.activeSelf);
            Ui.Frames(2);
            Ui.Click(root, "close");
            Assert.Equal(1, clicks);
            panel.Close((UIMaster.CloseCallback)(b => { closed.Add(b); return true; }));
            Ui.Frames(2);
            Assert.Equal(new[] { false }, closed);
            Assert.False(root.activeSelf);
            Assert.Empty(Host.Errors);
        }
    }

    // The character panel as its prefab holds it, shown by the logic with its 15 arguments.
    static UICharPanel CharPanel(GameObject root, List<string> calls)
    {
        Ui.Build(root, "bg:UISprite", "t0:UIToggle+UIEventListener", "t1:UIToggle+UIEventListener", "t2:UIToggle+UIEventListener",
            "t3:UIToggle+UIEventListener", "close:UIButton", "rank:UIButton", "badge:UIButton", "add:UIButton", "addExp:UIButton",
            "oneKey:UIButton", "autoKey:UIButton", "skillTip:UIPopToolTip", "left:UIEventListener", "right:UIEventListener",
            "honer:UILabel", "badgeSkill:UILabel", "tooltip:UITooltip", "Exp/mask:UIEventListener", "Exp/lv:UILabel", "Exp/name:UILabel",
            "Exp/bar:UISlider+UIRankProgress", "Exp/bar/ProgressValue:UILabel", "Exp/bar/Foreground:UISprite");
        UICharPanel panel = Open<UICharPanel>(root, p => {
            p.m_togglePanelBg = Get<UISprite>(root, "bg");
            p.m_toggle = Enumerable.Range(0, 4).Select(i => Get<UIToggle>(root, "t" + i)).ToArray();
            p.m_btnClose = Get<UIButton>(root, "close"); p.m_btnUpRank = Get<UIButton>(root, "rank"); p.m_btnBadge = Get<UIButton>(root, "badge");
            p.m_btnAdd = Get<UIButton>(root, "add"); p.m_btnAddExp = Get<UIButton>(root, "addExp"); p.m_btnOneKey = Get<UIButton>(root, "oneKey");
            p.m_btnAutoKey = Get<UIButton>(root, "autoKey"); p.m_btnPopSkillTip = Go(root, "skillTip");
            p.m_LeftArrow = Get<UIEventListener>(root, "left"); p.m_RightArrow = Get<UIEventListener>(root, "right");
            p.m_Honer = Get<UILabel>(root, "honer"); p.m_badgeSkill = Get<UILabel>(root, "badgeSkill");
            p.m_ExpPanel = Go(root, "Exp"); p.m_expMask = Go(root, "Exp/mask"); p.m_ExpLv = Get<UILabel>(root, "Exp/lv");
            p.m_roleName = Get<UILabel>(root, "Exp/name"); p.m_ExpProgress = Go(root, "Exp/bar"); p.m_ExpItems = new UIBagItem[0]; });
        UIEventListener.VoidDelegate tab = go => calls.Add(go.name);
        EventDelegate.Callback button = () => calls.Add("button");
        panel.Show(tab, tab, tab, tab, (EventDelegate.Callback)(() => calls.Add("close")), button, button, button,
            (UIPopToolTip.delegateGetSkillDesc)(() => "Roar"), (UICharPanel.delegateResetData)(g => calls.Add("reset " + g.ToString()[0])),
            (UICharPanel.delegateGetBadgeSkillName)(() => "Fury"), (UICharPanel.delegateShowCharHandbook)(() => calls.Add("book")),
            button, button, button);
        panel.m_delegateGuide = () => calls.Add("guide");
        panel.m_delegatePlayChange = () => calls.Add("change");
        return panel;
    }

    static List<Guid> Guids(params char[] first) { return first.Select(c => Guid.Parse(new string(c, 8) + "-0000-0000-0000-000000000000")).ToList(); }

    [Fact]
    public void J30_CharPanel_CyclesHeroesAndShowsExpPanel()
    {
        GameObject root = Prefab("CharPanel");
        List<string> calls = new List<string>();
        UICharPanel panel = CharPanel(root, calls);
        panel.InitRolePartnerList(Guids('a', 'b', 'c'));
        Host.RunSeconds(0.4f);
        Assert.Equal(new[] { "reset a", "guide" }, calls);
        Assert.Equal("Fury", panel.m_badgeSkill.text);
        Assert.True(panel.m_RightArrow.gameObject.activeSelf);
        Press(panel.m_btnPopSkillTip, true);
        Assert.Equal("Roar", Get<UITooltip>(root, "tooltip").tooltipText);

        calls.Clear();
        Ui.Click(panel.m_RightArrow.gameObject);
        Assert.False(panel.m_badgeSkill.gameObject.activeSelf);
        Ui.Click(panel.m_LeftArrow.gameObject);
        Ui.Click(panel.m_LeftArrow.gameObject);
        Ui.Click(panel.m_toggle[2].gameObject);
        Ui.Click(root, "close");
        Assert.Equal(new[] { "change", "reset b", "change", "reset a", "change", "reset c", "t2", "close" }, calls);
        Assert.Equal(2u, panel.GetCurIndex());

        panel.ShowExpPanel(new List<UIBagItem.ItemData>(), 12, "Hero", 30, 100);
        Assert.True(panel.m_ExpPanel.activeSelf);
        Assert.Equal("CAHRPANEL_LVL12", panel.m_ExpLv.text);
        Assert.Equal("30/100", Ui.Text(root, "Exp/bar/ProgressValue"));
        Assert.Equal(0.3f, Get<UISlider>(root, "Exp/bar").value, 3);
        calls.Clear();
        Ui.Click(panel.m_expMask);
        Host.RunSeconds(0.3f);
        Assert.False(panel.m_ExpPanel.activeSelf);
        Assert.Equal(Vector3.one, panel.m_ExpPanel.transform.localScale);
        Assert.Equal(new[] { "reset c" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J30_CharPanel_ExpCountUpEndsOnLargeGapsAndRestarts()
    {
        GameObject root = Prefab("CharPanel");
        UICharPanel panel = CharPanel(root, new List<string>());
        panel.InitRolePartnerList(Guids('a'));
        var none = new List<UIBagItem.ItemData>();
        panel.RefreshExpPanelData(none, 0, "Hero", 0, 0, "", new List<UICharPanel.LevelUpExpChangeData> { new UICharPanel.LevelUpExpChangeData(0, 400000, 300000, 12) });
        Host.RunSeconds(2f);
        Assert.Equal("300000/400000", Ui.Text(root, "Exp/bar/ProgressValue"));

        // A new level-up list stops the run still counting.
        panel.RefreshExpPanelData(none, 0, "Hero", 0, 0, "", new List<UICharPanel.LevelUpExpChangeData> { new UICharPanel.LevelUpExpChangeData(0, 400000, 300000, 12) });
        Ui.Frames(2);
        panel.RefreshExpPanelData(none, 0, "Hero", 0, 0, "", new List<UICharPanel.LevelUpExpChangeData> { new UICharPanel.LevelUpExpChangeData(0, 100, 50, 13) });
        Host.RunSeconds(2f);
        Assert.Equal("50/100", Ui.Text(root, "Exp/bar/ProgressValue"));
        Assert.Equal("CAHRPANEL_LVL13", panel.m_ExpLv.text);

        // At the top level the bar is full and shows the caller's text.
        panel.RefreshExpPanelData(none, 0, "Hero", 0, 0, "", new List<UICharPanel.LevelUpExpChangeData> { new UICharPanel.LevelUpExpChangeData(9, -1, 0, 60, "MAX") });
        Ui.Frames(1);
        Assert.Equal("MAX", Ui.Text(root, "Exp/bar/ProgressValue"));
        Assert.Equal(1f, Get<UISlider>(root, "Exp/bar").value);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J31_RankUp_ResultShowsBeforeAfterAndAttributeRows()
    {
        GameObject root = Prefab("Result", "head0:UIHeadImg", "head0/icon:UISprite", "head0/lv:UILabel", "head1:UIHeadImg", "head1/icon:UISprite",
            "head1/lv:UILabel", "attrs:UIPanel+UIScrollView+UIUpRankAtrrGrid", "attrs/grid:UIGrid", "attrs/grid/property/before:UILabel",
            "attrs/grid/property/after:UILabel", "attrs/grid/property/name:UILabel", "attrs/grid/property/to:UISprite",
            "ok:UIEventListener", "titleGod", "titleBreak", "pre:UILabel", "cur:UILabel", "unlock:UILabel");
        UIHeadImg[] heads = { Get<UIHeadImg>(root, "head0"), Get<UIHeadImg>(root, "head1") };
        for (int i = 0; i < 2; i++) { heads[i].m_PartnerIcon = Get<UISprite>(root, "head" + i + "/icon"); heads[i].m_PartnerLevel = Get<UILabel>(root, "head" + i + "/lv"); }
        int closed = 0;
        UIUpgradeRankResult result = Open<UIUpgradeRankResult>(root, r => { r.m_HeadImg = heads; r.m_AttrChange = Get<UIUpRankAtrrGrid>(root, "attrs");
            r.m_btnOK = Go(root, "ok"); r.m_TitleGodUp = Go(root, "titleGod"); r.m_TitleBreakUp = Go(root, "titleBreak");
            r.m_preName = Get<UILabel>(root, "pre"); r.m_curName = Get<UILabel>(root, "cur"); r.m_unlockSkill = Get<UILabel>(root, "unlock"); });
        result.m_delegateClose = () => closed++;
        UIHeadImg.PartnerData[] imgs = { new UIHeadImg.PartnerData(12, 30, 3, 2), new UIHeadImg.PartnerData(13, 30, 4, 3) };
        result.ResetData(new UIUpgradeRankResult.ResultData(imgs, new List<string[]> { new[] { "100", "120", "Atk" }, new[] { "5", "0", "Crit" } },
            new[] { "Lin", "Lin+1" }), UIUpgradeRankResult.EResultType.BreakLvlUp);
        Ui.Frames(1);

        Assert.True(On(root, "titleBreak") && !On(root, "titleGod"));
        Assert.Equal(new[] { "icon_12", "icon_13" }, heads.Select(h => h.m_PartnerIcon.spriteName));
        Assert.Equal("Lv.30", heads[1].m_PartnerLevel.text);
        Assert.Equal("Lin+1", result.m_curName.text);
        Assert.False(result.m_unlockSkill.gameObject.activeSelf); // no skill unlocked
        List<Transform> rows = Rows<Transform>(root.transform.Find("attrs/grid"));
        Assert.Equal(new[] { "Atk", "Crit" }, rows.Select(r => Ui.Text(r.gameObject, "name")));
        Assert.Equal("120", Ui.Text(rows[0].gameObject, "after"));
        Assert.True(On(rows[0].gameObject, "to"));
        Assert.False(On(rows[1].gameObject, "to") || On(rows[1].gameObject, "after"));

        result.ResetData(new UIUpgradeRankResult.ResultData(imgs, new List<string[]> { new[] { "1", "2", "Hp" } }, null, "Whirl"),
            UIUpgradeRankResult.EResultType.RoleBlessLvlUp);
        Ui.Frames(1);
        Assert.True(On(root, "titleGod") && !On(root, "titleBreak"));
        Assert.Equal("Whirl", result.m_unlockSkill.text);
        Assert.Equal(new[] { "Hp" }, Rows<Transform>(root.transform.Find("attrs/grid")).Select(r => Ui.Text(r.gameObject, "name")));
        Ui.Click(root, "ok");
        Assert.Equal(1, closed);

        // The break pop-up hands its three buttons to the caller.
        GameObject pop = Prefab("Break", "item:UIEventListener", "close:UIEventListener", "break:UIEventListener");
        UIBreakComponent brk = Open<UIBreakComponent>(pop, b => { b.m_btnItem = Get<UIEventListener>(pop, "item");
            b.m_btnClose = Get<UIEventListener>(pop, "close"); b.m_btnBreak = Get<UIEventListener>(pop, "break"); });
        List<string> clicks = new List<string>();
        UIEventListener.VoidDelegate on = go => clicks.Add(go.name);
        brk.Show(on, on, on);
        Ui.Click(pop, "break");
        Ui.Click(pop, "item");
        Assert.Equal(new[] { "break", "item" }, clicks);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J32_Partners_ListsCalledAndUncalledCardsAndRoutesClicks()
    {
        string t = "Container/partner/Scroll View/Table/", called = t + "CalledPartner/", un = t + "NonCalledPartner/";
        List<string> specs = new List<string> { "Center:UISprite", "close:UIEventListener", "role:UIEventListener", t + ":UITable",
            called + ":UIPartnerContainer", called + "Grid:UIGrid", called + "Card:UISummonedHeroItem", called + "Card/head:UIHeadImg",
            called + "Card/head/icon:UISprite", called + "Card/notice:UISprite", called + "Card/notice/lab:UILabel",
            un + ":UIPartnerContainer", un + "Grid:UIGrid", un + "Card:UINoSummonedHeroItem", un + "Card/job:UISprite", un + "Card/jobText:UILabel",
            un + "Card/jobName:UILabel", un + "Card/bar:UISlider+UISummonProgress", un + "Card/bar/ProgressValue:UILabel", un + "Card/bar/Foreground:UISprite" };
        for (int i = 0; i < 4; i++) specs.AddRange(new[] { called + "Card/e" + i + ":UIEquipItem", called + "Card/e" + i + "/icon:UISprite", called + "Card/e" + i + "/q:UISprite", called + "Card/e" + i + "/can:UISprite" });
        GameObject root = Prefab("Partners", specs.ToArray());
        UISummonedHeroItem card = Get<UISummonedHeroItem>(root, called + "Card");
        card.m_HeadImg = Get<UIHeadImg>(root, called + "Card/head"); card.m_HeadImg.m_PartnerIcon = Get<UISprite>(root, called + "Card/head/icon");
        card.m_Noticebg = Get<UISprite>(root, called + "Card/notice"); card.m_Noticelab = Get<UILabel>(root, called + "Card/notice/lab");
        card.m_equipItem = Enumerable.Range(0, 4).Select(i => { UIEquipItem e = Get<UIEquipItem>(root, called + "Card/e" + i);
            e.m_itemIcon = Get<UISprite>(root, called + "Card/e" + i + "/icon"); e.m_quality = Get<UISprite>(root, called + "Card/e" + i + "/q");
            e.m_canEquip = Get<UISprite>(root, called + "Card/e" + i + "/can"); return e; }).ToArray();
        UINoSummonedHeroItem noCard = Get<UINoSummonedHeroItem>(root, un + "Card");
        noCard.m_job = Get<UISprite>(root, un + "Card/job"); noCard.m_TextJob = Get<UILabel>(root, un + "Card/jobText");
        noCard.m_jobName = Get<UILabel>(root, un + "Card/jobName"); noCard.m_progress = Get<UISummonProgress>(root, un + "Card/bar");
        UIPartnerContainer calledBox = Get<UIPartnerContainer>(root, called), unBox = Get<UIPartnerContainer>(root, un);
        calledBox.m_summonedpartner = card.gameObject; calledBox.m_grid = Get<UIGrid>(root, called + "Grid");
        unBox.m_nosummonedpartner = noCard.gameObject; unBox.m_summonedpartner = calledBox.gameObject; unBox.m_grid = Get<UIGrid>(root, un + "Grid");
        UIPartnerPanel panel = Open<UIPartnerPanel>(root, p => { p.m_Center = Go(root, "Center"); p.m_btnClose = Go(root, "close"); p.m_ShowRole = Go(root, "role"); });

        List<string> calls = new List<string>();
        calledBox.m_delegatePopCharPanel = g => calls.Add("char " + g.ToString()[0]);
        unBox.m_delegateSummonReq = id => calls.Add("summon " + id);
        unBox.m_delegatePopGenPath = (id, b) => calls.Add("path " + id);
        UIRoleInfo.EquipData[] equips = Enumerable.Range(0, 4).Select(i => new UIRoleInfo.EquipData { m_uIconId = i == 0 ? 5001u : 0u, m_uQuality = 3, m_bCanEquip = i == 3 }).ToArray();
        List<Guid> ids = Guids('a', 'b');
        var data = new UIPartnerPanel.PartnerListData(
            new List<UISummonedHeroItem.PartnerData> { new UISummonedHeroItem.PartnerData(new UIHeadImg.PartnerData(21, 10, 3, 1), 1, "Captain", 500, ids[0], 21, equips),
                new UISummonedHeroItem.PartnerData(new UIHeadImg.PartnerData(22, 8, 2, 1), 2, "Archer", 300, ids[1], 22, equips) },
            new List<UINoSummonedHeroItem.PartnerData> { new UINoSummonedHeroItem.PartnerData(901, null, 1, "Master", 9, 1), // kept off the list
                new UINoSummonedHeroItem.PartnerData(31, null, 1, "Monk", 10, 10), new UINoSummonedHeroItem.PartnerData(32, null, 2, "Mage", 3, 10) });
        panel.m_delegateInitPartnerList = () => panel.ResetPartnerList(data);
        panel.Show((UIEventListener.VoidDelegate)(go => calls.Add("close")), (UIEventListener.VoidDelegate)(go => calls.Add("role")));
        Host.RunSeconds(0.3f);

        Assert.Equal(1f, Get<UISprite>(root, "Center").alpha);
        List<Transform> calledRows = Rows<Transform>(calledBox.m_grid.transform).OrderBy(r => r.name).ToList();
        Assert.Equal(new[] { "000", "001", "002" }, calledRows.Select(r => r.name));
        Assert.Equal("KEZHAOHUAN", Ui.Text(calledRows[0].gameObject, "bar/ProgressValue"));
        UISummonedHeroItem first = calledRows[1].GetComponent<UISummonedHeroItem>();
        Assert.Equal("icon_21", first.m_HeadImg.m_PartnerIcon.spriteName);
        Assert.Equal("5001", first.m_equipItem[0].m_itemIcon.spriteName);
        Assert.True(!first.m_equipItem[1].m_itemIcon.gameObject.activeSelf && first.m_equipItem[3].m_canEquip.gameObject.activeSelf);
        List<UINoSummonedHeroItem> unRows = Rows<UINoSummonedHeroItem>(unBox.m_grid.transform);
        Assert.Equal(new[] { "Mage" }, unRows.Select(r => r.m_jobName.text));
        Assert.Equal("3/10", unRows[0].m_progress.transform.Find("ProgressValue").GetComponent<UILabel>().text);
        Assert.Equal("yuancheng_flag", unRows[0].m_job.spriteName);

        Ui.Click(calledRows[2].gameObject);
        Ui.Click(calledRows[0].gameObject);
        Ui.Click(unRows[0].gameObject);
        Ui.Click(root, "close");
        Assert.Equal(new[] { "char b", "summon 31", "path 32", "close" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J33_CallResult_ShowsModelTextsAndCloses()
    {
        GameObject root = Prefab("CallResult", "closeModel:UIEventListener", "tips:UILabel", "title", "name:UILabel", "fx1", "fx2");
        foreach (string p in new[] { "tips", "title", "fx1", "fx2" }) Go(root, p).SetActive(false);
        UIPartnerCallResultComponent result = Open<UIPartnerCallResultComponent>(root, r => { r.closeModel = Go(root, "closeModel");
            r.m_tips = Get<UILabel>(root, "tips"); r.m_title = Go(root, "title"); r.m_NameLabel = Get<UILabel>(root, "name");
            r.m_ModelEffect1 = Go(root, "fx1"); r.m_ModelEffect2 = Go(root, "fx2"); });
        List<string> calls = new List<string>();
        result.Show((UIEventListener.VoidDelegate)(go => calls.Add("close")));
        result.ShowModel("", "Lin"); // no tip: the title shows instead
        Assert.Equal("Lin", result.m_NameLabel.text);
        Assert.True(On(root, "title") && On(root, "fx1") && On(root, "fx2"));
        Assert.False(On(root, "tips"));
        Ui.Click(root, "closeModel");
        result.Close((UIMaster.CloseCallback)(b => { calls.Add("closed " + b); return true; }));
        Ui.Frames(1);
        Assert.Equal(new[] { "close", "closed False" }, calls);

        GameObject model = Prefab("Model", "name:UILabel", "tip:UILabel");
        UIModleShowComponent show = Open<UIModleShowComponent>(model, m => { m.m_textName = Get<UILabel>(model, "name"); m.m_textTip = Get<UILabel>(model, "tip"); });
        show.SetName("Lin");
        show.SetTip("New partner!");
        Assert.Equal("New partner!", Ui.Text(model, "tip"));

        GameObject pick = Prefab("HeroSelect", "close:UIButton");
        UIHeroSelect select = Open<UIHeroSelect>(pick, s => s.m_close = Get<UIButton>(pick, "close"));
        int clicks = 0;
        select.Show((EventDelegate.Callback)(() => clicks++));
        Ui.Click(pick, "close");
        Assert.Equal(1, clicks);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J34_Skills_SlotsShowLockLevelAndCost()
    {
        List<string> specs = new List<string> { "add:UISprite+UIEventListener", "name:UILabel", "level:UILabel", "tips:UILabel", "able:UILabel",
            "unable:UILabel", "gold:UISprite", "cond:UILabel", "desc:UILabel" };
        for (int i = 1; i <= 4; i++) specs.AddRange(new[] { "Frame/Grid_skill/" + i + "/Icon:UISprite+UIEventListener",
            "Frame/Grid_skill/" + i + "/Icon/icon:UITexture", "Frame/Grid_skill/" + i + "/Icon/Level:UILabel", "Frame/Grid_skill/" + i + "/Sprite" });
        GameObject root = Prefab("Skills", specs.ToArray());
        UISkillComponent skills = Open<UISkillComponent>(root, s => { s.m_add = Go(root, "add"); s.m_name = Get<UILabel>(root, "name");
            s.m_level = Get<UILabel>(root, "level"); s.m_tips = Get<UILabel>(root, "tips"); s.m_ableAmount = Get<UILabel>(root, "able");
            s.m_unableAmount = Get<UILabel>(root, "unable"); s.m_gold = Get<UISprite>(root, "gold"); s.m_condition = Get<UILabel>(root, "cond"); });
        List<string> calls = new List<string>();
        skills.Init(go => calls.Add("icon " + go.transform.parent.name), () => calls.Add("buy"), go => calls.Add("add"), new List<string> { "", "", "", " to open" });
        var data = Enumerable.Range(0, 4).Select(i => new UISkillComponent.CSkillData { m_name = "S" + i, m_type = "Active", m_level = 3 + i * 10, m_cost = i == 1 ? 900u : 100u }).ToList();
        skills.SetSkill(data, new UISkillComponent.PlayerInfo { level = 12, Money = 500 });

        string slot = "Frame/Grid_skill/";
        Assert.Equal("Lv.3", Ui.Text(root, slot + "1/Icon/Level"));
        Assert.Equal("", Ui.Text(root, slot + "4/Icon/Level")); // level 40 needed
        Assert.Equal(0f, Get<UITexture>(root, slot + "4/Icon/icon").color.r);
        skills.SelData(3);
        Assert.Equal("\n40 to open", skills.m_tips.text);
        Assert.False(skills.m_add.activeSelf);
        skills.SelData(0);
        Assert.Equal("Lv.3", skills.m_level.text);
        Assert.True(skills.m_add.activeSelf && skills.m_ableAmount.gameObject.activeSelf && !skills.m_unableAmount.gameObject.activeSelf);
        Assert.True(On(root, slot + "1/Sprite") && !On(root, slot + "4/Sprite"));
        skills.SelData(1); // costs more than the player has
        Assert.True(skills.m_unableAmount.gameObject.activeSelf && !skills.m_ableAmount.gameObject.activeSelf);
        skills.SelData(2); // level 23 is above the player's 12
        Assert.Equal("uibtn2_disabled", skills.m_add.GetComponent<UISprite>().spriteName);
        Ui.Click(root, slot + "2/Icon");
        Ui.Click(root, "add");
        Assert.Equal(new[] { "icon 2", "add" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J35_Leader_SelectingMovesFrameFlagAndGreysSkills()
    {
        List<string> specs = new List<string> { "start:UIButton", "mask:UIButton", "flag:UISprite", "descView:UIPanel+UIScrollView", "descView/desc:UILabel", "tip:UILabel" };
        for (int i = 0; i < 3; i++) specs.AddRange(new[] { "i" + i + ":UISetLeaderItem+UIEventListener+BoxCollider", "i" + i + "/frame:UISprite" });
        for (int i = 1; i <= 4; i++) specs.Add("skills/" + i + ":UITexture+UIEventListener");
        GameObject root = Prefab("Leader", specs.ToArray());
        UISetLeaderItem[] icons = Enumerable.Range(0, 3).Select(i => { UISetLeaderItem it = Get<UISetLeaderItem>(root, "i" + i);
            it.m_Framel = Get<UISprite>(root, "i" + i + "/frame"); it.transform.localPosition = new Vector3(100 * i, 0, 0); return it; }).ToArray();
        UISetLeaderComponent leader = Open<UISetLeaderComponent>(root, l => { l.m_btnStart = Get<UIButton>(root, "start"); l.m_mask = Get<UIButton>(root, "mask");
            l.m_leaderFlag = Get<UISprite>(root, "flag"); l.m_DescText = Get<UILabel>(root, "descView/desc"); l.m_Tip = Get<UILabel>(root, "tip");
            l.m_leaderIcons = icons; l.m_Skills = Enumerable.Range(1, 4).Select(i => Get<UITexture>(root, "skills/" + i)).ToArray(); });
        List<string> calls = new List<string>();
        leader.DownLoadImg = (i, img) => calls.Add(i + "=" + img);
        leader.Show((EventDelegate.Callback)(() => calls.Add("mask")), (EventDelegate.Callback)(() => calls.Add("start")), " lv", (EventDelegate.Callback)(() => calls.Add("picked")));
        var skills = Enumerable.Range(0, 2).Select(l => Enumerable.Range(0, 4).Select(i => new UISkillComponent.CSkillData { m_iconid = (uint)(100 * l + i), m_desc = "D" + i }).ToList()).ToList();
        leader.SetItemData(new List<UISetLeaderComponent.LeaderIconData> {
            new UISetLeaderComponent.LeaderIconData(1, 21, 3, 2, new[] { "Rally", "" }, 30),
            new UISetLeaderComponent.LeaderIconData(2, 22, 4, 1, new[] { "", "" }, 5) }, skills);

        Assert.Equal("Rally", leader.m_DescText.text);
        Assert.True(icons[0].m_Framel.gameObject.activeSelf && !icons[1].m_Framel.gameObject.activeSelf);
        Assert.Equal(new Vector3(-45, 290, 0), leader.m_leaderFlag.transform.localPosition);
        Assert.Equal(new[] { true, true, true, false }, leader.m_Skills.Select(s => s.color.r > 0));

        calls.Clear();
        Ui.Click(icons[1].gameObject);
        Assert.Equal("NOLEADERSK", leader.m_DescText.text); // a leader without skill text
        Assert.True(icons[1].m_Framel.gameObject.activeSelf && !icons[0].m_Framel.gameObject.activeSelf);
        Assert.Equal(55f, leader.m_leaderFlag.transform.localPosition.x);
        Assert.Equal(1u, leader.m_selectIndex);
        Assert.Equal(new[] { true, true, false, false }, leader.m_Skills.Select(s => s.color.r > 0));
        Press(leader.m_Skills[2].gameObject, true);
        Assert.Equal("D2\n[ff0000](11 lv)[-]", leader.m_Tip.text);
        Press(leader.m_Skills[2].gameObject, false);
        Assert.False(leader.m_Tip.gameObject.activeSelf);
        Ui.Click(root, "start");
        Assert.Equal(new[] { "picked", "0=100", "1=101", "2=102", "3=103", "start" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J36_Formation_TimerCountsDownAndRestarts_OverlayKeepsDeadHeroes()
    {
        GameObject root = Prefab("Formation", "timer:UILabel");
        Go(root, "timer").SetActive(false);
        UISetFormationComponent formation = Open<UISetFormationComponent>(root, f => f.m_timer = Get<UILabel>(root, "timer"));
        int expired = 0;
        formation.StartTimer(() => expired++);
        Ui.Frames(1);
        Assert.True(formation.m_timer.gameObject.activeSelf);
        Assert.Equal("T30", formation.m_timer.text);
        Host.RunSeconds(10f);
        Assert.Equal("T20", formation.m_timer.text);
        Host.RunSeconds(21f);
        Assert.Equal("T0", formation.m_timer.text);
        Assert.Equal(1, expired);
        formation.StartTimer(() => expired++);
        Ui.Frames(1);
        Assert.Equal("T30", formation.m_timer.text);

        GameObject item = Prefab("Hero", "hl:UISprite", "die:UISprite", "dieLabel:UILabel");
        UISetFormationItem hero = Open<UISetFormationItem>(item, h => { h.m_highlight = Get<UISprite>(item, "hl");
            h.m_diestate = Get<UISprite>(item, "die"); h.m_dielabel = Get<UILabel>(item, "dieLabel"); });
        hero.SetDieState(true);
        hero.HightLightSel(true);
        Assert.True(On(item, "hl") && On(item, "die"));
        hero.HightLightSel(false);
        Assert.True(On(item, "die") && On(item, "dieLabel") && !On(item, "hl"));
        hero.SetDieState(false);
        Assert.False(On(item, "die"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J37_GodBless_ShowsNextRankProgressCostAndCritical()
    {
        GameObject root = Prefab("Bless", "bless", "bless10", "mask", "cur:UISprite", "curQ:UISprite", "curName:UILabel", "stars:UIStarLv+UIGrid",
            "stars/s1", "stars/s2", "stars/s3", "next:UISprite", "nextQ:UISprite", "nextName:UILabel", "bar:UISlider", "bar/ForeGround:UISprite",
            "value:UILabel", "tip:UILabel", "skill:UILabel", "skillDesc:UILabel", "arr", "cost:UISprite", "costQ:UISprite", "cost0:UILabel",
            "cost1:UILabel", "cri:TweenAlpha+TweenPosition+TweenScale");
        Go(root, "cri").SetActive(false);
        UIStarLv stars = Get<UIStarLv>(root, "stars");
        stars.m_stars = new[] { Go(root, "stars/s1"), Go(root, "stars/s2"), Go(root, "stars/s3") }; stars.m_grid = Get<UIGrid>(root, "stars");
        UIGodBlessComponent bless = Open<UIGodBlessComponent>(root, b => { b.m_btnBless = Go(root, "bless"); b.m_btnBless_ten = Go(root, "bless10");
            b.mask = Go(root, "mask"); b.m_CurIcon = Get<UISprite>(root, "cur"); b.m_CurQuality = Get<UISprite>(root, "curQ"); b.m_CurName = Get<UILabel>(root, "curName");
            b.m_Star = new[] { stars, stars }; b.m_NextIcon = Get<UISprite>(root, "next"); b.m_NextQuality = Get<UISprite>(root, "nextQ");
            b.m_NextName = Get<UILabel>(root, "nextName"); b.m_BlessSlider = Go(root, "bar"); b.m_BlessValue = Get<UILabel>(root, "value");
            b.m_Tip = Get<UILabel>(root, "tip"); b.m_SkillName = Get<UILabel>(root, "skill"); b.m_SkillDesc = Get<UILabel>(root, "skillDesc");
            b.m_arr = Go(root, "arr"); b.m_CostIcon = Get<UISprite>(root, "cost"); b.m_CostQuality = Get<UISprite>(root, "costQ");
            b.m_CostValue = new[] { Get<UILabel>(root, "cost0"), Get<UILabel>(root, "cost1") }; b.m_CriEffect = Go(root, "cri"); });
        List<string> calls = new List<string>();
        UIEventListener.VoidDelegate on = go => calls.Add(go.name);
        bless.Show(on, on, on);
        bless.SetPartnerData(new UIGodBlessComponent.BlessData { m_curIconID = 21, m_curColor = 3, m_curName = "Lin", m_nextIconID = 22, m_nextColor = 4,
            m_nextName = "Lin+1", m_curBlessValue = 30, m_needBlessValue = 120, m_star = 2, m_skillName = "Whirl" });
        bless.SetCostData(601, 2, new[] { "5/10", "200" }, false);

        Assert.Equal("icon_22", bless.m_NextIcon.spriteName);
        Assert.Equal("uibox_quality03", bless.m_CurQuality.spriteName);
        Assert.Equal("30/120", bless.m_BlessValue.text);
        Assert.Equal(0.25f, Get<UISlider>(root, "bar").value, 3);
        Assert.True(On(root, "bar/ForeGround"));
        Assert.True(On(root, "stars/s2") && !On(root, "stars/s3"));
        Assert.Equal(new[] { "5/10", "200" }, bless.m_CostValue.Select(l => l.text));
        Assert.Equal("uibox_itemquality02", bless.m_CostQuality.spriteName);
        Ui.Click(bless.m_btnBless_ten);
        Ui.Click(bless.mask);
        Assert.Equal(new[] { "bless10", "mask" }, calls);

        bless.ShowCriEffect(0); // no critical hit: nothing shows
        Assert.False(bless.m_CriEffect.activeSelf);
        bless.ShowCriEffect(2);
        Assert.True(bless.m_CriEffect.activeSelf);
        Host.RunSeconds(1.5f);
        Assert.False(bless.m_CriEffect.activeSelf);

        bless.SetLevelMaxUIData(new UIGodBlessComponent.BlessData { m_curIconID = 22, m_curColor = 4, m_curName = "Lin+1" }, "MAX");
        Assert.Equal("MAX", bless.m_BlessValue.text);
        Assert.Equal(1f, Get<UISlider>(root, "bar").value);
        Assert.False(On(root, "arr") || On(root, "next"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J38_SpiritHealer_ShowsTextsCostAndButtons()
    {
        GameObject root = Prefab("Healer", "ok:UIButton", "ok/Label:UILabel", "back:UIButton", "back/Label:UILabel", "cost:UILabel", "costLabel:UILabel", "label:UILabel");
        UISpiritHealerComponent healer = Open<UISpiritHealerComponent>(root, h => { h.m_ok = Get<UIButton>(root, "ok"); h.m_back = Get<UIButton>(root, "back");
            h.m_cost = Get<UILabel>(root, "cost"); h.m_costLabel = Get<UILabel>(root, "costLabel"); h.m_label = Get<UILabel>(root, "label"); });
        List<string> calls = new List<string>();
        healer.Show((EventDelegate.Callback)(() => calls.Add("ok")), (EventDelegate.Callback)(() => calls.Add("back")),
            new List<string> { "Heal", "Later", "Revive all heroes?", "Cost:" }, 50u);
        Assert.True(root.activeSelf);
        Assert.Equal("Heal", Ui.Text(root, "ok/Label"));
        Assert.Equal("Later", Ui.Text(root, "back/Label"));
        Assert.Equal("Revive all heroes?", healer.m_label.text);
        Assert.Equal("Cost:", healer.m_costLabel.text);
        Assert.Equal("50", healer.m_cost.text);
        Ui.Click(root, "ok");
        Ui.Click(root, "back");
        healer.Close((UIMaster.CloseCallback)(b => { calls.Add("closed " + b); return true; }));
        Ui.Frames(1);
        Assert.Equal(new[] { "ok", "back", "closed False" }, calls);
        Assert.False(root.activeSelf);
        Assert.Empty(Host.Errors);
    }
}
