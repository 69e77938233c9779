// Materials, item sources, god utensils, equipment notices, heroes, partners, skills,
// leader, formation, god bless and spirit healer, run as the logic and the player drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroesTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so these static lookups are set again before each
    /// one. UIMSSHOP_HAS and FACDUPRANK_TIMER get the formats "Has %d" and "T{0}". Every other key
    /// comes back unchanged, which is why the asserts compare against raw keys such as
    /// HECHENGGONGSHI or KEZHAOHUAN.
    /// </summary>
    public HeroesTests()
    {
        LogicHelper.GetUIString = k => k == "UIMSSHOP_HAS" ? "Has %d" : k == "FACDUPRANK_TIMER" ? "T{0}" : k;
        UILogicHelper.m_delegateGetUIStringById = k => k;
        // Each atlas request makes a new object named after the atlas asked for, so an assert can
        // tell which atlas a sprite got by its name, e.g. Atlas_Items or Atlas_Totem.
        UILogicHelper.m_delegateGetAtlasByName = n => new GameObject(n).AddComponent<UIAtlas>();
    }

    // A prefab whose root stays inactive while the test wires its scripts (Ui.Add) and children, so that all
    // of them wake in hierarchy order when the test then activates the root.
    static GameObject Prefab(string name, params string[] specs) { GameObject r = Ui.Make(name); r.SetActive(false); return Ui.Build(r, specs); }
    /// <summary>
    /// Passing true also takes objects whose parents are inactive. The activeSelf filter then drops
    /// rows that are switched off, such as a hidden template. The parent check keeps only direct
    /// children, so the grid itself and any widget of type T inside a row are not counted.
    /// </summary>
    static List<T> Rows<T>(Transform grid) where T : Component
    {
        return grid.GetComponentsInChildren<T>(true).Where(c => c.gameObject.activeSelf && c.transform.parent == grid).ToList();
    }

    [Fact]
    public void Materials_ScrollListsIconsAndSlotShowsState()
    {
        GameObject root = Prefab("Materials", "Scroll View:UIPanel+UIScrollView");
        Ui.Add<UIMaterialIcon>(Ui.Path(root, "Scroll View/Grid/Icon"), "m_quality=q:UISprite", "m_item=item:UISprite", "m_select=sel", "arr=arr");
        UIMaterialsScroll scroll = Ui.Add<UIMaterialsScroll>(root, "m_gridItem=Scroll View/Grid/Icon", "m_Grid=Scroll View/Grid:UIGrid");
        root.SetActive(true);
        List<uint> clicked = new List<uint>();
        // The click callback gets the clicked GameObject, and the test records the define id of
        // its UIMaterialIcon, so the assert can show which data item the click was bound to.
        scroll.SetDelegateFunc(go => clicked.Add(go.GetComponent<UIMaterialIcon>().GetDefineID()));
        // Going by the asserts below, in ItemData(11, 501, 3) 11 is the id that GetDefineID
        // returns, 501 becomes the item sprite name and 3 the quality.
        scroll.AddGridItem(new List<UIMaterialIcon.ItemData> { new UIMaterialIcon.ItemData(11, 501, 3), new UIMaterialIcon.ItemData(12, 502, 4) });
        Ui.Frames(1);

        List<UIMaterialIcon> rows = Rows<UIMaterialIcon>(scroll.m_Grid.transform);
        Assert.Equal(new[] { "501", "502" }, rows.Select(r => r.m_item.spriteName));
        // Quality 3 of the first item shows up as the two-digit suffix 03 in uibox_itemquality03,
        // and the item sprite comes from the atlas named Atlas_Items.
        Assert.Equal("uibox_itemquality03", rows[0].m_quality.spriteName);
        Assert.Equal("Atlas_Items", rows[0].m_item.atlas.name);
        Assert.True(rows[0].arr.activeSelf && !rows[0].m_select.activeSelf);
        Assert.True(!rows[1].arr.activeSelf && rows[1].m_select.activeSelf);
        Ui.Click(rows[1].gameObject);
        // Clicking the second row reports 12, that row's own id, and nothing is recorded for the
        // first row.
        Assert.Equal(new[] { 12u }, clicked);

        // A material slot: the caller's atlas is kept; its tween ends by calling back and hiding the slot.
        GameObject slot = Prefab("Slot", ":TweenAlpha");
        // The slot's own TweenScale is given as m_Tween, while the TweenAlpha sits on the same
        // root.
        UIMaterial mat = Ui.Add<UIMaterial>(slot, "m_quality=q:UISprite", "m_item=item:UISprite", "m_add=add:UISprite", "m_stateText=state:UISprite", "m_Tween=:TweenScale");
        slot.SetActive(true);
        UIAtlas totems = new GameObject("Atlas_Totem").AddComponent<UIAtlas>();
        // ItemData(7, "Gem", 301, 2, 1) in state CanMerge with a caller atlas: the state selects
        // the txt_khc state sprite and shows the add sign, and the item sprite's colour has a red
        // value of 0.
        mat.SetItemData(new UIMaterial.ItemData(7, "Gem", 301, 2, 1), UIMaterial.EState.CanMerge, totems);
        Assert.Same(totems, mat.m_item.atlas);
        Assert.Equal("txt_khc", mat.m_stateText.spriteName);
        Assert.True(mat.m_add.gameObject.activeSelf);
        Assert.Equal(0f, mat.m_item.color.r);
        int done = 0;
        mat.SetDelegate(() => done++);
        mat.PlayTween(true);
        // done must be exactly 1 after RunSeconds(1.5f), so the end callback does not repeat
        // during the extra time.
        Host.RunSeconds(1.5f);
        Assert.Equal(1, done);
        Assert.False(slot.activeSelf);
        // Every test ends by requiring that nothing was logged to Host.Errors while it ran.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Materials_TipShowsItemAndButtonsCallBack()
    {
        // c is the path prefix shared by every tip widget. The label under possess and the label
        // under merge have no field of their own, so they are read back by path.
        string c = "Container/Sprite/";
        GameObject root = Prefab("Tip", ":TweenScale", c + ":UISprite", c + "Scroll View:UIPanel+UIScrollView", c + "possess/num:UILabel", c + "merge/Label:UILabel");
        UIMaterialTip tip = Ui.Add<UIMaterialTip>(root, "m_Quality=" + c + "q:UISprite", "m_Item=" + c + "icon:UISprite",
            "m_ItemName=" + c + "name:UILabel", "m_AttrBg=" + c + "Scroll View/attrbg",
            "m_Attr=" + c + "Scroll View/attr:UILabel", "m_Desc=" + c + "Scroll View/desc:UILabel", "m_Lv=" + c + "lv:UILabel",
            "m_possess=" + c + "possess", "m_BtnMergeFormular=" + c + "merge:UIButton",
            "m_BtnEquip=" + c + "equip:UIButton", "m_BtnOK=" + c + "ok:UIButton", "m_BtnClose=" + c + "close:UIButton",
            "m_btnDis=" + c + "dis:UILabel", "m_btnStrong=" + c + "strong:UILabel");
        // The description starts at y -80; the totem case later checks that it is back at this
        // spot once the attribute text shows again.
        tip.m_Desc.transform.localPosition = new Vector3(0, -80, 0);
        root.SetActive(true);
        // Init runs only after the root is active and every field is wired.
        tip.Init();
        int closed = 0, expanded = 0;
        // With m_delegateCanEquip returning false, the Merge state keeps the OK button hidden, and
        // the equip button appears only after the formula click below.
        tip.m_delegateCanEquip = id => false;
        tip.m_delegateGetSubMaterial = id => new List<uint> { 21, 22 };
        tip.m_delegateClose = () => closed++;
        tip.m_delegateExFuc = () => expanded++;
        // Traced through the asserts: 401 is the icon, 3 the quality (uibox_itemquality03), 20 the
        // level shown as NEED_PLAYER_LVL20 and 7 the owned count. The empty third string is the
        // attribute text, which hides m_AttrBg.
        tip.SetUIData(new UIMaterialTip.ItemData(Guid.NewGuid(), 9, "Ore", "", "A rock", 401, 3, 20, 7), UIMaterialTip.UIState.Merge, 0);

        Assert.Equal("uibox_itemquality03", tip.m_Quality.spriteName);
        Assert.Equal("Atlas_Items", tip.m_Item.atlas.name);
        // The %d in "Has %d" is replaced by the count 7, wrapped in the colour tags [ffb42e] and
        // [-].
        Assert.Equal("Has [ffb42e]7[-]", Ui.Text(root, c + "possess/num"));
        Assert.Equal("NEED_PLAYER_LVL20", tip.m_Lv.text);
        Assert.True(tip.m_Lv.gameObject.activeSelf);
        Assert.False(tip.m_AttrBg.activeSelf); // an empty attribute hides its background
        Assert.Equal("HECHENGGONGSHI", Ui.Text(root, c + "merge/Label"));
        Assert.False(tip.m_BtnOK.activeSelf);
        // Expanding the formula calls m_delegateExFuc once, swaps the merge button for the equip
        // button and moves the whole Container/Sprite to x -255.
        Ui.Click(tip.m_BtnMergeFormular);
        Assert.Equal(1, expanded);
        Assert.True(tip.m_BtnEquip.activeSelf && !tip.m_BtnMergeFormular.activeSelf);
        Assert.Equal(-255f, Ui.Path(root, "Container/Sprite").transform.localPosition.x);
        Ui.Click(tip.m_BtnClose);
        Assert.Equal(1, closed);
        // A totem, as the caller marks it in m_itemType: its own atlas, and no equip question.
        tip.m_itemType = UIMaterialTip.ItemType.Totem;
        tip.m_delegateCanEquip = null;
        tip.SetUIData(new UIMaterialTip.ItemData(Guid.NewGuid(), 5, "Wolf", "Atk 9", "", 801, 4, 1, 1), UIMaterialTip.UIState.OK, 7);
        Assert.Equal("Atlas_Totem", tip.m_Item.atlas.name);
        Assert.True(tip.m_BtnOK.activeSelf && !tip.m_BtnEquip.activeSelf);
        Assert.True(tip.m_AttrBg.activeSelf); // its attribute text shows again, the description below it
        Assert.Equal(new Vector3(0, -80, 0), tip.m_Desc.transform.localPosition);

        // The merge tree under the tip: one dropped line per material.
        GameObject tree = Prefab("Tree", "vertical:UISprite", "horizontal:UISprite", "branch/vertical_branch:UISprite");
        // The tree is built with one vertical and one horizontal line plus the branch template
        // vertical_branch, whose copies are counted under branch.
        UIMergeTree merge = Ui.Add<UIMergeTree>(tree);
        tree.SetActive(true);
        merge.DrawBranch(100, 200, 3);
        merge.DrawBranch(100, 200, 2);
        Ui.Frames(1);
        Assert.Equal(new[] { -100f, 100f }, Rows<UISprite>(tree.transform.Find("branch")).Select(l => l.transform.localPosition.x));
        Assert.Equal(200, Ui.Get<UISprite>(tree, "horizontal").width);
        Assert.Empty(Host.Errors);
    }

    // One UIContent section of the detail panel, with its row template.
    static GameObject Section(GameObject root, string path)
    {
        // The row template gets a UIEventListener so that clicks on copied rows can be routed. The
        // section keeps the row as m_item, its grid as m_grid and the label named cap as _cap.
        Ui.Add<UIContentItem>(Ui.Path(root, path + "/Grid/Row"), "itemname=name:UILabel", "icon=icon:UISprite", "quality=q:UISprite").gameObject.AddComponent<UIEventListener>();
        // The section's GameObject is returned, but callers find sections by path.
        return Ui.Add<UIContent>(Ui.Path(root, path), "m_item=Grid/Row", "m_grid=Grid:UIGrid", "_cap=cap:UILabel", "m_bg=bg:UISprite").gameObject;
    }

    [Fact]
    public void ItemSources_DetailShowsSectionsAndRowsJump()
    {
        GameObject root = Prefab("Detail");
        // Three sections are built from the same template; the panel takes them as item content,
        // duplicate content and god-utensil content.
        Section(root, "Table/Items"); Section(root, "Table/Dups"); Section(root, "Table/Gods");
        UIDetailPanel panel = Ui.Add<UIDetailPanel>(root, "m_content=Table/Items", "m_pathcontent=Table/Dups", "m_godutensilcontent=Table/Gods",
            "m_table=Table:UITable", "m_BtnClose=close:UIButton");
        root.SetActive(true);
        List<string> calls = new List<string>();
        // Each delegate returns a Hashtable keyed by the section caption, whose value is that
        // section's rows. Both item rows pass Normal, yet the first gets uibox_sqquality04_2 and
        // the second uibox_itemquality02, so the sprite family depends on the other fields.
        panel.m_delegateGetItemDetail = id => new Hashtable { { "Made from", new List<UIContentItem.ItemData> {
            new UIContentItem.ItemData(31, 1201, 4, "Sword+2", UIBagItem.EItemBgType.Normal), new UIContentItem.ItemData(32, 2202, 2, "Herb", UIBagItem.EItemBgType.Normal) } } };
        panel.m_delegateGetDupDetail = id => new Hashtable { { "Dropped in", new List<UIContentItem.DupData> {
            new UIContentItem.DupData(105, "Stage 5", true), new UIContentItem.DupData(208, "Elite 8", false) } } };
        panel.m_delegateGetGodUtensilDetail = id => new Hashtable(); // no god utensil uses it
        panel.m_delegateJumpToDuplicate = (id, isDup) => calls.Add(id + ":" + isDup);
        panel.SetCallBack(go => calls.Add("close"));
        panel.SetDetail(9);
        Ui.Frames(1);

        // The empty Hashtable hides the god-utensil section, while the two filled sections show.
        Assert.True(Ui.On(root, "Table/Items") && Ui.On(root, "Table/Dups") && !Ui.On(root, "Table/Gods"));
        Assert.Equal("Made from", Ui.Text(root, "Table/Items/cap"));
        List<UIContentItem> made = Rows<UIContentItem>(root.transform.Find("Table/Items/Grid"));
        Assert.Equal(new[] { "Sword+2", "Herb" }, made.Select(r => r.itemname.text));
        Assert.Equal(new[] { "uibox_sqquality04_2", "uibox_itemquality02" }, made.Select(r => r.quality.spriteName));
        List<UIContentItem> stages = Rows<UIContentItem>(root.transform.Find("Table/Dups/Grid"));
        Assert.Equal(new[] { "Stage 5", "Elite 8" }, stages.Select(r => r.itemname.text));
        // Clicking the second stage row jumps with its id 208 and the false flag from its DupData.
        // The close button then fires the SetCallBack delegate, so the log reads "208:False" and
        // then "close".
        Ui.Click(stages[1].gameObject);
        Ui.Click(root, "close");
        Assert.Equal(new[] { "208:False", "close" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ItemSources_GotProcessListsSourcesInIdOrder()
    {
        string row = "Sprite/Scroll View/Grid/Duplicate";
        GameObject root = Prefab("Got", "Sprite/Scroll View/Grid:UIGrid", row + "/dupCount:UILabel");
        Ui.Add<UIGenPathItem>(Ui.Path(root, row), "m_dupLinebg=bg:UISprite", "m_title=title:UILabel", "m_state=state:UILabel");
        UIGotProcess got = Ui.Add<UIGotProcess>(root);
        root.SetActive(true);
        UIGrid grid = Ui.Get<UIGrid>(root, "Sprite/Scroll View/Grid");
        // Alphabetic sorting orders rows by name, and rows are named by their id padded to four
        // digits. So "0007" sorts before "0012", as the numbers do, even though the data lists 12
        // first.
        grid.sorting = UIGrid.Sorting.Alphabetic;
        List<string> jumps = new List<string>();
        got.m_delegateJumpToDuplicate = (id, isDup) => jumps.Add(id + ":" + isDup);
        // Row 7, built with false and with m_isDup false, gets uibtn5_disabled; row 12, built with
        // true, gets uibtn5_normal. m_dupChance "20%" fills that row's dupCount label.
        got.AddGridItem(new List<UIGenPathItem.Data> { new UIGenPathItem.Data(12, "Stage 12", "Open", true) { m_dupChance = "20%" },
            new UIGenPathItem.Data(7, "Shop", "Locked", false) { m_isDup = false } });
        Ui.Frames(1);

        // The rows are sorted again by x position so they are read in grid order rather than
        // hierarchy order.
        List<UIGenPathItem> rows = Rows<UIGenPathItem>(grid.transform).OrderBy(r => r.transform.localPosition.x).ToList();
        Assert.Equal(new[] { "0007", "0012" }, rows.Select(r => r.name));
        Assert.Equal(new[] { "uibtn5_disabled", "uibtn5_normal" }, rows.Select(r => r.m_dupLinebg.spriteName));
        Assert.Equal("20%", Ui.Text(rows[1].gameObject, "dupCount"));
        // Clicking row 7 passes its id with m_isDup false, giving "7:False".
        Ui.Click(rows[0].gameObject);
        Assert.Equal(new[] { "7:False" }, jumps);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void GodUtensils_SlotShowsItemAndAttributesOneByOne()
    {
        GameObject root = Prefab("God", "attr:UILabel+TweenPosition+TweenAlpha");
        // attr is the inactive template for the attribute lines, carrying the position and alpha
        // tweens.
        Ui.Path(root, "attr").SetActive(false);
        UIGodUtensil god = Ui.Add<UIGodUtensil>(root, "m_ItemBG=bg:UISprite", "m_Item=item:UISprite", "m_enhance=enhance:UISprite",
            "m_GodUtensilUpGradeEffect=upEffect", "m_GodUtensilUpGradeActiveEffect=activeEffect", "m_Attr=attr", "m_obj=attrs");
        root.SetActive(true);
        // ItemData(77, "Blade+2", 1301, 3, 0): 1301 becomes the item sprite name and quality 3 the
        // background uibox_sqquality03_2.
        god.SetItemData(new UIGodUtensil.ItemData(77, "Blade+2", 1301, 3, 0));
        god.ActiveEnhance(true);
        // "Atk +5;Def +3" is split at the semicolon into one line per part, and the lines are
        // added under m_obj one by one: one after the first RunSeconds(0.3f), both after the
        // second.
        god.SetAttrChangeStr("Atk +5;Def +3");
        Assert.Equal("uibox_sqquality03_2", god.m_ItemBG.spriteName);
        Assert.Equal("1301", god.m_Item.spriteName);
        Assert.True(god.IsActivedEnhance() && Ui.On(root, "enhance") && Ui.On(root, "activeEffect"));
        Host.RunSeconds(0.3f);
        Assert.Equal(new[] { "Atk +5" }, Rows<UILabel>(god.m_obj.transform).Select(l => l.text));
        Host.RunSeconds(0.3f);
        Assert.Equal(new[] { "Atk +5", "Def +3" }, Rows<UILabel>(god.m_obj.transform).Select(l => l.text));

        // The tip finds its widgets by scene path; Start shows the level row.
        GameObject tipRoot = new GameObject("GodTip");
        // The root stays inactive until the whole tree is built, so that every path exists when
        // the tip wakes and looks its widgets up.
        tipRoot.SetActive(false);
        string c = "Container/Sprite/";
        Ui.Build(tipRoot, c + "quality:UISprite", c + "Icon:UISprite", c + "itemname:UILabel", c + "attribute:UILabel", c + "desc:UILabel", c + "require/requireLV:UILabel");
        UIGodUtensilTip tip = Ui.Add<UIGodUtensilTip>(tipRoot);
        tipRoot.SetActive(true);
        tip.SetItemData(new UIGodUtensilTip.ItemData(Guid.NewGuid(), "Blade+2", "Atk 50", "Old blade", 1301, 3));
        // The require row is checked only after Ui.Frames(1), by which time Start has run.
        Ui.Frames(1);
        Assert.Equal("Blade+2", Ui.Text(tipRoot, c + "itemname"));
        Assert.Equal("Atk 50", Ui.Text(tipRoot, c + "attribute"));
        Assert.Equal("1301", Ui.Get<UISprite>(tipRoot, c + "Icon").spriteName);
        Assert.True(Ui.On(tipRoot, c + "require"));

        // A utensil piece: a missing item leaves the tile as it was.
        UIGodUtensilItem part = Ui.Add<UIGodUtensilItem>(Ui.Make("Piece"), "m_quality=q:UISprite", "m_item=item:UISprite");
        // Quality 4 here gives uibox_sqquality04, without the _2 suffix of the slot above, and 901
        // becomes the sprite name.
        part.SetItemData(new UIGodUtensilItem.ItemData(5, 901, 4, 2));
        part.SetItemData(null);
        Assert.Equal("uibox_sqquality04", part.m_quality.spriteName);
        Assert.Equal("901", part.m_item.spriteName);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Notices_CloseButtonAndCloseCallBack()
    {
        // The same check runs on three UIMaster panels, each built with nothing but a close
        // button.
        Notice<UISmelterCompoent>(); Notice<UIShowDoneEquipInfo>(); Notice<UIPropertyFontCompoent>();
        void Notice<T>() where T : UIMaster
        {
            GameObject root = Ui.Make(typeof(T).Name);
            UIMaster panel = Ui.Add<T>(root, "m_close=close:UIButton");
            // Adding the script leaves the panel hidden, and Show makes it visible.
            Assert.False(root.activeSelf);
            List<string> calls = new List<string>();
            panel.Show((EventDelegate.Callback)(() => calls.Add("click")));
            Assert.True(root.activeSelf);
            Ui.Frames(2);
            Ui.Click(root, "close");
            // Clicking close runs the callback given to Show. The entry "closed False" comes from
            // the callback given to Close, after which the panel is hidden.
            panel.Close(Ui.Closed(calls));
            Ui.Frames(2);
            Assert.Equal(new[] { "click", "closed False" }, calls);
            Assert.False(root.activeSelf);
            Assert.Empty(Host.Errors);
        }
    }

    // The character panel as its prefab holds it, shown by the logic with its 15 arguments.
    static UICharPanel CharPanel(GameObject root, List<string> calls)
    {
        // Four toggle tabs, a tooltip and the exp bar are built first. The bar carries
        // UIRankProgress and is read back through its ProgressValue label and its slider value.
        Ui.Build(root, "tooltip:UITooltip", "t0:UIToggle+UIEventListener", "t1:UIToggle+UIEventListener", "t2:UIToggle+UIEventListener",
            "t3:UIToggle+UIEventListener", "Exp/bar:UISlider+UIRankProgress", "Exp/bar/ProgressValue:UILabel", "Exp/bar/Foreground:UISprite");
        // m_ExpItems is set to an empty array before the panel wakes, so the panel has no exp item
        // slots to fill.
        UICharPanel panel = Ui.Add<UICharPanel>(root, p => p.m_ExpItems = new UIBagItem[0], "m_toggle=t0,t1,t2,t3", "m_togglePanelBg=bg:UISprite",
            "m_btnClose=close:UIButton", "m_btnUpRank=rank:UIButton", "m_btnBadge=badge:UIButton", "m_btnAdd=add:UIButton", "m_btnAddExp=addExp:UIButton",
            "m_btnOneKey=oneKey:UIButton", "m_btnAutoKey=autoKey:UIButton",
            "m_btnPopSkillTip=skillTip:UIPopToolTip", "m_LeftArrow=left:UIEventListener", "m_RightArrow=right:UIEventListener",
            "m_Honer=honer:UILabel", "m_badgeSkill=badgeSkill:UILabel", "m_ExpPanel=Exp", "m_expMask=Exp/mask:UIEventListener",
            "m_ExpLv=Exp/lv:UILabel", "m_roleName=Exp/name:UILabel", "m_ExpProgress=Exp/bar");
        root.SetActive(true);
        UIEventListener.VoidDelegate tab = go => calls.Add(go.name);
        EventDelegate.Callback button = () => calls.Add("button");
        // The arguments in order: four tab callbacks, close, three buttons, the skill description,
        // reset, the badge skill name, the handbook, and three more buttons. Reset logs the first
        // character of the Guid, so Guids made by Guids('a', 'b', 'c') log as a, b and c.
        panel.Show(tab, tab, tab, tab, (EventDelegate.Callback)(() => calls.Add("close")), button, button, button,
            (UIPopToolTip.delegateGetSkillDesc)(() => "Roar"), (UICharPanel.delegateResetData)(g => calls.Add("reset " + g.ToString()[0])),
            (UICharPanel.delegateGetBadgeSkillName)(() => "Fury"), (UICharPanel.delegateShowCharHandbook)(() => calls.Add("book")),
            button, button, button);
        // Both delegates are set after Show and only take effect on later calls such as
        // InitRolePartnerList and the arrows.
        panel.m_delegateGuide = () => calls.Add("guide");
        panel.m_delegatePlayChange = () => calls.Add("change");
        return panel;
    }

    /// <summary>
    /// Each character gives a Guid whose first eight hex digits repeat it and whose rest is zero;
    /// for example 'a' gives aaaaaaaa-0000-0000-0000-000000000000. So ToString()[0] gives the
    /// character back. Only the characters 0 to 9 and a to f parse.
    /// </summary>
    static List<Guid> Guids(params char[] first) { return first.Select(c => Guid.Parse(new string(c, 8) + "-0000-0000-0000-000000000000")).ToList(); }

    [Fact]
    public void CharPanel_CyclesHeroesAndShowsExpPanel()
    {
        GameObject root = Prefab("CharPanel");
        List<string> calls = new List<string>();
        UICharPanel panel = CharPanel(root, calls);
        // Within RunSeconds(0.4f) of InitRolePartnerList with a, b and c, the handbook callback
        // runs, the panel resets to the first hero a, and the guide delegate fires, in that order.
        panel.InitRolePartnerList(Guids('a', 'b', 'c'));
        Host.RunSeconds(0.4f);
        Assert.Equal(new[] { "book", "reset a", "guide" }, calls);
        Assert.Equal("Fury", panel.m_badgeSkill.text);
        Assert.True(panel.m_RightArrow.gameObject.activeSelf);
        // Pressing the skill tip button fills the tooltip from the skill description delegate,
        // giving "Roar".
        Ui.Press(panel.m_btnPopSkillTip, true);
        Assert.Equal("Roar", Ui.Get<UITooltip>(root, "tooltip").tooltipText);

        calls.Clear();
        // The arrows move through the list and wrap around: right goes from a to b, left goes back
        // to a, and left again wraps to c. Each step logs "change" before its reset.
        Ui.Click(panel.m_RightArrow.gameObject);
        // The badge skill label shows for hero a and is hidden once b is selected.
        Assert.False(panel.m_badgeSkill.gameObject.activeSelf);
        Ui.Click(panel.m_LeftArrow.gameObject);
        Ui.Click(panel.m_LeftArrow.gameObject);
        // The third toggle reports its own name, t2, and close is logged last.
        Ui.Click(panel.m_toggle[2].gameObject);
        Ui.Click(root, "close");
        Assert.Equal(new[] { "change", "reset b", "change", "reset a", "change", "reset c", "t2", "close" }, calls);

        // ShowExpPanel(items, 12, "Hero", 30, 100): 12 becomes CAHRPANEL_LVL12, and 30 of 100
        // gives the label 30/100 and the slider value 0.3.
        panel.ShowExpPanel(new List<UIBagItem.ItemData>(), 12, "Hero", 30, 100);
        Assert.True(panel.m_ExpPanel.activeSelf);
        Assert.Equal("CAHRPANEL_LVL12", panel.m_ExpLv.text);
        Assert.Equal("30/100", Ui.Text(root, "Exp/bar/ProgressValue"));
        Assert.Equal(0.3f, Ui.Get<UISlider>(root, "Exp/bar").value, 3);
        calls.Clear();
        // Clicking the mask hides the exp panel after RunSeconds(0.3f), puts its scale back to one
        // and resets to the current hero, c.
        Ui.Click(panel.m_expMask);
        Host.RunSeconds(0.3f);
        Assert.False(panel.m_ExpPanel.activeSelf);
        Assert.Equal(Vector3.one, panel.m_ExpPanel.transform.localScale);
        Assert.Equal(new[] { "reset c" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void CharPanel_ExpCountUpEndsOnLargeGapsAndRestarts()
    {
        GameObject root = Prefab("CharPanel");
        UICharPanel panel = CharPanel(root, new List<string>());
        panel.InitRolePartnerList(Guids('a'));
        // levelUp wraps one LevelUpExpChangeData in a RefreshExpPanelData call whose other values
        // are empty or zero.
        Action<UICharPanel.LevelUpExpChangeData> levelUp = d => panel.RefreshExpPanelData(new List<UIBagItem.ItemData>(), 0, "Hero", 0, 0, "",
            new List<UICharPanel.LevelUpExpChangeData> { d });
        // (0, 400000, 300000, 12): after RunSeconds(2f) the label shows the end value
        // 300000/400000, so even a gap of 300000 finishes counting in that time.
        levelUp(new UICharPanel.LevelUpExpChangeData(0, 400000, 300000, 12));
        Host.RunSeconds(2f);
        Assert.Equal("300000/400000", Ui.Text(root, "Exp/bar/ProgressValue"));

        // A new level-up list stops the run still counting.
        levelUp(new UICharPanel.LevelUpExpChangeData(0, 400000, 300000, 12));
        Ui.Frames(2);
        // The second list starts two frames into the first run. It must end at 50/100 and level
        // 13, with no value left over from the run it replaced.
        levelUp(new UICharPanel.LevelUpExpChangeData(0, 100, 50, 13));
        Host.RunSeconds(2f);
        Assert.Equal("50/100", Ui.Text(root, "Exp/bar/ProgressValue"));
        Assert.Equal("CAHRPANEL_LVL13", panel.m_ExpLv.text);

        // At the top level the bar is full and shows the caller's text.
        levelUp(new UICharPanel.LevelUpExpChangeData(9, -1, 0, 60, "MAX"));
        Ui.Frames(1);
        Assert.Equal("MAX", Ui.Text(root, "Exp/bar/ProgressValue"));
        Assert.Equal(1f, Ui.Get<UISlider>(root, "Exp/bar").value);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Character_HeadClicksUpgradeGlowAndStars()
    {
        // The platform carries a TweenAlpha, which ActiveUpgrade turns on or off.
        GameObject root = Prefab("Character", "platform:UIEventListener+TweenAlpha");
        Ui.Add<UIStarLv>(Ui.Path(root, "stars"), "m_grid=:UIGrid", "m_stars=s1,s2");
        UICharacterComponent view = Ui.Add<UICharacterComponent>(root, "m_HeadIcon1=head1:UISprite", "m_HeadIcon2=head2:UISprite",
            "m_LevelUp=levelUp:UISprite", "m_Platform=platform", "m_Star=stars", "m_UpgradeEffect1=fx1", "m_UpgradeEffect2=fx2");
        root.SetActive(true);
        List<string> calls = new List<string>();
        UIEventListener.VoidDelegate on = go => calls.Add(go.name);
        view.m_delegateUpgrade = () => calls.Add("upgrade");
        view.Show(on, on, on);
        // ActiveUpgrade(false) disables the platform's TweenAlpha, yet a platform click still
        // calls m_delegateUpgrade.
        view.ActiveUpgrade(false);
        // SetStar(1) lights s1 only, and ShowUpgradeEffect(false) leaves both fx1 and fx2 off.
        view.SetStar(1);
        view.ShowUpgradeEffect(false);
        // The head2 and levelUp clicks reach the Show callbacks under their object names, while
        // the platform click goes to m_delegateUpgrade and logs "upgrade".
        Ui.Click(root, "head2");
        Ui.Click(root, "levelUp");
        Ui.Click(root, "platform");
        Assert.Equal(new[] { "head2", "levelUp", "upgrade" }, calls);
        Assert.False(Ui.Get<TweenAlpha>(root, "platform").enabled);
        Assert.True(Ui.On(root, "stars/s1") && !Ui.On(root, "stars/s2"));
        Assert.False(Ui.On(root, "fx1") || Ui.On(root, "fx2"));

        // A summon bar past its requirement reads as ready, as its label says.
        Ui.Build(root, "bar/ProgressValue:UILabel", "bar/Foreground:UISprite", "bar:UISlider+UISummonProgress");
        // SetProgress(12, 10) has 12 gathered against 10 needed, so the label reads KEZHAOHUAN and
        // GatherAll returns true.
        Ui.Get<UISummonProgress>(root, "bar").SetProgress(12, 10);
        Assert.Equal("KEZHAOHUAN", Ui.Text(root, "bar/ProgressValue"));
        Assert.True(Ui.Get<UISummonProgress>(root, "bar").GatherAll());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RankUp_ResultShowsBeforeAfterAndAttributeRows()
    {
        // property is the attribute row template inside the grid, holding the before, after and
        // name labels and the to arrow.
        GameObject root = Prefab("Result", "attrs:UIPanel+UIScrollView+UIUpRankAtrrGrid", "attrs/grid:UIGrid", "attrs/grid/property/before:UILabel",
            "attrs/grid/property/after:UILabel", "attrs/grid/property/name:UILabel", "attrs/grid/property/to:UISprite", "ok:UIEventListener");
        UIHeadImg[] heads = Enumerable.Range(0, 2).Select(i => Ui.Add<UIHeadImg>(Ui.Path(root, "head" + i),
            "m_PartnerIcon=icon:UISprite", "m_PartnerLevel=lv:UILabel")).ToArray();
        List<string> calls = new List<string>();
        UIUpgradeRankResult result = Ui.Add<UIUpgradeRankResult>(root, "m_AttrChange=attrs", "m_btnOK=ok", "m_TitleGodUp=titleGod",
            "m_TitleBreakUp=titleBreak", "m_preName=pre:UILabel", "m_curName=cur:UILabel", "m_unlockSkill=unlock:UILabel");
        root.SetActive(true);
        // m_HeadImg is assigned after activation, because the head images were built apart from
        // the result panel.
        result.m_HeadImg = heads;
        result.m_delegateClose = () => calls.Add("ok");
        // PartnerData(12, 30, 3, 2): 12 gives icon_12 and 30 gives the level label Lv.30.
        UIHeadImg.PartnerData[] imgs = { new UIHeadImg.PartnerData(12, 30, 3, 2), new UIHeadImg.PartnerData(13, 30, 4, 3) };
        // Each attribute row is {before, after, name}. Atk going from 100 to 120 shows the arrow
        // and 120, while Crit with an after value of "0" hides both. Of the names, "Lin+1" goes to
        // m_curName.
        result.ResetData(new UIUpgradeRankResult.ResultData(imgs, new List<string[]> { new[] { "100", "120", "Atk" }, new[] { "5", "0", "Crit" } },
            new[] { "Lin", "Lin+1" }), UIUpgradeRankResult.EResultType.BreakLvlUp);
        Ui.Frames(1);

        Assert.True(Ui.On(root, "titleBreak") && !Ui.On(root, "titleGod"));
        Assert.Equal(new[] { "icon_12", "icon_13" }, heads.Select(h => h.m_PartnerIcon.spriteName));
        Assert.Equal("Lv.30", heads[1].m_PartnerLevel.text);
        Assert.Equal("Lin+1", result.m_curName.text);
        Assert.False(result.m_unlockSkill.gameObject.activeSelf); // no skill unlocked
        List<Transform> rows = Rows<Transform>(root.transform.Find("attrs/grid"));
        Assert.Equal(new[] { "Atk", "Crit" }, rows.Select(r => Ui.Text(r.gameObject, "name")));
        Assert.True(Ui.On(rows[0].gameObject, "to") && Ui.Text(rows[0].gameObject, "after") == "120");
        Assert.False(Ui.On(rows[1].gameObject, "to") || Ui.On(rows[1].gameObject, "after"));

        // The second result passes null names and the skill "Whirl". The God title replaces the
        // break title, and the grid holds only the new Hp row, so rows from the earlier call do
        // not linger.
        result.ResetData(new UIUpgradeRankResult.ResultData(imgs, new List<string[]> { new[] { "1", "2", "Hp" } }, null, "Whirl"),
            UIUpgradeRankResult.EResultType.RoleBlessLvlUp);
        Ui.Frames(1);
        Assert.True(Ui.On(root, "titleGod") && !Ui.On(root, "titleBreak"));
        Assert.Equal("Whirl", result.m_unlockSkill.text);
        Assert.Equal(new[] { "Hp" }, Rows<Transform>(root.transform.Find("attrs/grid")).Select(r => Ui.Text(r.gameObject, "name")));
        Ui.Click(root, "ok");

        // The break pop-up hands its three buttons to the caller.
        GameObject pop = Ui.Make("Break");
        // The pop-up's three listeners are handed the caller's callbacks by Show; close is never
        // clicked here.
        UIBreakComponent brk = Ui.Add<UIBreakComponent>(pop, "m_btnItem=item:UIEventListener", "m_btnClose=close:UIEventListener", "m_btnBreak=break:UIEventListener");
        UIEventListener.VoidDelegate on = go => calls.Add(go.name);
        brk.Show(on, on, on);
        Ui.Click(pop, "break");
        Ui.Click(pop, "item");
        // "ok" comes from the result's close delegate, logged before the two break pop-up clicks.
        Assert.Equal(new[] { "ok", "break", "item" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Partners_ListsCalledAndUncalledCardsAndRoutesClicks()
    {
        // t is the path shared by both partner containers. The called container gets a plain card
        // template, and the uncalled container gets one with a summon progress bar.
        string t = "Container/partner/Scroll View/Table/";
        GameObject root = Prefab("Partners", t + ":UITable", t + "CalledPartner/Card", t + "NonCalledPartner/Card/bar:UISlider+UISummonProgress",
            t + "NonCalledPartner/Card/bar/ProgressValue:UILabel", t + "NonCalledPartner/Card/bar/Foreground:UISprite");
        GameObject card = Ui.Path(root, t + "CalledPartner/Card");
        Ui.Add<UIHeadImg>(Ui.Path(card, "head"), "m_PartnerIcon=icon:UISprite");
        // Each summoned card gets four equip slots, e0 to e3, set on the card before it wakes.
        Ui.Add<UISummonedHeroItem>(card, hero => hero.m_equipItem = Enumerable.Range(0, 4).Select(i => Ui.Add<UIEquipItem>(Ui.Path(card, "e" + i),
                "m_itemIcon=icon:UISprite", "m_quality=q:UISprite", "m_canEquip=can:UISprite")).ToArray(),
            "m_HeadImg=head", "m_Noticebg=notice:UISprite", "m_Noticelab=notice/lab:UILabel");
        Ui.Add<UIStarLv>(Ui.Path(root, t + "NonCalledPartner/Card/head/stars"), "m_grid=:UIGrid", "m_stars=s1:UISprite");
        Ui.Add<UIHeadImg>(Ui.Path(root, t + "NonCalledPartner/Card/head"), "m_PartnerIcon=icon:UISprite", "m_StarLv=stars");
        Ui.Add<UINoSummonedHeroItem>(Ui.Path(root, t + "NonCalledPartner/Card"), "m_HeadImg=head", "m_job=job:UISprite", "m_TextJob=jobText:UILabel", "m_jobName=jobName:UILabel", "m_progress=bar");
        UIPartnerContainer calledBox = Ui.Add<UIPartnerContainer>(Ui.Path(root, t + "CalledPartner"), "m_summonedpartner=Card", "m_grid=Grid:UIGrid");
        // The uncalled container's m_summonedpartner points at the called container. The asserts
        // show ready, uncalled partners placed in the called grid.
        UIPartnerContainer unBox = Ui.Add<UIPartnerContainer>(Ui.Path(root, t + "NonCalledPartner"), b => b.m_summonedpartner = Ui.Path(root, t + "CalledPartner"),
            "m_nosummonedpartner=Card", "m_grid=Grid:UIGrid");
        UIPartnerPanel panel = Ui.Add<UIPartnerPanel>(root, "m_Center=Center:UISprite", "m_btnClose=close:UIEventListener", "m_ShowRole=role:UIEventListener");
        root.SetActive(true);

        List<string> calls = new List<string>();
        calledBox.m_delegatePopCharPanel = g => calls.Add("char " + g.ToString()[0]);
        unBox.m_delegateSummonReq = id => calls.Add("summon " + id);
        unBox.m_delegatePopGenPath = (id, b) => calls.Add("path " + id);
        // Only slot 0 has an icon, 5001, and only slot 3 can equip. The same array serves both
        // summoned partners.
        UIRoleInfo.EquipData[] equips = Enumerable.Range(0, 4).Select(i => new UIRoleInfo.EquipData { m_uIconId = i == 0 ? 5001u : 0u, m_bCanEquip = i == 3 }).ToArray();
        List<Guid> ids = Guids('a', 'b');
        UIHeadImg.PartnerData head = new UIHeadImg.PartnerData(30, 1, 1, 1);
        // Master has no head data and is kept off the list. Monk at 10 of 10 is ready and becomes
        // a card in the called grid, while Mage at 3 of 10 stays in the uncalled grid with the job
        // sprite yuancheng_flag.
        var data = new UIPartnerPanel.PartnerListData(
            new List<UISummonedHeroItem.PartnerData> { new UISummonedHeroItem.PartnerData(new UIHeadImg.PartnerData(21, 10, 3, 1), 1, "Captain", 500, ids[0], 21, equips),
                new UISummonedHeroItem.PartnerData(new UIHeadImg.PartnerData(22, 8, 2, 1), 2, "Archer", 300, ids[1], 22, equips) },
            new List<UINoSummonedHeroItem.PartnerData> { new UINoSummonedHeroItem.PartnerData(901, null, 1, "Master", 9, 1), // kept off the list
                new UINoSummonedHeroItem.PartnerData(31, head, 1, "Monk", 10, 10), new UINoSummonedHeroItem.PartnerData(32, head, 2, "Mage", 3, 10) });
        // The panel asks for its list through m_delegateInitPartnerList, which this test answers
        // with ResetPartnerList on the prepared data.
        panel.m_delegateInitPartnerList = () => panel.ResetPartnerList(data);
        panel.Show((UIEventListener.VoidDelegate)(go => calls.Add("close")), (UIEventListener.VoidDelegate)(go => calls.Add("role")));
        Host.RunSeconds(0.3f);

        // After RunSeconds(0.3f), m_Center has reached full alpha.
        Assert.Equal(1f, panel.m_Center.GetComponent<UISprite>().alpha);
        List<Transform> calledRows = Rows<Transform>(calledBox.m_grid.transform).OrderBy(r => r.name).ToList();
        // The ready Monk takes the name 000, ahead of Captain at 001 and Archer at 002.
        Assert.Equal(new[] { "000", "001", "002" }, calledRows.Select(r => r.name));
        Assert.Equal("KEZHAOHUAN", Ui.Text(calledRows[0].gameObject, "bar/ProgressValue"));
        UISummonedHeroItem first = calledRows[1].GetComponent<UISummonedHeroItem>();
        Assert.Equal("icon_21", first.m_HeadImg.m_PartnerIcon.spriteName);
        Assert.Equal("5001", first.m_equipItem[0].m_itemIcon.spriteName);
        Assert.True(!first.m_equipItem[1].m_itemIcon.gameObject.activeSelf && first.m_equipItem[3].m_canEquip.gameObject.activeSelf);
        List<UINoSummonedHeroItem> unRows = Rows<UINoSummonedHeroItem>(unBox.m_grid.transform);
        Assert.Equal(new[] { "Mage" }, unRows.Select(r => r.m_jobName.text));
        Assert.Equal("3/10", Ui.Text(unRows[0].gameObject, "bar/ProgressValue"));
        Assert.Equal("yuancheng_flag", unRows[0].m_job.spriteName);

        // Archer's click opens the char panel for b, the ready Monk's click asks to summon 31,
        // Mage's click asks for the path of 32, and close is logged last.
        Ui.Click(calledRows[2].gameObject);
        Ui.Click(calledRows[0].gameObject);
        Ui.Click(unRows[0].gameObject);
        Ui.Click(root, "close");
        Assert.Equal(new[] { "char b", "summon 31", "path 32", "close" }, calls);

        unBox.ResetData(new List<UINoSummonedHeroItem.PartnerData> { new UINoSummonedHeroItem.PartnerData(34, head, 1, "Monk", 1, 10),
            new UINoSummonedHeroItem.PartnerData(35, head, 2, "Mage", 10, 10) }); // the Mage's grey card is reused, now ready
        // Monk 34 at 1 of 10 goes to the uncalled grid. Mage 35 at 10 of 10 goes to the called
        // grid, where it is the only uncalled-type card, and its icon and first star are now
        // white.
        UINoSummonedHeroItem ready = Rows<UINoSummonedHeroItem>(calledBox.m_grid.transform).Single();
        Assert.Equal(35u, ready.GetPartnerID());
        Assert.Equal(Color.white, ready.m_HeadImg.m_PartnerIcon.color);
        Assert.Equal(Color.white, ready.m_HeadImg.m_StarLv.m_stars[0].GetComponent<UISprite>().color);
        calledBox.ResetData(data.m_summonList); // reused cards keep one press scale each
        Assert.Single(ready.gameObject.GetComponents<UIPressScale>());
        Assert.Single(first.gameObject.GetComponents<UIPressScale>());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void CallResult_ShowsModelTextsAndCloses()
    {
        GameObject root = Prefab("CallResult", "tips:UILabel", "title", "fx1", "fx2");
        // All four start inactive, so the asserts show exactly what ShowModel turns on.
        foreach (string p in new[] { "tips", "title", "fx1", "fx2" }) Ui.Path(root, p).SetActive(false);
        UIPartnerCallResultComponent result = Ui.Add<UIPartnerCallResultComponent>(root, "closeModel=closeModel:UIEventListener", "m_tips=tips",
            "m_title=title", "m_NameLabel=name:UILabel", "m_ModelEffect1=fx1", "m_ModelEffect2=fx2");
        root.SetActive(true);
        List<string> calls = new List<string>();
        result.Show((UIEventListener.VoidDelegate)(go => calls.Add("close")));
        result.ShowModel("", "Lin"); // no tip: the title shows instead
        Assert.Equal("Lin", result.m_NameLabel.text);
        Assert.True(Ui.On(root, "title") && Ui.On(root, "fx1") && Ui.On(root, "fx2") && !Ui.On(root, "tips"));
        Ui.Click(root, "closeModel");
        // The closeModel click logs "close", and Close then adds "closed False".
        result.Close(Ui.Closed(calls));
        Ui.Frames(1);

        GameObject model = Ui.Make("Model");
        UIModleShowComponent show = Ui.Add<UIModleShowComponent>(model, "m_textName=name:UILabel", "m_textTip=tip:UILabel");
        show.SetName("Lin");
        show.SetTip("New partner!");
        Assert.Equal("New partner!", Ui.Text(model, "tip"));

        GameObject pick = Ui.Make("HeroSelect");
        UIHeroSelect select = Ui.Add<UIHeroSelect>(pick, "m_close=close:UIButton");
        select.Show((EventDelegate.Callback)(() => calls.Add("select close")));
        Ui.Click(pick, "close");
        // The hero select's close button runs its Show callback, so "select close" is logged last.
        Assert.Equal(new[] { "close", "closed False", "select close" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Skills_SlotsShowLockLevelAndCost()
    {
        string slot = "Frame/Grid_skill/";
        // There are four skill slots under Frame/Grid_skill, each with a clickable icon, an icon
        // texture, a level label and a Sprite child.
        GameObject root = Prefab("Skills", Enumerable.Range(1, 4).SelectMany(i => new[] { slot + i + "/Icon:UISprite+UIEventListener",
            slot + i + "/Icon/icon:UITexture", slot + i + "/Icon/Level:UILabel", slot + i + "/Sprite" }).ToArray());
        UISkillComponent skills = Ui.Add<UISkillComponent>(root, "m_add=add:UISprite+UIEventListener", "m_name=name:UILabel", "m_level=level:UILabel",
            "m_tips=tips:UILabel", "m_ableAmount=able:UILabel", "m_unableAmount=unable:UILabel", "m_gold=gold:UISprite", "m_condition=cond:UILabel");
        root.SetActive(true);
        List<string> calls = new List<string>();
        // An icon click logs the name of its slot's parent (1 to 4). The fourth unlock text, " to
        // open", is appended after the level the slot needs.
        skills.Init(go => calls.Add("icon " + go.transform.parent.name), () => calls.Add("buy"), go => calls.Add("add"), new List<string> { "", "", "", " to open" });
        // Skill i has level 3 + 10i, that is 3, 13, 23 and 33. Skill 1 costs 900 and the others
        // 100.
        var data = Enumerable.Range(0, 4).Select(i => new UISkillComponent.CSkillData { m_name = "S" + i, m_type = "Active", m_level = 3 + i * 10, m_cost = i == 1 ? 900u : 100u }).ToList();
        // The player is level 12 with 500 money, so skill 1 at 900 cannot be afforded.
        skills.SetSkill(data, new UISkillComponent.PlayerInfo { level = 12, Money = 500 });

        Assert.Equal("Lv.3", Ui.Text(root, slot + "1/Icon/Level"));
        Assert.Equal("", Ui.Text(root, slot + "4/Icon/Level")); // level 40 needed
        Assert.Equal(0f, Ui.Get<UITexture>(root, slot + "4/Icon/icon").color.r);
        skills.SelData(3);
        // The fourth slot's tip is a line break followed by 40 and the " to open" text from Init.
        Assert.Equal("\n40 to open", skills.m_tips.text);
        Assert.False(skills.m_add.activeSelf);
        skills.SelData(0);
        Assert.Equal("Lv.3", skills.m_level.text);
        Assert.True(skills.m_add.activeSelf && skills.m_ableAmount.gameObject.activeSelf && !skills.m_unableAmount.gameObject.activeSelf);
        // Selecting skill 0 marks slot 1's Sprite and not slot 4's.
        Assert.True(Ui.On(root, slot + "1/Sprite") && !Ui.On(root, slot + "4/Sprite"));
        skills.SelData(1); // costs more than the player has
        Assert.True(skills.m_unableAmount.gameObject.activeSelf && !skills.m_ableAmount.gameObject.activeSelf);
        skills.SelData(2); // level 23 is above the player's 12
        Assert.Equal("uibtn2_disabled", skills.m_add.GetComponent<UISprite>().spriteName);
        // Clicking slot 2's icon logs its parent name, 2. The add button still reports its click
        // even though its sprite shows uibtn2_disabled.
        Ui.Click(root, slot + "2/Icon");
        Ui.Click(root, "add");
        Assert.Equal(new[] { "icon 2", "add" }, calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Leader_SelectingMovesFrameFlagAndGreysSkills()
    {
        GameObject root = Prefab("Leader", "descView:UIPanel+UIScrollView");
        // Three leader icons 100 apart in x, each with a collider that SetItemData can switch off.
        UISetLeaderItem[] icons = Enumerable.Range(0, 3).Select(i => Ui.Add<UISetLeaderItem>(Ui.Build(Ui.Path(root, "i" + i), ":UIEventListener+BoxCollider"),
            "m_Framel=frame:UISprite")).ToArray();
        for (int i = 0; i < 3; i++) icons[i].transform.localPosition = new Vector3(100 * i, 0, 0);
        // The four skill textures are given as one comma-separated list, skills/1 to skills/4.
        UISetLeaderComponent leader = Ui.Add<UISetLeaderComponent>(root, "m_leaderIcons=i0,i1,i2",
            "m_Skills=" + string.Join(",", Enumerable.Range(1, 4).Select(i => "skills/" + i + ":UITexture+UIEventListener")),
            "m_btnStart=start:UIButton", "m_mask=mask:UIButton", "m_leaderFlag=flag:UISprite", "m_DescText=descView/desc:UILabel", "m_Tip=tip:UILabel");
        root.SetActive(true);
        List<string> calls = new List<string>();
        // Picking the second leader logs "picked" and then loads its four skill icons, 100 to 103
        // (100 × 1 + i), before start is clicked.
        leader.DownLoadImg = (i, img) => calls.Add(i + "=" + img);
        // Show(mask, start, " lv", picked): " lv" is the suffix of the required level in the skill
        // tip, as in "(11 lv)".
        leader.Show((EventDelegate.Callback)(() => calls.Add("mask")), (EventDelegate.Callback)(() => calls.Add("start")), " lv", (EventDelegate.Callback)(() => calls.Add("picked")));
        var skills = Enumerable.Range(0, 2).Select(l => Enumerable.Range(0, 4).Select(i => new UISkillComponent.CSkillData { m_iconid = (uint)(100 * l + i), m_desc = "D" + i }).ToList()).ToList();
        // The leaders differ in their last value, 30 and 5, and in how many skills stay lit: three
        // for the first, two for the second. Only the first has skill text, "Rally".
        var leaders = new List<UISetLeaderComponent.LeaderIconData> {
            new UISetLeaderComponent.LeaderIconData(1, 21, 3, 2, new[] { "Rally", "" }, 30),
            new UISetLeaderComponent.LeaderIconData(2, 22, 4, 1, new[] { "", "" }, 5) };
        leader.SetItemData(leaders, skills);

        Assert.Equal("Rally", leader.m_DescText.text);
        Assert.True(icons[0].m_Framel.gameObject.activeSelf && !icons[1].m_Framel.gameObject.activeSelf);
        // The flag's x is the selected icon's x minus 45: -45 for icon 0 at x 0, and 55 for icon 1
        // at x 100.
        Assert.Equal(new Vector3(-45, 290, 0), leader.m_leaderFlag.transform.localPosition);
        Assert.Equal(new[] { true, true, true, false }, leader.m_Skills.Select(s => s.color.r > 0));

        calls.Clear();
        Ui.Click(icons[1].gameObject);
        Assert.Equal("NOLEADERSK", leader.m_DescText.text); // a leader without skill text
        Assert.True(icons[1].m_Framel.gameObject.activeSelf && !icons[0].m_Framel.gameObject.activeSelf);
        Assert.Equal(55f, leader.m_leaderFlag.transform.localPosition.x);
        Assert.Equal(new[] { true, true, false, false }, leader.m_Skills.Select(s => s.color.r > 0));
        Ui.Press(leader.m_Skills[2].gameObject, true);
        // Pressing a greyed skill shows its description and, in red, the level it needs with the
        // Show suffix, giving "D2" and then "(11 lv)".
        Assert.Equal("D2\n[ff0000](11 lv)[-]", leader.m_Tip.text);
        Ui.Press(leader.m_Skills[2].gameObject, false);
        Assert.False(leader.m_Tip.gameObject.activeSelf);
        Ui.Click(root, "start");
        Assert.Equal(new[] { "picked", "0=100", "1=101", "2=102", "3=103", "start" }, calls);

        leader.SetItemData(leaders, skills.Take(1).ToList(), 1); // the second leader has no skill list: no tip
        Ui.Press(leader.m_Skills[0].gameObject, true);
        Assert.False(leader.m_Tip.gameObject.activeSelf);
        leader.SetItemData(leaders.Take(1).ToList(), skills); // the leftover icon takes no click
        Assert.False(icons[1].GetComponent<BoxCollider>().enabled);
        leader.m_Skills[3] = null; // a slot left empty in the prefab
        // SelLeader(0) has to work through the null fourth slot without logging an error.
        leader.SelLeader(0);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Formation_TimerCountsDownAndRestarts_OverlayKeepsDeadHeroes()
    {
        GameObject root = Prefab("Formation", "timer:UILabel");
        Ui.Path(root, "timer").SetActive(false);
        UISetFormationComponent formation = Ui.Add<UISetFormationComponent>(root, "m_timer=timer");
        root.SetActive(true);
        int expired = 0, guide = 0;
        formation.m_delegateShowGuide = () => guide++;
        formation.Show();
        formation.StartTimer(() => expired++);
        Ui.Frames(1);
        Assert.True(formation.m_timer.gameObject.activeSelf);
        // The timer text puts the seconds left into T{0}: T30 at the start, T20 after
        // RunSeconds(10f) and T0 after 21 more.
        Assert.Equal("T30", formation.m_timer.text);
        Host.RunSeconds(10f);
        Assert.Equal("T20", formation.m_timer.text);
        // The guide delegate fires once within the first ten seconds.
        Assert.Equal(1, guide);
        Host.RunSeconds(21f);
        Assert.Equal("T0", formation.m_timer.text);
        // expired is 1, so running one second past zero does not call the expiry callback again.
        Assert.Equal(1, expired);
        // Calling StartTimer again after expiry resets the display to T30.
        formation.StartTimer(() => expired++);
        Ui.Frames(1);
        Assert.Equal("T30", formation.m_timer.text);

        GameObject item = Ui.Make("Hero");
        UISetFormationItem hero = Ui.Add<UISetFormationItem>(item, "m_highlight=hl:UISprite", "m_diestate=die:UISprite", "m_dielabel=dieLabel:UILabel");
        // The die state and the highlight are independent: turning the highlight off keeps the die
        // sprite and its label showing.
        hero.SetDieState(true);
        hero.HightLightSel(true);
        Assert.True(Ui.On(item, "hl") && Ui.On(item, "die"));
        hero.HightLightSel(false);
        Assert.True(Ui.On(item, "die") && Ui.On(item, "dieLabel") && !Ui.On(item, "hl"));
        hero.SetDieState(false);
        Assert.False(Ui.On(item, "die"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void GodBless_ShowsNextRankProgressCostAndCritical()
    {
        // cri holds three tweens for the critical effect and starts inactive.
        GameObject root = Prefab("Bless", "cri:TweenAlpha+TweenPosition+TweenScale", "bar/ForeGround:UISprite");
        Ui.Path(root, "cri").SetActive(false);
        UIStarLv stars = Ui.Add<UIStarLv>(Ui.Path(root, "stars"), "m_grid=:UIGrid", "m_stars=s1,s2,s3");
        // cur starts at x -150. The max-level view centres it at zero, and the next partner below
        // max puts it back at -150.
        Ui.Path(root, "cur").transform.localPosition = new Vector3(-150, 0, 0);
        UIGodBlessComponent bless = Ui.Add<UIGodBlessComponent>(root, "m_btnBless=bless", "m_btnBless_ten=bless10", "mask=mask", "m_CurIcon=cur:UISprite",
            "m_CurQuality=curQ:UISprite", "m_CurName=curName:UILabel", "m_NextIcon=next:UISprite", "m_NextQuality=nextQ:UISprite",
            "m_NextName=nextName:UILabel", "m_BlessSlider=bar:UISlider", "m_BlessValue=value:UILabel", "m_Tip=tip:UILabel", "m_SkillName=skill:UILabel",
            "m_SkillDesc=skillDesc:UILabel", "m_arr=arr", "m_CostIcon=cost:UISprite", "m_CostQuality=costQ:UISprite", "m_CriEffect=cri", "m_CostValue=cost0:UILabel,cost1:UILabel");
        root.SetActive(true);
        // Both star rows are the same UIStarLv, so the two-star assert reads that shared object.
        bless.m_Star = new[] { stars, stars };
        List<string> calls = new List<string>();
        UIEventListener.VoidDelegate on = go => calls.Add(go.name);
        bless.Show(on, on, on);
        // 30 of 120 gives the label 30/120 and the slider 0.25. Colour 3 gives uibox_quality03,
        // and star 2 lights s1 and s2 but not s3.
        bless.SetPartnerData(new UIGodBlessComponent.BlessData { m_curIconID = 21, m_curColor = 3, m_curName = "Lin", m_nextIconID = 22, m_nextColor = 4,
            m_nextName = "Lin+1", m_curBlessValue = 30, m_needBlessValue = 120, m_star = 2, m_skillName = "Whirl" });
        // Each cost text is copied into the m_CostValue label at the same index: "5/10" into cost0
        // and "200" into cost1.
        bless.SetCostData(601, 2, new[] { "5/10", "200" }, false);

        Assert.Equal("icon_22", bless.m_NextIcon.spriteName);
        Assert.Equal("uibox_quality03", bless.m_CurQuality.spriteName);
        Assert.Equal("30/120", bless.m_BlessValue.text);
        Assert.Equal(0.25f, Ui.Get<UISlider>(root, "bar").value, 3);
        Assert.True(Ui.On(root, "bar/ForeGround") && Ui.On(root, "stars/s2") && !Ui.On(root, "stars/s3"));
        Assert.Equal(new[] { "5/10", "200" }, bless.m_CostValue.Select(l => l.text));
        Ui.Click(bless.m_btnBless_ten);
        Ui.Click(bless.mask);
        Assert.Equal(new[] { "bless10", "mask" }, calls);

        bless.ShowCriEffect(0); // no critical hit: nothing shows
        Assert.False(bless.m_CriEffect.activeSelf);
        bless.ShowCriEffect(2);
        Assert.True(bless.m_CriEffect.activeSelf);
        // After RunSeconds(1.5f) the critical effect has switched itself off.
        Host.RunSeconds(1.5f);
        Assert.False(bless.m_CriEffect.activeSelf);

        // At max level the arrow and the next icon are hidden, the bar is full, the value reads
        // "MAX" and cur moves to the origin.
        bless.SetLevelMaxUIData(new UIGodBlessComponent.BlessData { m_curIconID = 22, m_curColor = 4, m_curName = "Lin+1" }, "MAX");
        Assert.Equal("MAX", bless.m_BlessValue.text);
        Assert.Equal(1f, Ui.Get<UISlider>(root, "bar").value);
        Assert.False(Ui.On(root, "arr") || Ui.On(root, "next"));
        Assert.Equal(Vector3.zero, bless.m_CurIcon.transform.localPosition);
        bless.SetPartnerData(new UIGodBlessComponent.BlessData { m_curIconID = 31, m_nextIconID = 32, m_needBlessValue = 50 }); // another partner, below max
        Assert.True(Ui.On(root, "arr") && Ui.On(root, "next"));
        Assert.Equal(new Vector3(-150, 0, 0), bless.m_CurIcon.transform.localPosition);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SpiritHealer_ShowsTextsCostAndButtons()
    {
        GameObject root = Prefab("Healer", "ok/Label:UILabel", "back/Label:UILabel");
        UISpiritHealerComponent healer = Ui.Add<UISpiritHealerComponent>(root, "m_ok=ok:UIButton", "m_back=back:UIButton", "m_cost=cost:UILabel",
            "m_costLabel=costLabel:UILabel", "m_label=label:UILabel");
        root.SetActive(true);
        List<string> calls = new List<string>();
        // The four strings go to the ok label, the back label, m_label and m_costLabel, in that
        // order, and 50 is shown as the cost text "50".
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
        healer.Close(Ui.Closed(calls));
        Ui.Frames(1);
        // Both button callbacks run in click order before the close callback adds "closed False".
        Assert.Equal(new[] { "ok", "back", "closed False" }, calls);
        Assert.False(root.activeSelf);
        Assert.Empty(Host.Errors);
    }
}
