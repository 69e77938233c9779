// Totems, mail, friends, invitations, missions, achievements and leisure.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static CustomData_ZX;

/// <summary>
/// Drives the totem, mail, friend, invitation, sharing, mission, achievement and leisure components
/// inside a built object tree, and checks what they display and which callbacks they fire. Each
/// test first builds a named root through Scene, which also replaces the string and atlas lookups.
/// It then binds component fields to child paths with Ui.Add, feeds data through the components'
/// setters, and simulates clicks, presses, frames and elapsed seconds. Callbacks append to a
/// per-test log, and the final order of that log is asserted, so the sequence of clicks inside a
/// test is itself part of what is checked. Every test ends by requiring that Host recorded no
/// errors.
/// </summary>
public class SocialTests : LogicLookups
{
    /// <summary>
    /// Builds the tree from the path specs, then replaces two static lookups. They are shared by
    /// the whole process, so every test sets them again through this helper instead of relying on
    /// state left by an earlier test.
    /// </summary>
    static GameObject Scene(string name, params string[] specs)
    {
        GameObject root = Ui.Make(name, specs);
        // Each key is wrapped in angle brackets, so assertions can see which localisation key a
        // label used, as in "<DANGQIANHAOYOU>2/30" or "[00ff00]<KELINGQU>[-]".
        LogicHelper.GetUIString = key => "<" + key + ">";
        // Every atlas name resolves to null, so sprite setters leave only a sprite name behind,
        // and the sprite name is what the assertions read.
        UILogicHelper.m_delegateGetAtlasByName = atlas => null;
        return root;
    }

    /// <summary>
    /// Produces a comma-separated list of paths for an array field, one entry per reward slot:
    /// Slots("Q", 3) gives "R0/Q,R1/Q,R2/Q", and the slot count must match the array length the
    /// component expects.
    /// </summary>
    static string Slots(string part, int n) { return string.Join(",", Enumerable.Range(0, n).Select(i => "R" + i + "/" + part)); }

    /// <summary>
    /// Reads the sprite name at a child path, which is how these tests check which icon, frame or
    /// button skin a component chose.
    /// </summary>
    static string Spr(Transform t, string path) { return Ui.Get<UISprite>(t.gameObject, path).spriteName; }


    /// <summary>
    /// Builds one equipped-totem slot under "Slot{i}" and binds each component field to a child
    /// path in "field=path" form. The panel in the first test holds three of these slots, at
    /// indices 0 to 2.
    /// </summary>
    static UITotemItemComponent TotemSlot(GameObject root, int i)
    {
        string s = "Slot" + i + "/";
        // The slot root gets a sprite and an eq_kuang widget, and Ui.Icon then adds the standard
        // icon children under Icon.
        Ui.Build(root, "Slot" + i + ":UISprite", s + "eq_kuang:UIWidget");
        Ui.Icon(root, s + "Icon");
        return Ui.Add<UITotemItemComponent>(Ui.Path(root, "Slot" + i), "m_totemIcon=Icon", "m_expBar=Bar", "m_expText=Exp", "m_gold=Cost/Gold",
            "m_lv=Lv", "m_name=Name", "m_Tips=Tips", "m_add=Add", "m_sprBg=Bg", "m_sprQuality=Quality", "m_add_kzb=Kzb/Yes", "m_add_no_kzb=Kzb/No",
            "m_info=Info", "m_item=Hit", "m_highlight=High");
    }

    /// <summary>
    /// Makes slot or bag data with derived values: the icon id is id + 100 and the gold cost is 50
    /// per level. Totem(7, "Fire", 3, ...) therefore gives icon 107 and cost 150, and level 4 gives
    /// 200, the cost the tip dialog shows.
    /// </summary>
    static UITotemComponent.CTotemData Totem(uint id, string name, uint lv, uint cur, uint max)
    {
        return new UITotemComponent.CTotemData { m_defineid = id, m_iconId = id + 100, m_quality = 3, m_name = name, m_lv = lv, m_curExp = cur, m_maxExp = max, m_fontcolor = Color.green, m_goldCost = 50 * lv };
    }

    [Fact]
    public void TotemPanel_ShowsSlotsSelectsAndReportsActions()
    {
        // The Pack/item template carries a minus badge, so every bag clone made from it has one
        // too.
        GameObject root = Scene("TotemPanel", "BtnTunshi/Label:UILabel", "Pack/item/minus");
        Ui.Icon(root, "Pack/item");
        UITotemComponent panel = Ui.Add<UITotemComponent>(root, "m_TotemItem=Pack/item", "m_btnTunshi=BtnTunshi", "m_btnReplace=BtnReplace", "m_labBtn=BtnList");
        // The slots are built after the panel and stored in its m_TotemData array, which every
        // per-slot setter below indexes.
        for (int i = 0; i < 3; i++) panel.m_TotemData[i] = TotemSlot(root, i);
        var log = new List<string>();
        // Init receives the button labels as a list, and only the first one, "Swallow", is
        // asserted. Each callback logs a tag, so the final log records which control fired which
        // delegate.
        panel.Init(go => log.Add("icon"), () => log.Add("swallow"), go => log.Add("slot " + go.transform.parent.name), go => log.Add("minus"),
            () => log.Add("replace"), new List<string> { "Swallow", "", "", "MAX", "List" }, (go, b) => log.Add("press"));
        Assert.Equal("Swallow", Ui.Text(root, "BtnTunshi/Label"));
        // Swallow starts disabled because no slot has been selected yet.
        Assert.False(panel.m_btnTunshi.isEnabled);

        // One filled slot, one empty open slot, one locked slot (the harmless "" data).
        panel.SetTotemEquip(new List<UITotemComponent.CTotemData> { Totem(7, "Fire", 3, 30, 120), Totem(0, "", 0, 0, 0), Totem(0, "", 0, 0, 0) },
            2, "Tap to equip", "Lv.20$Lv.40");
        Assert.Equal("Lv.3", Ui.Text(root, "Slot0/Lv"));
        Assert.Equal("30/120", Ui.Text(root, "Slot0/Exp"));
        // The bar fraction is current experience over maximum experience: 30 / 120 = 0.25.
        Assert.Equal(0.25f, panel.m_TotemData[0].m_expBar.value, 3);
        // The icon sprite name is the icon id, 7 + 100 = 107.
        Assert.Equal("107", Ui.Get<UISprite>(root, "Slot0/Icon/icon").spriteName);
        // A filled slot hides its tip and its add cross and shows its info block instead.
        Assert.False(Ui.On(root, "Slot0/Tips"));
        Assert.True(Ui.On(root, "Slot0/Info"));
        Assert.False(Ui.On(root, "Slot0/Add"));
        // Slot 1 has id 0 and lies within the two open slots passed to SetTotemEquip, so it shows
        // the equip prompt and a green cross.
        Assert.Equal("Tap to equip", Ui.Text(root, "Slot1/Tips"));
        Assert.True(Ui.On(root, "Slot1/Tips"));
        Assert.Equal("ui_cross_green", Ui.Get<UISprite>(root, "Slot1/Add").spriteName);
        // Slot 2 lies beyond the open count, so it shows one of the '$'-separated unlock texts,
        // here the second one, with a black cross.
        Assert.Equal("Lv.40", Ui.Text(root, "Slot2/Tips"));
        Assert.True(Ui.On(root, "Slot2/Tips"));
        Assert.Equal("ui_cross_black", Ui.Get<UISprite>(root, "Slot2/Add").spriteName);

        // A click on the slot's hit area only reaches the slot callback and logs "slot Slot0". The
        // highlight is applied separately through SelItem.
        Ui.Click(root, "Slot0/Hit");
        panel.SelItem(0);
        // Selection is exclusive: only slot 0's highlight is on.
        Assert.True(Ui.On(root, "Slot0/High"));
        Assert.False(Ui.On(root, "Slot1/High"));
        Ui.Click(root, "BtnTunshi");
        Ui.Click(root, "BtnReplace");
        panel.SelItem(-1); // deselected: both actions are off again, as at the start
        Assert.False(panel.m_btnTunshi.isEnabled || panel.m_btnReplace.isEnabled);
        // These setters write into slot 0's labels, as the assertions that follow show.
        panel.SetExpBar(90, 120, 3);
        panel.SetCost(150, false);
        Assert.Equal("90/120", Ui.Text(root, "Slot0/Exp"));
        Assert.Equal("150", Ui.Text(root, "Slot0/Cost/Gold"));
        // With false as the second argument, the gold label turns red.
        Assert.Equal(Color.red, panel.m_TotemData[0].m_gold.color);
        panel.SetExpBar(0, 0, 4, "MAX");
        // With a zero maximum and a text argument, the label shows that text in place of the
        // current/maximum pair.
        Assert.Equal("MAX", Ui.Text(root, "Slot0/Exp"));
        Ui.Icon(root, "Bag/0");
        Ui.Build(root, "Bag/0/minus");
        // Fills a bag icon given directly: the amount label gets "3", and the false flag keeps its
        // minus badge hidden.
        panel.SetTotemBagNum(Ui.Path(root, "Bag/0"), 0, "3", false);
        Assert.Equal("3", Ui.Text(root, "Bag/0/amount"));
        Assert.False(Ui.On(root, "Bag/0/minus"));
        panel.SetMinusVisible(root.transform.Find("Bag/0"), true);
        Assert.True(Ui.On(root, "Bag/0/minus"));
        // Bag entries are clones of the Pack/item template. The second call replaces the first
        // bag, so only one active clone is left.
        panel.SetTotemBag(new List<UITotemComponent.CTotemData> { Totem(8, "Wind", 1, 0, 10), Totem(9, "Rock", 2, 0, 10) });
        panel.SetTotemBag(new List<UITotemComponent.CTotemData> { Totem(9, "Rock", 2, 0, 10) }); // the earlier bag goes
        // Picks the single active child of Pack, which leaves out the hidden template.
        GameObject bagged = Ui.Path(root, "Pack").transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).gameObject;
        // Rock has id 9, which gives icon 9 + 100 = 109.
        Assert.Equal("109", Ui.Get<UISprite>(bagged, "icon").spriteName);
        // With a null target, the count goes to bag entry 0, which is the active clone.
        panel.SetTotemBagNum(null, 0, "2");
        Assert.Equal("2", Ui.Text(bagged, "amount"));
        // Click, press and minus on the clone produce "icon", "press" and "minus" in that order in
        // the log.
        Ui.Click(bagged);
        Ui.Press(bagged, true);
        Ui.Click(bagged, "minus");

        // Level-up: the effect moves under the slot and the attribute changes float up one by one.
        Ui.Build(root, "Fx", "Slot0/Attr:UILabel+TweenPosition+TweenAlpha", "Float:UILabel+TweenAlpha+TweenPosition");
        Ui.Path(root, "Slot0/Attr").SetActive(false);
        panel.m_lvupEffect = Ui.Path(root, "Fx"); panel.m_TotemData[0].m_textAttr = Ui.Path(root, "Slot0/Attr"); panel.m_Txt_effect[0] = Ui.Path(root, "Float");
        // Parents the level-up effect under slot 0, which the assertion further down checks.
        panel.ShowTotemSwallowEffect(0);
        // The string is split on ';' and the parts appear one at a time, about every 0.3 s, as the
        // following steps check.
        panel.ShowTotemUpLvAttrChnage(0, "Atk+5;Def+3");
        Assert.Equal(panel.m_TotemData[0].transform, panel.m_lvupEffect.transform.parent);
        // Collects the label texts under slot 0's icon that contain '+', that is, the attribute
        // changes floated so far.
        Func<string[]> shown = () => panel.m_TotemData[0].m_totemIcon.GetComponentsInChildren<UILabel>().Select(l => l.text).Where(t => t.Contains('+')).ToArray();
        Host.RunSeconds(0.3f);
        Assert.Equal(new[] { "Atk+5" }, shown());
        Host.RunSeconds(0.3f);
        Assert.Equal(new[] { "Atk+5", "Def+3" }, shown());
        // Each part of this string spawns a clone of the Float label beside the original, so two
        // parts give two clones.
        panel.SetAttrChangeStr_new("Hp+9;Crit+1", 0);
        Host.RunSeconds(0.5f);
        Assert.Equal(new[] { "Float", "Float(Clone)", "Float(Clone)" }, root.transform.Cast<Transform>().Where(t => t.name.StartsWith("Float")).Select(t => t.name));
        Host.RunSeconds(1.5f);
        // When the float animation ends, the clones are destroyed and only the original Float
        // label remains.
        Assert.Single(root.transform.Cast<Transform>(), t => t.name.StartsWith("Float"));

        panel.SetCallBack((EventDelegate.Callback)(() => log.Add("done")));
        // The callback is delayed: three frames are not enough for it to fire, but a further 0.4 s
        // is.
        panel.StartCallBack();
        Ui.Frames(3);
        Assert.DoesNotContain("done", log);
        Host.RunSeconds(0.4f);
        // The log order follows the interactions above; "press" comes before "minus" because the
        // press happened first.
        Assert.Equal(new[] { "slot Slot0", "swallow", "replace", "icon", "press", "minus", "done" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TotemCompound_ListsTargetsAndRingsShards()
    {
        GameObject root = Scene("TotemCompound", "Frame/Btn_Close:UIButton", "Frame/Title/Label:UILabel", "BtnCompound:UIButton",
            "Scroll:UIGrid", "Name:UILabel", "Fx3", "Fx4", "Fx5", "Fx6", "Template/highLight");
        UITotemCompoundComponent view = Ui.Add<UITotemCompoundComponent>(root, "m_btnCompound=BtnCompound", "m_scroll=Scroll", "m_NameLabel=Name");
        // The ring icons are laid out around this axis, so the shard positions asserted below are
        // world positions produced by that layout.
        view.m_axis = Ui.Icon(root, "Axis");
        for (int i = 0; i < 6; i++) view.m_icons[i] = Ui.Icon(root, "Ring/" + i);
        Ui.Path(root, "Ring").transform.localPosition = new Vector3(0, 100, 0); // the ring sits off the axis
        // The objects Fx3 to Fx6 fill m_Effects indices 0 to 3.
        for (int i = 0; i < 4; i++) view.m_Effects[i] = Ui.Path(root, "Fx" + (i + 3));
        view.m_TotemItem = Ui.Icon(root, "Template");
        var log = new List<string>();
        // The last argument is the title text, and Init writes it into Frame/Title/Label.
        view.Init(() => log.Add("compound"), go => log.Add("axis"), go => log.Add("shard " + go.name), () => log.Add("close"), "Compound");
        Assert.Equal("Compound", Ui.Text(root, "Frame/Title/Label"));

        var T = EIconType.TOTEM;
        // Each target becomes a clone of Template in the scroll grid, named by its index, and the
        // clone's icon sprite is the second IconData number.
        view.SetTargetList(new List<IconData> { new IconData(1, 11, 2, T), new IconData(2, 12, 4, T) },
            go => log.Add("target " + go.name));
        Transform scroll = view.m_scroll.transform;
        Assert.Equal(2, scroll.childCount);
        Assert.Equal("12", Spr(scroll, "1/icon"));
        // A click on clone "1" reaches the delegate passed to SetTargetList with that clone's
        // name.
        Ui.Click(scroll.gameObject, "1");
        view.SelectIcon(1);
        // SelectIcon turns on only the highLight of the given index.
        Assert.Equal(new[] { true, false }, new[] { Ui.On(scroll.gameObject, "1/highLight"), Ui.On(scroll.gameObject, "0/highLight") });

        // Three shards, one of them not held (the zero count the code greys out).
        view.SetMergeView(new IconData(9, 19, 5, T), new List<IconData> {
            new IconData(3, 13, 2, T, 4), new IconData(4, 14, 2, T, 0), new IconData(5, 15, 2, T, 1) }, 9, "Dragon");
        // Name shows the given name, and m_currentID keeps the id passed to SetMergeView.
        Assert.Equal("Dragon 9", Ui.Text(root, "Name") + " " + view.m_currentID);
        // Only as many ring icons as there are shards are shown: three of six.
        Assert.Equal(new[] { true, true, true, false, false, false }, view.m_icons.Select(i => i.gameObject.activeSelf));
        Assert.Equal("4 0", Ui.Text(root, "Ring/0/amount") + " " + Ui.Text(root, "Ring/1/amount"));
        // The shard whose count is 0 is tinted gray.
        Assert.Equal(Color.gray, Ui.Get<UISprite>(root, "Ring/1/icon").color);
        // The ring sits 100 units above the axis, and rotating it by 120 degrees gives x = -100 ×
        // sin 120° ≈ -86.6 and y = 100 × cos 120° = -50.
        Assert.Equal(-86.6f, view.m_icons[1].transform.position.x, 1); // 120 degrees round the axis
        Assert.Equal(-50f, view.m_icons[1].transform.position.y, 1);
        // PlayEffect turns on the first effect object, Fx3.
        view.PlayEffect();
        Assert.True(Ui.On(root, "Fx3"));
        int updated = 0;
        view.SetDelegate(() => updated++);
        // PlayDelegate runs the delegate given to SetDelegate once, so updated becomes 1.
        root.SendMessage("PlayDelegate"); // the effect's animation event
        // Clicking a shard reports the shard's object name, "1", to the shard callback.
        Ui.Click(root, "Ring/1");
        Ui.Click(root, "Axis");
        Ui.Click(root, "BtnCompound");
        Ui.Click(root, "Frame/Btn_Close");

        // A shorter list hides the surplus clone.
        view.SetTargetList(new List<IconData> { new IconData(5, 15, 1, T) });
        // The clone for index 1 stays in the grid but is hidden, rather than destroyed.
        Assert.False(Ui.On(scroll.gameObject, "1"));
        Assert.Equal(1, updated);
        Assert.Equal(new[] { "target 1", "shard 1", "axis", "compound", "close" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TotemTipAndEquip_ConfirmsAndListsReplacements()
    {
        GameObject root = Scene("TotemTip", "Cur:UILabel", "Tar:UILabel", "Cost:UILabel", "Ok/Label:UILabel", "No/Label:UILabel");
        UITotemTipComponent tip = Ui.Add<UITotemTipComponent>(root, "m_curLvl=Cur/Value", "m_tarLvl=Tar/Value", "m_cost=Cost/Value",
            "m_curName=CurName", "m_tarName=TarName", "m_btnOK=Ok", "m_btncancel=No");
        var log = new List<string>();
        // The current and target data are the same totem at levels 3 and 4. The cost label shows
        // the target's gold cost, 50 × 4 = 200.
        tip.Init(() => log.Add("ok"), () => log.Add("cancel"), Totem(7, "Fire", 3, 0, 0), Totem(7, "Fire", 4, 0, 0),
            new List<string> { "Now", "Next", "Cost", "OK", "Cancel" });
        Assert.Equal(new[] { "Now", "Next", "Cost", "OK", "Cancel" }, new[] { "Cur", "Tar", "Cost", "Ok/Label", "No/Label" }.Select(p => Ui.Text(root, p)));
        // The target's name is wrapped in the colour tags shown for quality 3.
        Assert.Equal("Lv.3|Lv.4|200|[3E89C7]Fire[FFFFFF]", string.Join("|", Ui.Text(root, "Cur/Value"), Ui.Text(root, "Tar/Value"),
            Ui.Text(root, "Cost/Value"), Ui.Text(root, "TarName")));
        Ui.Click(root, "Ok");
        Ui.Click(root, "No");

        // The equip list scrolls through a LoopScrollView_ZX, and Item is the row template it
        // clones.
        GameObject equip = Scene("TotemEquip", "Close:UIButton", "View:UIPanel+UIScrollView", "View/Scroll:UIGrid+LoopScrollView_ZX",
            "Item/qihun", "Item/Info/Name:UILabel", "Item/btn_replace:UIButton", "Item/btn_replace/Label:UILabel");
        for (int i = 0; i < 4; i++) Ui.Build(equip, "Item/Info/desc" + i + ":UILabel");
        Ui.Icon(equip, "Item/Icon_kuang");
        // Hides every Info child except Name, so the test can check which desc labels each row
        // turns back on.
        foreach (Transform d in equip.transform.Find("Item/Info")) if (d.name != "Name") d.gameObject.SetActive(false);
        UITotem_EquipComponent panel = Ui.Add<UITotem_EquipComponent>(equip, "m_item=Item", "m_btnClose=Close", "m_scroll=View/Scroll");
        // The loop scroll needs its UIScrollView set by hand, because that component sits on the
        // parent View object.
        panel.m_scroll.GetComponent<LoopScrollView_ZX>().m_scrollView = Ui.Get<UIScrollView>(equip, "View");
        // The panel hides itself when it is added and appears only through Show.
        Assert.False(equip.activeSelf);
        UITotemComponent.CTotemData water = Totem(8, "Water", 2, 0, 0);
        // Water has two attributes and an active qihun, so its row turns on desc0 and desc1 and
        // the qihun mark.
        water.m_Attr = new[] { "Atk+5", "Def+3" }; water.m_bActiveQiHun = true;
        var rows = new List<UITotemComponent.CTotemData> { Totem(7, "Fire", 3, 0, 0), water };
        // The replace callback reads UIButton.current to learn which row's button was clicked, and
        // logs that row's name.
        EventDelegate.Callback replace = () => log.Add("replace " + UIButton.current.transform.parent.name), close = () => log.Add("close");
        UIEventListener.BoolDelegate press = (go, down) => log.Add("press " + go.transform.parent.name);
        panel.Show(null, rows, close, replace, null, null, "Use", null, press);
        // One frame passes so the list can be laid out.
        Ui.Frames(1);
        // Opened again for another slot: the list is rebuilt, not doubled.
        panel.Show(null, rows, close, replace, null, null, "Use", null, press);
        Ui.Frames(1);
        Transform scroll = panel.m_scroll.transform;
        Assert.True(equip.activeSelf);
        Assert.Equal(2, scroll.childCount);
        Assert.Equal(Vector3.zero, scroll.Find("0").localPosition); // laid out without the earlier rows
        Assert.Equal("Water|Def+3|Use", Ui.Text(scroll.gameObject, "1/Info/Name") + "|" + Ui.Text(scroll.gameObject, "1/Info/desc1") + "|" + Ui.Text(scroll.gameObject, "0/btn_replace/Label"));
        // desc2 stays off because Water has only two attributes, and Fire's row shows no qihun
        // mark.
        Assert.Equal(new[] { true, false, true, false }, new[] { "1/Info/desc1", "1/Info/desc2", "1/qihun", "0/qihun" }.Select(p => Ui.On(scroll.gameObject, p)));
        // The row template itself stays hidden.
        Assert.False(panel.m_item.activeSelf);
        Ui.Click(scroll.gameObject, "1/btn_replace");
        Ui.Press(scroll.Find("0/Icon_kuang").gameObject, true);
        Ui.Click(equip, "Close");
        bool closed = false;
        // Close hides the panel and calls the callback, and both are seen after the two frames
        // that follow.
        panel.Close((UIMaster.CloseCallback)(b => closed = true));
        Ui.Frames(2);
        Assert.True(closed);
        Assert.False(equip.activeSelf);
        Assert.Equal(new[] { "ok", "cancel", "replace 1", "press 0", "close" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TotemRob_ShowsOpponentsReportsRobsAndResults()
    {
        GameObject root = Scene("TotemRob");
        // Builds three enemy cards. Only two enemies are given, so card 2 must stay hidden.
        for (int i = 0; i < 3; i++)
        {
            string e = "Frame/Enemy/" + i + "/";
            Ui.Build(root, e + "btnRob:UIButton", e + "btnRob_bug:UIButton", e + "BG/Level/Label:UILabel", e + "BG/Name:UILabel",
                e + "BG/Power:UILabel", e + "BG/Probability:UILabel");
            Ui.Icon(root, e + "BG/Icon");
        }
        UITotemRobComponent rob = Ui.Add<UITotemRobComponent>(root, "m_btnClose=Close", "m_btnRefresh=Refresh", "m_power=Power",
            "m_curEnergy=Energy", "m_expendEnergy=Cost", "m_RoleHeadIcon=Head", "m_RoleName=RoleName");
        var log = new List<string>();
        rob.Show();
        rob.Init(() => log.Add("formation"), () => log.Add("rob " + UIButton.current.transform.parent.name), () => log.Add("close"),
            () => log.Add("refresh"), () => log.Add("rob2 " + UIButton.current.transform.parent.name));
        var partners = new List<IconData> { new IconData(1, 21, 3, EIconType.MONSTER) };
        rob.SetOur(new SocialItemData("Me", 5000, 30, partners));
        rob.SetEnemy(new List<SocialItemData> { new SocialItemData("Weak", 4000, 28, partners),
            new SocialItemData("Strong", 6000, 33, partners) }, new List<string> { "80%", "20%" });
        // The energy values are passed as strings and copied to the labels unchanged.
        rob.SetEnergy("20", "2");
        Assert.Equal("Me|5000|20|2", string.Join("|", Ui.Text(root, "RoleName"), Ui.Text(root, "Power"), Ui.Text(root, "Energy"), Ui.Text(root, "Cost")));
        // Enemy 1 takes the second probability string, and its level is shown with a "Lv." prefix.
        Assert.Equal("Strong|Lv.33|6000|20%", string.Join("|", new[] { "Name", "Level/Label", "Power", "Probability" }
            .Select(p => Ui.Text(root, "Frame/Enemy/1/BG/" + p))));
        // The head sprite is "icon_" followed by the second IconData number.
        Assert.Equal("icon_21", Ui.Get<UISprite>(root, "Frame/Enemy/0/BG/Icon/icon").spriteName);
        // Only card 0 shows its btnRob_bug button.
        Assert.Equal(new[] { true, false, false }, new[] { "0/btnRob_bug", "1/btnRob_bug", "2" }.Select(p => Ui.On(root, "Frame/Enemy/" + p)));
        Ui.Click(root, "Frame/Enemy/1/btnRob");
        Ui.Click(root, "Frame/Enemy/0/btnRob_bug");
        Ui.Click(root, "Refresh");
        Ui.Click(root, "Close");
        // Close runs the callback, and two frames later the root is inactive.
        rob.Close((EventDelegate.Callback)(() => log.Add("closed")));
        Ui.Frames(2);
        Assert.False(root.activeSelf);

        GameObject res = Scene("RobResult", "Retry:UIEventListener", "Esc:UIEventListener", "Panel");
        // The result panel starts hidden; its later appearance is what the timing checks below
        // measure.
        Ui.Path(res, "Panel").SetActive(false);
        UITotemRobResultComponent result = Ui.Add<UITotemRobResultComponent>(res, "m_RobResultSuccess=Win", "m_RobResultFailed=Lose",
            "m_RobSuccess=Title", "m_RewardEnergy=Energy", "m_RewardHonor=Honor", "m_RewardGold=Gold", "m_btnRetry=Retry", "m_btnEsc=Esc",
            "m_RobEffect=Effect", "m_ResultPanel=Panel");
        // Two extra-reward slots, each a UIBagItem bound to its own quality, icon and count
        // children.
        for (int i = 0; i < 2; i++) result.m_ExRewards[i] = Ui.Add<UIBagItem>(Ui.Path(res, "Ex" + i), "m_quality=quality:UISprite", "m_item=icon:UISprite", "m_numText=num:UILabel");
        result.Show((UIEventListener.VoidDelegate)(go => log.Add("retry")), (UIEventListener.VoidDelegate)(go => log.Add("esc")));
        // A null entry hides its reward slot while a filled one shows. Honour 0 hides the honour
        // row, and gold 300 is shown.
        result.SetUIData(true, "Robbed!", 2, 0, 300, new[] { null, new UIBagItem.ItemData("", 6, 6, 2, "1", 0) });
        Assert.Equal(new[] { false, true }, new[] { "Ex0", "Ex1" }.Select(p => Ui.On(res, p)));
        Assert.Equal("Robbed!|2|300", string.Join("|", Ui.Text(res, "Title"), Ui.Text(res, "Energy"), Ui.Text(res, "Gold")));
        Assert.True(Ui.On(res, "Win"));
        Assert.False(Ui.On(res, "Honor"));
        // Three frames are too short for the panel to appear. After 2.1 s the effect is off and
        // the panel is on.
        Ui.Frames(3);
        Assert.False(Ui.On(res, "Panel"));
        Host.RunSeconds(2.1f);
        Assert.False(Ui.On(res, "Effect"));
        Assert.True(Ui.On(res, "Panel"));
        // The same window shows the next raid: honour back, no gold.
        result.SetUIData(false, "Failed", 1, 15, 0, null);
        // In the failed case, honour 15 is shown, gold 0 is hidden, the lose banner is on, and a
        // null reward list hides Ex1.
        Assert.Equal(new[] { true, false, true, false }, new[] { "Honor", "Gold", "Lose", "Ex1" }.Select(p => Ui.On(res, p)));
        Ui.Click(res, "Retry");
        Ui.Click(res, "Esc");

        GameObject mult = Scene("RobMult");
        // The multi-result window is used without any bound fields.
        UITotemRobMultResultComponent multi = mult.AddComponent<UITotemRobMultResultComponent>();
        multi.Show();
        // The close callback receives false here, which is logged as "mult False".
        multi.Close((UIMaster.CloseCallback)(b => { log.Add("mult " + b); return true; }));
        Ui.Frames(2);
        Assert.Equal(new[] { "rob 1", "rob2 0", "refresh", "close", "closed", "retry", "esc", "mult False" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Mail_ListsUnreadMailAndReportsTheTappedOne()
    {
        // Sprite0 is the row template inside the grid.
        GameObject root = Scene("Mail", "List/Grid:UIGrid", "List/Grid/Sprite0:UIEventListener");
        Ui.Add<MailItem>(Ui.Path(root, "List/Grid/Sprite0"), "m_Mail=Title", "m_bName=Sender", "m_Day=Day", "m_read=Read", "m_notread=NotRead");
        MailComponent mail = Ui.Add<MailComponent>(root, "m_Close=Close", "m_grid=List");
        MailReadComponent reader = Ui.Add<MailReadComponent>(Ui.Path(root, "Read"), "m_Close=Close");
        var log = new List<string>();
        // Init takes a Hashtable of callbacks keyed by button name, here only "Close".
        mail.Init(new Hashtable { { "Close", (EventDelegate.Callback)(() => log.Add("close")) } });
        reader.Init(new Hashtable { { "Close", (EventDelegate.Callback)(() => log.Add("close read")) } });
        Guid a = Guid.NewGuid(), b = Guid.NewGuid();
        // The grid reports the tapped row's Guid, which this delegate maps back to a letter for
        // the log.
        mail.m_grid.m_delegate = g => log.Add(g == a ? "a" : g == b ? "b" : "?");
        // Of the three mails, the already-read one is not among the active rows asserted below;
        // only the two unread ones are.
        mail.setGridList(new List<MailItem.CElementStruct> {
            new MailItem.CElementStruct(a, "Reward", "System", 20240315, MailItem.ReadState.EUnRead),
            new MailItem.CElementStruct(Guid.NewGuid(), "Old", "GM", 20240101, MailItem.ReadState.EReaded),
            new MailItem.CElementStruct(b, "Hello", "Friend", 20240402, MailItem.ReadState.EUnRead) });
        mail.setGridList(null); // ignored
        // One frame lets the grid lay out its rows.
        Ui.Frames(1);
        Transform grid = root.transform.Find("List/Grid");
        // The template stays hidden after the list is filled.
        Assert.False(Ui.On(grid.gameObject, "Sprite0"));
        // Row names are derived by the component from its data, and the test uses those names to
        // address the rows.
        Assert.Equal(new[] { "9759685", "9759598" }, grid.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        // The numeric day value is shown split by dashes.
        Assert.Equal("Reward|System|2024-03-15", string.Join("|", new[] { "Title", "Sender", "Day" }.Select(p => Ui.Text(grid.gameObject, "9759685/" + p))));
        // Clicking b's row before a's row puts "b" before "a" in the log.
        Ui.Click(grid.gameObject, "9759598");
        Ui.Click(grid.gameObject, "9759685");
        Ui.Click(root, "Close");
        Ui.Click(root, "Read/Close");
        Assert.Equal(new[] { "b", "a", "close", "close read" }, log);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Builds a friend row with a fresh Guid. cd is the countdown in seconds, and online controls
    /// whether the head icon is tinted.
    /// </summary>
    static UIFriendItem.FriendData Friend(string name, uint cd, UIFriendItem.EState state, bool online)
    {
        return new UIFriendItem.FriendData(4, 1, name, 20, 2, "", cd, state, Guid.NewGuid(), online, 0, 3);
    }

    [Fact]
    public void Friends_ShowsFriendsTicksAndReportsActions()
    {
        string r = "List/Box/Row/";
        GameObject root = Scene("Friends", "Apply/cue", "List/Box/Row:UIEventListener", r + "Rob:UIButton");
        // The root stays inactive while the components are added and bound, and it is activated
        // once the wiring is complete.
        root.SetActive(false);
        UIFriendItem row = Ui.Add<UIFriendItem>(Ui.Path(root, "List/Box/Row"), "m_HeadIcon=Head", "m_RoleName=Name", "m_RoleLvl=Lv",
            "m_Color=Color", "m_CountDownTime=CD", "m_btnRob=Rob", "m_btnPraiseX1=P1", "m_btnPraiseX32=P32", "m_HighLight=High:UISprite");
        UIFriendsContainer list = Ui.Add<UIFriendsContainer>(Ui.Path(root, "List/Box"), "m_gridItem=Row", "m_Grid=Grid");
        Ui.Path(root, "Progress").AddComponent<UISlider>();
        UIFriendPanelComponent panel = Ui.Add<UIFriendPanelComponent>(root, "m_GetLizi=Lizi", "m_btnRobAll=RobAll", "m_HeadIcon=Head",
            "m_RoleColor=Color", "m_RoleName=Name", "m_RoleLvl=Lv", "m_CollectProgress=Progress", "m_CountDownTime=CD", "m_FriendNum=Num",
            "m_CurrCollect=Collect", "m_FriendList=List/Box", "m_btnAddFriend=Add", "m_btnFriendApply=Apply", "m_btnRobLog=Log", "m_btnCollect=Harvest", "m_btnClose=Close");
        root.SetActive(true);
        // Hides the row template so that only cloned rows are counted.
        row.gameObject.SetActive(false);
        var log = new List<string>();
        panel.m_delegateClose = () => log.Add("close"); panel.m_delegateAddFriend = () => log.Add("add");
        panel.m_delegateFriendApply = () => log.Add("apply"); panel.m_delegateRobLog = () => log.Add("log");
        panel.m_delegateCollect = () => log.Add("harvest"); panel.m_delegateRobAll = () => log.Add("rob all");
        panel.m_delegateGetFriendDetailInfo = (g, name) => log.Add("detail " + name);
        var friends = new List<UIFriendItem.FriendData> { Friend("Ann", 5, UIFriendItem.EState.CanRob, true), Friend("Bob", 0, UIFriendItem.EState.CanPraise, false) };
        // Rob reports the friend's Guid, and the comparison turns it back into a name.
        list.m_delegateRob = g => log.Add(g == friends[0].m_Guid ? "rob Ann" : "rob ?");
        list.m_delegatePraiseX1 = (g, name) => log.Add("x1 " + name); list.m_delegatePraiseX32 = (g, name) => log.Add("x32 " + name);
        // The panel data carries a 60 s countdown, a rate of 5400 and a collected amount of 10,
        // which the ticks below advance.
        panel.SetData(new UIFriendPanelComponent.PanelData(3, 2, "Me", 30, 100, 60, 5400, 10, friends));
        list.SetList(friends);
        // The friend count shows current over maximum after the localised prefix key: 2 friends of
        // 30.
        Assert.Equal("Me|30|<DANGQIANHAOYOU>2/30|icon_3|uibox_quality02", string.Join("|", Ui.Text(root, "Name"), Ui.Text(root, "Lv"),
            Ui.Text(root, "Num"), panel.m_HeadIcon.spriteName, panel.m_RoleColor.spriteName));
        Host.RunSeconds(1.5f); // the once-a-second tick runs twice, each adding 5400/3600
        // Two ticks take the countdown from 60 to 58, shown in red, and the collected amount from
        // 10 to 10 + 2 × 1.5 = 13.
        Assert.Equal("[ff0000]00:00:58[-]|13", Ui.Text(root, "CD") + "|" + Ui.Text(root, "Collect"));
        Assert.Equal(0.42f, panel.m_CollectProgress.GetComponent<UISlider>().value, 3);
        Transform ann = list.m_Grid.transform.GetChild(0), bob = list.m_Grid.transform.GetChild(1);
        // Ann's countdown goes from 5 to 3 after two ticks, followed by the localised suffix key.
        Assert.Equal("Ann|00:00:03<HOUKEQIANGDUO>", Ui.Text(ann.gameObject, "Name") + "|" + Ui.Text(ann.gameObject, "CD"));
        // Ann can be robbed, so her Rob button shows and her praise button does not. Bob's
        // countdown is 0, so his row hides it.
        Assert.Equal(new[] { true, false, false, false }, new[] { Ui.On(ann.gameObject, "Rob"), Ui.On(ann.gameObject, "P1"), Ui.On(bob.gameObject, "Rob"), Ui.On(bob.gameObject, "CD") });
        // Bob is offline, so his head icon is gray.
        Assert.Equal(Color.gray, bob.Find("Head").GetComponent<UISprite>().color);

        // Tapping a row requests its detail and highlights only that row.
        Ui.Click(bob.gameObject);
        Ui.Click(ann.gameObject);
        Assert.True(Ui.On(ann.gameObject, "High") && !Ui.On(bob.gameObject, "High"));
        Ui.Click(ann.gameObject, "Rob");
        Ui.Click(bob.gameObject, "P1");
        Ui.Click(bob.gameObject, "P32");
        foreach (string b in new[] { "RobAll", "Add", "Apply", "Log", "Harvest", "Close" }) Ui.Click(root, b);
        Assert.Equal(new[] { "detail Bob", "detail Ann", "rob Ann", "x1 Bob", "x32 Bob", "rob all", "add", "apply", "log", "harvest", "close" }, log);

        // Bob's harvest restarts: he can be robbed again in 30 s.
        panel.UpdatePlayerData(new UIFriendPanelComponent.FriendBuffData(friends[1].m_Guid, true, 21, 2, 3600, 50, 70, 100, 0, 0, 3));
        // Bob's row takes the new level and a countdown of 30 s.
        Assert.Equal("21|00:00:30", Ui.Text(bob.gameObject, "Lv") + "|" + Ui.Text(bob.gameObject, "CD"));
        Assert.True(Ui.On(bob.gameObject, "Rob"));
        // Harvests already past their end time: no time left, for Ann's row and for my own.
        panel.UpdatePlayerData(new UIFriendPanelComponent.FriendBuffData(friends[0].m_Guid, true, 20, 2, 3600, 50, 120, 100, 0, 0, 3));
        Assert.False(Ui.On(ann.gameObject, "CD"));
        // With Guid.Empty and the extra true flag, the update applies to the panel's own harvest
        // rather than to a row. That time has run out, so CD shows the green claimable key.
        panel.UpdatePlayerData(new UIFriendPanelComponent.FriendBuffData(Guid.Empty, true, 30, 2, 3600, 60, 120, 100, 0, 0, 3), true);
        Assert.Equal("[00ff00]<KELINGQU>[-]", Ui.Text(root, "CD"));
        // The cue on the Apply button follows this flag.
        panel.ShowNewRequestIcon(true);
        Assert.True(Ui.On(root, "Apply/cue"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FriendRequests_ListsRequestsAndReportsAnswers()
    {
        GameObject root = Scene("FriendApply");
        // The root stays inactive while the row, container and panel are bound.
        root.SetActive(false);
        UIFriendApplyItem row = Ui.Add<UIFriendApplyItem>(Ui.Path(root, "List/Box/Row"), "m_HeadIcon=Head", "m_Quality=Quality", "m_Job=Job",
            "m_RoleName=Name", "m_RoleLvl=Lv", "m_btnRefuse=Refuse", "m_btnAgree=Agree");
        Ui.Add<UIFriendApplyContainer>(Ui.Path(root, "List/Box"), "m_gridItem=Row", "m_Grid=Grid");
        UIFriendApplyComponent panel = Ui.Add<UIFriendApplyComponent>(root, "btn_MaskClose=Mask", "m_RequsetList=List/Box");
        root.SetActive(true);
        row.gameObject.SetActive(false);
        var log = new List<string>();
        Guid ann = Guid.NewGuid(), bob = Guid.NewGuid();
        Func<Guid, string> who = g => g == ann ? "Ann" : g == bob ? "Bob" : "?";
        panel.m_delegateClose = () => log.Add("close");
        panel.m_RequsetList.m_delegateAgree = g => log.Add("agree " + who(g));
        panel.m_RequsetList.m_delegateRefuse = g => log.Add("refuse " + who(g));
        // SetUIData is called twice, and the second list replaces the first rather than adding to
        // it, leaving exactly two rows.
        panel.SetUIData(new List<UIFriendApplyItem.FriendData> { new UIFriendApplyItem.FriendData(9, 2, "Ann", 15, 1, ann) });
        panel.SetUIData(new List<UIFriendApplyItem.FriendData> { new UIFriendApplyItem.FriendData(9, 2, "Ann", 15, 1, ann),
            new UIFriendApplyItem.FriendData(5, 1, "Bob", 40, 3, bob) });
        Ui.Frames(1);
        Transform grid = panel.m_RequsetList.m_Grid.transform;
        Assert.Equal(2, grid.childCount);
        Transform b = grid.GetChild(1);
        // The head and job sprites are "icon_" and "jobicon_" followed by the numbers from the
        // data.
        Assert.Equal("Bob|40|icon_5|jobicon_1", string.Join("|", Ui.Text(b.gameObject, "Name"), Ui.Text(b.gameObject, "Lv"),
            Spr(b, "Head"), Spr(b, "Job")));
        // Quality 2 gives the "uibox_quality02" frame.
        Assert.Equal("uibox_quality02", Spr(b, "Quality"));
        Ui.Click(b.gameObject, "Agree");
        // Answers go through the container's delegates with the row's Guid, which who turns back
        // into a name.
        Ui.Click(grid.GetChild(0).Find("Refuse").gameObject);
        Ui.Click(root, "Mask");
        Assert.Equal(new[] { "agree Bob", "refuse Ann", "close" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FriendDetailAndAddFriend_ShowCardAndSuggestions()
    {
        GameObject root = Scene("FriendDetail");
        UIFriendDetailComponent card = Ui.Add<UIFriendDetailComponent>(root, "m_TotalBattleForce=Power", "m_CompeteRank=Rank",
            "m_Badge=Badge", "m_PartnerCollect=Collect", "m_UnionPosition=Post", "m_UnionName=Union");
        // Four formation slots, each built as a standard icon.
        card.m_BattleFormation = Enumerable.Range(0, 4).Select(i => Ui.Icon(root, "Team/" + i)).ToArray();
        Guid ann = Guid.NewGuid();
        var M = EIconType.MONSTER;
        // Two partners fill two of the four slots, and the card also keeps the Guid for later use.
        card.SetUIData(new UIFriendDetailComponent.DetailData(new List<IconData> { new IconData(1, 31, 2, M),
            new IconData(2, 32, 3, M) }, 12000, 7, "Gold", "12/80", "Elder", "Wolves", ann));
        Assert.Equal("12000|7|Gold|12/80|Elder|Wolves", string.Join("|", new[] { "Power", "Rank", "Badge", "Collect", "Post", "Union" }.Select(p => Ui.Text(root, p))));
        Assert.Equal(new[] { true, true, false, false }, card.m_BattleFormation.Select(i => i.gameObject.activeSelf));
        Assert.Equal("icon_32", Ui.Get<UISprite>(root, "Team/1/icon").spriteName);
        Assert.Equal(ann, card.m_guid);

        GameObject add = Scene("AddFriend", "Err:UILabel", "AddAll:UIButton");
        // Stale error text is set here to show that enabling the panel clears it.
        Ui.Get<UILabel>(add, "Err").text = "old error";
        add.SetActive(false);
        UIAddFriendComponent panel = Ui.Add<UIAddFriendComponent>(add, "m_InputBox=Input", "m_btnAddAll=AddAll", "m_ErrStr=Err", "btn_MaskClose=Mask");
        // Three suggestion items, each with an add button, a name label, a VIP label and an icon.
        panel.items = Enumerable.Range(0, 3).Select(i => Ui.Icon(Ui.Build(add, "Items/" + i + "/btn_add:UIButton", "Items/" + i + "/Name:UILabel",
            "Items/" + i + "/Vip:UILabel"), "Items/" + i)).ToArray();
        add.SetActive(true);
        Assert.Equal("", Ui.Text(add, "Err"));
        var log = new List<string>();
        panel.m_delegateClose = () => log.Add("close");
        // The add callback finds the item through the parent of UIButton.current, so the log names
        // the item's index.
        panel.Init((EventDelegate.Callback)(() => log.Add("add " + UIButton.current.transform.parent.name)), (EventDelegate.Callback)(() => log.Add("add all")));
        panel.SetFriendList(new List<UIAddFriendComponent.CItem> {
            new UIAddFriendComponent.CItem { iconData = new IconData(1, 41, 2, M), name = "Cid", vip = "VIP3" },
            new UIAddFriendComponent.CItem { iconData = new IconData(2, 42, 2, M), name = "Dee", vip = "VIP0" } });
        Assert.Equal("Dee|VIP0|icon_42", Ui.Text(add, "Items/1/Name") + "|" + Ui.Text(add, "Items/1/Vip") + "|" + Ui.Get<UISprite>(add, "Items/1/icon").spriteName);
        // Only two suggestions are given, so item 2 is hidden.
        Assert.False(Ui.On(add, "Items/2"));
        panel.m_InputBox.value = "Eve";
        // GetInput returns the value of the input box.
        Assert.Equal("Eve", panel.GetInput());
        Ui.Click(add, "Items/1/btn_add");
        Ui.Click(add, "AddAll");
        Ui.Click(add, "Mask");
        Assert.Equal(new[] { "add 1", "add all", "close" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RobLog_ListsEntriesAndClears()
    {
        GameObject root = Scene("RobLog", "List/Box/Grid:UIGrid");
        // m_Action gets two sprites and m_ActionType six, each taken from comma-separated paths.
        UIRobLogItem row = Ui.Add<UIRobLogItem>(Ui.Path(root, "List/Box/Row"), "m_Action=Act/Won,Act/Lost", "m_ActionType=T0,T1,T2,T3,T4,T5",
            "m_NameLabel=Name", "m_ActionContent=Content", "m_ActionTime=Time");
        // All icons start hidden, so an entry shows only the ones its data turns on.
        foreach (UISprite sp in row.m_Action.Concat(row.m_ActionType)) sp.gameObject.SetActive(false);
        row.gameObject.SetActive(false);
        // The root stays inactive while the container and panel are added.
        root.SetActive(false);
        Ui.Add<UIRobLogContainer>(Ui.Path(root, "List/Box"), "m_gridItem=Row", "m_Grid=Grid");
        UIRobLogComponent panel = Ui.Add<UIRobLogComponent>(root, "btn_MaskClose=Mask", "m_btnClearLog=Clear", "m_LogList=List/Box");
        root.SetActive(true);
        var log = new List<string>();
        panel.m_delegateClose = () => log.Add("close");
        // The second entry has an action code out of range (logged, no icon).
        panel.SetUIData(new List<UIRobLogItem.LogData> { new UIRobLogItem.LogData(1, 3, "Ann", "robbed you of 200 gold", "10:05"),
            new UIRobLogItem.LogData(7, 0, "Bob", "praised you", "11:40") });
        Transform grid = panel.m_LogList.m_Grid.transform;
        Assert.Equal(2, grid.childCount);
        Transform ann = grid.GetChild(0), bob = grid.GetChild(1);
        Assert.Equal("Ann|robbed you of 200 gold|10:05", string.Join("|", new[] { "Name", "Content", "Time" }.Select(p => Ui.Text(ann.gameObject, p))));
        // Entry (1, 3) turns on action sprite 1, "Lost", and type sprite 3.
        Assert.Equal("Lost,T3", string.Join(",", ann.GetComponentsInChildren<UISprite>().Select(sp => sp.name)));
        Assert.Equal("praised you", Ui.Text(bob.gameObject, "Content"));
        // With action code 7 beyond the two action sprites, no sprite is turned on, including the
        // type sprite.
        Assert.Empty(bob.GetComponentsInChildren<UISprite>());
        // Clear destroys the rows; one frame has to pass before the grid's child count drops to 0.
        panel.Clear();
        Ui.Frames(1);
        Assert.Equal(0, grid.childCount);
        Ui.Click(root, "Mask");
        Assert.Equal(new[] { "close" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void InviteFriends_ShowsCandidatesAndReturnsTheSelectedOne()
    {
        GameObject root = Scene("Invite", "Start/Label:UILabel");
        // The five item slots are bound while the root is inactive.
        root.SetActive(false);
        UIInviteFriendsComponent panel = Ui.Add<UIInviteFriendsComponent>(root, "m_btnStart=Start", "m_btnStr=Start/Label");
        for (int i = 0; i < 5; i++)
        {
            Ui.Icon(root, "Items/" + i + "/Icon");
            panel.m_items[i] = Ui.Add<UIInviteFriendsItem>(Ui.Path(root, "Items/" + i), "m_icon=Icon", "m_job=Job",
                "m_name=Name", "m_lv=Lv", "m_buff=B0,B1,B2", "m_listener=Hit", "m_highlight=High");
        }
        root.SetActive(true);
        // Activating the root does not show the panel; it stays hidden until Show.
        Assert.False(root.activeSelf);
        var log = new List<string>();
        // Index 0 of the buff-name list is empty, so buff type t takes the name at index t + 1.
        panel.Show((EventDelegate.Callback)(() => log.Add("start")), "Go!", new List<string> { "", "Atk", "Def", "Hp" });
        Guid ann = Guid.NewGuid(), bob = Guid.NewGuid();
        var Buff = (Func<byte, uint, CInviteFriends.CFriendBuff>)((t, n) => new CInviteFriends.CFriendBuff(t, n));
        panel.SetItemData(new List<CInviteFriends> {
            new CInviteFriends(ann, 30, "Ann", new[] { Buff(0, 5), Buff(2, 10) }, new IconData(1, 51, 2, EIconType.MONSTER), 1),
            new CInviteFriends(bob, 35, "Bob", new[] { Buff(1, 8) }, new IconData(2, 52, 3, EIconType.MONSTER), 3) });
        Assert.Equal("Go!", Ui.Text(root, "Start/Label"));
        // Ann's buffs (0, 5) and (2, 10) read "Atk+5%" and "Hp+10%", and job 1 gives the
        // "ui_role_fs" sprite.
        Assert.Equal("Ann|Lv.30|ui_role_fs|Atk+5%|Hp+10%", string.Join("|", Ui.Text(root, "Items/0/Name"), Ui.Text(root, "Items/0/Lv"),
            Ui.Get<UISprite>(root, "Items/0/Job").spriteName, Ui.Text(root, "Items/0/B0"), Ui.Text(root, "Items/0/B1")));
        // Ann has two buffs, so her third buff label B2 stays hidden.
        Assert.False(Ui.On(root, "Items/0/B2"));
        // There are two candidates, so the last three slots stay hidden.
        Assert.Equal(new[] { true, true, false, false, false }, panel.m_items.Select(i => i.gameObject.activeSelf));
        // With nothing selected, the panel returns Guid.Empty.
        Assert.Equal(Guid.Empty, panel.GetSelItemGuid());
        // Selection is exclusive: tapping Bob moves the highlight off Ann.
        Ui.Click(root, "Items/0/Hit");
        Ui.Click(root, "Items/1/Hit");
        Assert.False(Ui.On(root, "Items/0/High"));
        Assert.True(Ui.On(root, "Items/1/High"));
        Assert.Equal(bob, panel.GetSelItemGuid());
        // Tapping the selected item again clears the selection.
        Ui.Click(root, "Items/1/Hit");
        Assert.Equal(Guid.Empty, panel.GetSelItemGuid());
        Ui.Click(root, "Items/0/Hit");
        Assert.Equal(ann, panel.GetSelItemGuid());
        Ui.Click(root, "Start");
        panel.Close((UIMaster.CloseCallback)(b => { log.Add("closed"); return true; }));
        Ui.Frames(2);
        Assert.Equal(new[] { "start", "closed" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Sharing_SharesAndReportsTheResult()
    {
        GameObject root = Scene("Share");
        // Two share buttons are bound from comma-separated paths.
        UISharedComponent panel = Ui.Add<UISharedComponent>(root, "m_btns=Friends,Moments");
        var log = new List<string>();
        panel.m_sharedresult = r => log.Add("result '" + r + "'");
        // Show activates the panel and keeps the share callback for its buttons.
        panel.Show((EventDelegate.Callback)(() => log.Add("share")));
        Assert.True(root.activeSelf);
        // Tapping a share button runs the share callback.
        Ui.Click(root, "Friends");
        root.SendMessage("CallSharedResult", "OK"); // the share SDK's answer
        // The result "OK" is passed on as an empty string, while other text is passed on
        // unchanged, as the log shows.
        root.SendMessage("CallSharedResult", "cancelled");
        panel.Close((UIMaster.CloseCallback)(b => { log.Add("closed"); return true; }));
        Ui.Frames(2);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "share", "result ''", "result 'cancelled'", "closed" }, log);
        Assert.Empty(Host.Errors);
    }

    /// The mission list's pooled row: MissionItem, MainMissItem and Item over the same labels and slots.
    static MissionGrid MissionList(GameObject root, string path)
    {
        string r = path + "/Grid/BG/";
        // Builds the grid, its BG row template with a Goto sprite, and a View panel that the
        // scroll animation needs.
        Ui.Build(root, path + "/Grid:UIGrid", path + "/Grid/BG:UIEventListener", r + "Goto:UISprite+UIEventListener", "View:UIPanel");
        GameObject row = Ui.Path(root, path + "/Grid/BG");
        // Reward slot bindings shared by all three row types, three slots each.
        string[] slots = { "m_itemquality=" + Slots("Q", 3), "m_itemicon=" + Slots("Q/Icon", 3), "m_itemflag=" + Slots("Q/Flag", 3),
            "m_itemnum=" + Slots("Q/Num", 3) };
        string[] rewards = { "goldicon=" + Slots("Gold", 3), "itemicon=" + Slots("Exp", 3), "t_reward=" + Slots("Text", 3) };
        // MissionItem binds the same Text, Exp and Gold slots under its own field names.
        Ui.Add<MissionItem>(row, slots.Concat(new[] { "text_mission=Title", "text_demand=Demand", "text_schedule=Schedule",
            "m_rewardname=" + Slots("Text", 3), "m_itemIcon=" + Slots("Exp", 3), "m_goldIcon=" + Slots("Gold", 3),
            "text_goto=Goto/Label", "btn_goto=Goto", "btn_receive=Receive", "btn_received=Received" }).ToArray());
        // MainMissItem binds the shared slots and rewards, with its own title, demand and move-to
        // fields.
        Ui.Add<MainMissItem>(row, slots.Concat(rewards).Concat(new[] { "text_missname=Title", "text_missdemand=Demand",
            "text_moveto=Goto/Label", "btn_moveto=Goto", "btn_receive=Receive" }).ToArray());
        // Item binds the shared slots and rewards, with its own title, demand, schedule and
        // receive fields.
        Ui.Add<Item>(row, slots.Concat(rewards).Concat(new[] { "Text_Title=Title", "Text_Achievedemand=Demand", "Text_Schedule=Schedule",
            "btn_receive=Receive" }).ToArray());
        // The grid animation needs the View object as its scroll target.
        Ui.Add<Uigroid_animation>(Ui.Path(root, path + "/Grid"), g => g.m_gundong = Ui.Path(root, "View"));
        // The grid component is returned so tests can set its delegates.
        return Ui.Add<MissionGrid>(Ui.Path(root, path));
    }

    [Fact]
    public void Missions_ListsDailyMainAndItemMissionsAndClaims()
    {
        GameObject root = Scene("Missions");
        root.SetActive(false);
        UIMissionComponent ui = Ui.Add<UIMissionComponent>(root, "m_Close=Close", "btn_Daily=Daily", "btn_Primary=Primary",
            "btn_Achieve=Achieve", "btn_Sociaty=Guild", "btn_Refresh=Refresh");
        MissionGrid grid = ui.m_grid = MissionList(root, "List");
        root.SetActive(true);
        var log = new List<string>();
        var tabs = new Hashtable();
        // Callbacks are keyed by name; the Guild button maps to the "Sociaty" key, as the log
        // shows.
        foreach (string k in new[] { "Close", "Daily", "Primary", "Achieve", "Sociaty", "Refresh" }) tabs[k] = (EventDelegate.Callback)(() => log.Add(k));
        ui.Init(tabs);
        grid.m_delegateGo = id => log.Add("goto " + id); grid.m_delegateRe = id => log.Add("claim " + id);
        grid.m_delegateReDlg = d => log.Add("dialog " + d.m_guid);
        // m_delegateRole supplies a level of 40, which is used to scale rewards.
        grid.m_delegateRole = () => 40; grid.m_delegateMove = id => log.Add("move " + id); grid.m_dele = id => log.Add("item " + id);
        var gold = new List<MissionItem.CMissRewardStruct> { new MissionItem.CMissRewardStruct(1, 0, 100, 1, "") };
        var exp = new List<MissionItem.CMissRewardStruct> { new MissionItem.CMissRewardStruct(6, 0, 25, 1, "") };
        // Mission 7 is already received, so it is not listed, leaving two rows named "1" and "2".
        ui.setGridList(new List<MissionItem.CElementStruct> { new MissionItem.CElementStruct(5, "Win 3", "Arena", "3/3", MissionItem.EState.EReceive, gold, 0),
            new MissionItem.CElementStruct(6, "Win 5", "Arena", "1/5", MissionItem.EState.EGoto, exp, 1),
            new MissionItem.CElementStruct(7, "Login", "", "1/1", MissionItem.EState.EReceived, null, 0) });
        Transform g = grid.transform.Find("Grid");
        Transform[] rows = g.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
        Assert.Equal(new[] { "1", "2" }, rows.Select(t => t.name));
        // A gold reward of 100 shows as "x100" with the gold sprite.
        Assert.Equal("Win 3|3/3|x100|ui_golds", string.Join("|", Ui.Text(rows[0].gameObject, "Title"), Ui.Text(rows[0].gameObject, "Schedule"),
            Ui.Text(rows[0].gameObject, "R0/Text"), Spr(rows[0], "R0/Gold")));
        // The type-6 reward of 25 is scaled by the role level: 25 × 40 = 1000.
        Assert.Equal("x1000", Ui.Text(rows[1].gameObject, "R0/Text"));
        Assert.True(Ui.On(rows[0].gameObject, "Receive"));
        Assert.True(Ui.On(rows[1].gameObject, "Goto"));
        // Tapping a claimable row claims it, opens the dialog and hides the row.
        Ui.Click(rows[0].gameObject);
        Assert.False(rows[0].gameObject.activeSelf);
        Ui.Click(rows[1].gameObject, "Goto");

        // Next refresh: the claimed row is reused for an unfinished mission; tapping it must not claim it.
        ui.setGridList(new List<MissionItem.CElementStruct> { new MissionItem.CElementStruct(8, "Win 9", "Arena", "0/9", MissionItem.EState.EGoto, gold, 1) });
        Assert.True(rows[0].gameObject.activeSelf);
        // The reused row is now in the goto state, so tapping the row logs nothing and only its
        // Goto button reports mission 8.
        Ui.Click(rows[0].gameObject);
        Ui.Click(rows[0].gameObject, "Goto");

        // Main story: a gem reward, then gold in the same slot.
        ui.SetGridL(new List<MainMissItem.CElementStruct> { new MainMissItem.CElementStruct(11, "Chapter 1", "Beat the boss", MainMissItem.EState.EMoveTo, new Hashtable { { "DIAMOND", 5 } }, null) });
        // A DIAMOND reward uses the gem sprite.
        Assert.Equal("ui_gem", Spr(rows[0], "R0/Gold"));
        ui.SetGridL(new List<MainMissItem.CElementStruct> { new MainMissItem.CElementStruct(12, "Chapter 2", "Beat the boss", MainMissItem.EState.EMoveTo, new Hashtable { { "GOLD", 300 } }, null) });
        // With gold next, the slot shows the bare amount 300 without "x" and switches back to the
        // gold sprite.
        Assert.Equal("300|ui_golds|Chapter 2", Ui.Text(rows[0].gameObject, "R0/Text") + "|" + Spr(rows[0], "R0/Gold")
            + "|" + Ui.Text(rows[0].gameObject, "Title"));
        // Goto on a main mission logs "move 12".
        Ui.Click(rows[0].gameObject, "Goto");
        // A finished quest is not listed, on a reused row as on a new one.
        ui.SetGridL(new List<MainMissItem.CElementStruct> { new MainMissItem.CElementStruct(13, "Chapter 3", "Beat the boss", MainMissItem.EState.EFinished, null, null) });
        Assert.False(rows[0].gameObject.activeSelf);

        // The GEM reward of 50 shows the gem sprite on row 0.
        ui.setGridListt(new List<Item.CElementStruct> { new Item.CElementStruct(21, "Collect", "10 gems", "10/10", new Hashtable { { "GEM", 50 } }, Item.EReceive.EReceived, true, null),
            new Item.CElementStruct(22, "Collect", "20 gems", "12/20", null, Item.EReceive.ENoReceive, false, null) });
        Assert.Equal("50|ui_gem", Ui.Text(rows[0].gameObject, "R0/Text") + "|" + Spr(rows[0], "R0/Gold"));
        // Unfinished item mission 22 has no receive button, and tapping its row logs nothing.
        Assert.False(Ui.On(rows[1].gameObject, "Receive"));
        Ui.Click(rows[1].gameObject);
        Ui.Click(rows[0].gameObject);
        foreach (string b in new[] { "Daily", "Primary", "Achieve", "Guild", "Refresh", "Close" }) Ui.Click(root, b);
        // Two frames let the tab and close callbacks finish before the log is checked.
        Ui.Frames(2);
        Assert.Equal(new[] { "claim 5", "dialog 5", "goto 6", "goto 8", "move 12", "item 21", "Daily", "Primary", "Achieve", "Sociaty", "Refresh", "Close" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Achievements_ListsMissionsTicksAndClaims()
    {
        string r = "Fort/Grid/BG/";
        // The BG template has two reward slots, each with its quality frame.
        GameObject root = Scene("Achievements", "Fort/Grid:UIGrid", r + "Go:UISprite+UIEventListener", r + "R0/Q:UISprite", r + "R1/Q:UISprite");
        Ui.Add<FortressItem>(Ui.Path(root, "Fort/Grid/BG"), "m_MissionName=Name", "m_Demand=Demand", "m_Time=Time", "btn_text=Go/Label", "btn_Goto=Go",
            "m_rewardName=" + Slots("Text", 2), "m_rewardIcon=" + Slots("Icon", 2), "m_itemquality=" + Slots("Q", 2), "m_itemicon=" + Slots("Q/Icon", 2),
            "m_itemflag=" + Slots("Q/Flag", 2), "m_itemnum=" + Slots("Q/Num", 2));
        FortressGrid grid = Ui.Add<FortressGrid>(Ui.Path(root, "Fort"));
        var log = new List<string>();
        grid.m_accept = id => log.Add("accept " + id); grid.m_receive = id => log.Add("receive " + id); grid.m_finish = id => log.Add("finish " + id);
        // Reward factory: only the type and the amount text vary, and the other fields are fixed.
        var F = (Func<uint, string, FortressItem.CRewardStruct>)((type, n) => new FortressItem.CRewardStruct(type, 1, n, 4, "9001"));
        var Q = FortressItem.EQuality.EGreen;
        // A bare UIMissionComponent is enough to pass fortress data on to m_forgrid.
        UIMissionComponent ui = new GameObject("UI").AddComponent<UIMissionComponent>();
        ui.m_forgrid = grid;
        ui.SetForGridList(new List<FortressItem.CElementStruct> {
            new FortressItem.CElementStruct(1, "Escort", "Guard the cart", 0, new List<FortressItem.CRewardStruct> { F(1, "100"), F(5, "20") }, FortressItem.EState.EAccept, Q),
            new FortressItem.CElementStruct(2, "Scout", "Find the camp", 3, new List<FortressItem.CRewardStruct> { F(4, "Pathfinder") }, FortressItem.EState.ECanReceive, FortressItem.EQuality.EOrange) });
        // Rows are clones placed after the template, which is child 0.
        Transform a = grid.transform.Find("Grid").GetChild(1), b = grid.transform.Find("Grid").GetChild(2);
        // Green quality adds a colour tag and the green key to the name, and the accept state
        // shows the accept key. Type 1 shows gold "x100" and type 5 shows gem "x20".
        Assert.Equal("[00ff00]Escort<FORTRESS_MISSION_GREEN>|<MISSION_ACCEPT>|x100|ui_golds|x20|ui_gem", string.Join("|", Ui.Text(a.gameObject, "Name"),
            Ui.Text(a.gameObject, "Go/Label"), Ui.Text(a.gameObject, "R0/Text"), Spr(a, "R0/Icon"),
            Ui.Text(a.gameObject, "R1/Text"), Spr(a, "R1/Icon")));
        // A type-4 reward shows its text unchanged, and the receivable state uses the
        // "uibtn2_normal" button sprite.
        Assert.Equal("Pathfinder|uibtn2_normal", Ui.Text(b.gameObject, "R0/Text") + "|" + Spr(b, "Go"));
        // After 1 s, the 3 s timer shows a value under ten seconds in the "00:00:0" form.
        Host.RunSeconds(1f);
        Assert.StartsWith("00:00:0", Ui.Text(b.gameObject, "Time"));
        // Go reports according to the row's state: accept, receive or finish.
        Ui.Click(a.gameObject, "Go");
        Ui.Click(b.gameObject, "Go");

        // Refreshed: the first pooled row now holds one equipment reward; its old currency slots clear.
        grid.AddGridItem(new List<FortressItem.CElementStruct> { new FortressItem.CElementStruct(3, "Hunt", "Slay 5 wolves", 0,
            new List<FortressItem.CRewardStruct> { F(2, "1") }, FortressItem.EState.EFinish, FortressItem.EQuality.EWhite) });
        // A type-2 reward moves into the quality-frame slot, showing "x1" and a quality frame, and
        // the finish state shows the finish key.
        Assert.Equal("x1|uibox_itemquality04|<MISSION_FINISH>", Ui.Text(a.gameObject, "R0/Q/Num") + "|" + Spr(a, "R0/Q")
            + "|" + Ui.Text(a.gameObject, "Go/Label"));
        Assert.False(Ui.On(a.gameObject, "R0/Icon"));
        Assert.False(Ui.On(a.gameObject, "R1/Icon"));
        Assert.Equal("", Ui.Text(a.gameObject, "R1/Text"));
        // A refresh with one entry hides the second row.
        Assert.False(b.gameObject.activeSelf);
        Ui.Click(a.gameObject, "Go");
        // The row that showed a coloured title shows plain gold next.
        grid.AddGridItem(new List<FortressItem.CElementStruct> { new FortressItem.CElementStruct(4, "Hunt", "", 0, null, FortressItem.EState.EAccept, Q),
            new FortressItem.CElementStruct(5, "Scout", "", 0, new List<FortressItem.CRewardStruct> { F(1, "50") }, FortressItem.EState.EAccept, Q) });
        // The row that showed a coloured title now shows its gold text in white.
        Assert.Equal(Color.white, Ui.Get<UILabel>(b.gameObject, "R0/Text").color);

        GameObject dlg = Scene("Dialogs");
        // The Sure callback names the dialog through the parent of UIButton.current.
        var sure = new Hashtable { { "Sure", (EventDelegate.Callback)(() => log.Add("sure " + UIButton.current.transform.parent.name)) } };
        Ui.Add<FortressReceiveComponent>(Ui.Path(dlg, "Fortress"), "m_Sure=Sure").Init(sure);
        Ui.Add<AchieveReceiveComponent>(Ui.Path(dlg, "Achieve"), "m_Sure=Sure").Init(sure);
        Ui.Add<MissionReceiveComponent>(Ui.Path(dlg, "Mission"), "m_Sure=Sure").Init(sure);
        // Clicks Sure in each dialog in child order, which fixes the order of the three "sure"
        // entries.
        foreach (Transform d in dlg.transform) Ui.Click(d.gameObject, "Sure");
        Assert.Equal(new[] { "accept 1", "receive 2", "finish 3", "sure Fortress", "sure Achieve", "sure Mission" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Leisure_ListsEntriesAndReportsTheTappedOne()
    {
        string r = "List/Grid/Leisure/";
        GameObject root = Scene("Leisure", "List/Grid:UIGrid", "List/Grid/Leisure:UIEventListener");
        // The row template binds its title, demand and level labels, background, lock, title, art,
        // bottom and red point.
        Ui.Add<LeisureItem>(Ui.Path(root, "List/Grid/Leisure"), "text_LeisureName=Title/Name", "text_LeisureDemand=Demand", "text_LeisureLevel=Level",
            "m_bg=Bg", "m_unlock=Lock", "m_title=Title", "m_leisure=Art", "m_bottom=Bottom", "m_redpoint=Red");
        // The lock starts hidden, so only locked entries turn it on.
        Ui.Path(root, r + "Lock").SetActive(false);
        UILeisureComponent ui = Ui.Add<UILeisureComponent>(root, "btn_Close=Close", "m_grid=List");
        var log = new List<string>();
        ui.Init(new Hashtable { { "Close", (EventDelegate.Callback)(() => log.Add("close")) } });
        ui.m_grid.m_delegate = id => log.Add("open " + id);
        var entries = new List<LeisureItem.CElementStruct> { new LeisureItem.CElementStruct(3, "Fishing", "Catch fish", "Lv.10", true, true),
            new LeisureItem.CElementStruct(4, "null", "Opens at Lv.30", "Lv.30", true, false) }; // "null": still locked
        ui.setGridList(entries);
        // Setting the same list twice still gives two rows, not four.
        ui.setGridList(entries);
        Ui.Frames(1);
        Transform grid = root.transform.Find("List/Grid");
        // Rows are named by entry id.
        Assert.Equal(new[] { "3", "4" }, grid.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Transform fish = grid.Find("3"), locked = grid.Find("4");
        Assert.Equal("Fishing|Catch fish|Lv.10", string.Join("|", new[] { "Title/Name", "Demand", "Level" }.Select(p => Ui.Text(fish.gameObject, p))));
        // The red point shows because the last flag of the entry is true.
        Assert.True(Ui.On(fish.gameObject, "Red"));
        Assert.False(Ui.On(fish.gameObject, "Lock"));
        // setGridList stores the row's background UITexture in the entry's m_Texture.
        Assert.Equal(fish.Find("Bg").GetComponent<UITexture>(), entries[0].m_Texture);
        // The locked entry shows its lock and hides its title and level.
        Assert.True(Ui.On(locked.gameObject, "Lock"));
        Assert.False(Ui.On(locked.gameObject, "Title"));
        Assert.False(Ui.On(locked.gameObject, "Level"));
        Ui.Click(fish.gameObject);
        // A locked entry still reports its tap, as "open 4".
        Ui.Click(locked.gameObject);
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "open 3", "open 4", "close" }, log);
        Assert.Empty(Host.Errors);
    }
}
