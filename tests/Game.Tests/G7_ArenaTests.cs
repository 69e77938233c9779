// Jobs J80–J90: arena, ranks and records, billboard, reset, minerals, hero occupation, message box and tips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static CustomData_ZX;

public class G7_ArenaTests
{
    /// The logic's string and atlas look-ups; returns the list the callbacks write to.
    static List<string> Logic()
    {
        LogicHelper.GetUIString = k => "#" + k;
        UILogicHelper.m_delegateGetAtlasByName = n => new GameObject(n).AddComponent<UIAtlas>();
        return new List<string>();
    }

    /// Adds T as a prefab instance gets it: fields filled ("field=path,path", the field's component added
    /// where missing) before Awake and OnEnable run.
    static T Add<T>(GameObject root, params string[] specs) where T : Component
    {
        root.SetActive(false);
        T c = root.AddComponent<T>();
        foreach (string spec in specs)
        {
            string[] kv = spec.Split('=');
            FieldInfo f = typeof(T).GetField(kv[0]);
            Type t = f.FieldType, el = t.IsArray ? t.GetElementType() : t;
            object[] v = kv[1].Split(',').Select(p =>
            {
                GameObject go = Ui.Path(root, p);
                return el == typeof(GameObject) ? go : el == typeof(Transform) ? go.transform : (object)(go.GetComponent(el) ?? go.AddComponent(el));
            }).ToArray();
            if (t.IsArray) { Array a = Array.CreateInstance(el, v.Length); Array.Copy(v, a, v.Length); f.SetValue(c, a); }
            else f.SetValue(c, v[0]);
        }
        root.SetActive(true);
        return c;
    }

    /// "L0,L1,…": n paths for an array field.
    static string Seq(string prefix, int n) { return string.Join(",", Enumerable.Range(0, n).Select(i => prefix + i)); }

    /// An icon as the prefabs hold it: a quality sprite with an "icon" child.
    static string[] Icon(string path, string more = "") { return new[] { path + "/icon:UISprite", path + ":UISprite+UIIconComponent" + more }; }

    static EventDelegate.Callback Say(List<string> got, string what) { return () => got.Add(what); }

    static IconData Hero(uint id, uint lv) { return new IconData(0, id, 2, EIconType.MONSTER, lv); }

    static bool On(GameObject root, string path) { return root.transform.Find(path).gameObject.activeSelf; }

    static string[] Texts(GameObject root, string prefix, params string[] paths) { return paths.Select(p => Ui.Text(root, prefix + p)).ToArray(); }

    [Fact]
    public void J80_Arena_ShowsTeamsRewardsCountdownAndReportsClicks()
    {
        List<string> got = Logic();
        var specs = new List<string> { "Close:UIButton" };
        for (int i = 0; i < 3; i++)
            specs.AddRange(new[] { "Ch/" + i + "/BtnChallenge:UIButton", "Ch/" + i + "/Info:UIWidget", "Ch/" + i + "/Info/FightPowerValue:UILabel",
                "Ch/" + i + "/Info/Level/LevelNum:UILabel", "Ch/" + i + "/Info/Name:UILabel", "Ch/" + i + "/Info/RankValue:UILabel",
                "Ch/" + i + "/Info/RankValue1:UILabel" }.Concat(Icon("Ch/" + i + "/Head/HeadImg")).Append("Ch/" + i + "/Head:UIButton"));
        foreach (string icon in "Our0 Our1 Our2 Our3 Enemy0 Enemy1 Enemy2 Enemy3 Player".Split(' ')) specs.AddRange(Icon(icon));
        GameObject root = Ui.Make("Arena", specs.ToArray());
        UIArenaComponent ui = Add<UIArenaComponent>(root, "widChalleng=Ch", "labs=" + Seq("L", 27), "btns=" + Seq("B", 6), "m_our=" + Seq("Our", 4),
            "iconList=" + Seq("Enemy", 4), "sptPlayerHead=Player", "m_tishi_weishagnbang=NoRank", "labWeekInfo=Week", "btnClose=Close", "labTitle=Title");
        var keys = "Change BattleRecords Exchange RankList ChangeOhter Close Mask Challenge HeadImg".Split(' ');
        Hashtable calls = new Hashtable();
        foreach (string k in keys) calls[k] = Say(got, k);
        List<string> strs = Enumerable.Range(0, 24).Select(i => "s" + i).ToList();
        strs[21] = "Next tier at %d";
        ui.Init(calls, strs, new DateTime(2026, 5, 1, 10, 42, 15));
        var team = new List<IconData> { Hero(7, 30), Hero(8, 28) };
        ui.SetOur(new UIArenaComponent.ItemData("Me", 5000, team));
        var enemies = new List<UIArenaComponent.ItemData> { new UIArenaComponent.ItemData("Ann", 4800, team, 12), new UIArenaComponent.ItemData("Bob", 4100, team) };
        var brackets = new[] { 0u, 500u, 1000u }.Select((b, i) => new UIArenaComponent.RewardItem { m_beginScore = b, m_endScore = b + 499,
            m_diamondNum = 10u + (uint)i, m_velvetNum = 20u + (uint)i, m_arenaNum = 30u + (uint)i }).ToList();
        ui.SetEnemy(15, 700, enemies, brackets, 1);
        ui.ShowEnemyInfo(enemies[0]);
        ui.Show();
        Host.RunSeconds(1.5f);

        Assert.Equal(new[] { "s0", "s18", "s17", "s23" }, new[] { Ui.Text(root, "L0"), ui.labTitle.text, ui.labWeekInfo.text, Ui.Text(root, "Ch/1/Info/RankValue1") });
        Assert.Equal(new[] { "Ann", "Lv.30", "4800", "12" }, Texts(root, "Ch/0/Info/", "Name", "Level/LevelNum", "FightPowerValue", "RankValue"));
        Assert.True(On(root, "Ch/1") && !On(root, "Ch/2") && On(root, "Our1") && !On(root, "Our2"));
        Assert.Equal("icon_7", Ui.Get<UISprite>(root, "Ch/0/Head/HeadImg/icon").spriteName);
        // 700 points lie in the 500–999 bracket; the next bracket starts at 1000; rank 15 shows as A1A5
        Assert.Equal(new[] { "700", "s20", "11", "21", "31", "12", "Next tier at [3E89C7]1000[-]", "A1A5" },
            new[] { 20, 21, 22, 13, 23, 25, 24, 8 }.Select(i => ui.labs[i].text));
        Assert.False(ui.m_tishi_weishagnbang.gameObject.activeSelf);
        Assert.Equal(new[] { "Ann", "Lv.30", "12" }, new[] { 15, 16, 17 }.Select(i => ui.labs[i].text));
        Assert.Equal("17:44", ui.labs[10].text);

        Ui.Click(root, "B0");
        Ui.Click(root, "Ch/1/BtnChallenge");
        Ui.Click(root, "Ch/0/Head");
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "Change", "Challenge", "HeadImg", "Close" }, got);
        Assert.Empty(Host.Errors);
    }

    /// The ranking list's row: four formation slots and a leader slot, rank, level, name and power.
    static IEnumerable<string> RankRow(string row)
    {
        return Enumerable.Range(0, 5).SelectMany(k => Icon(row + "0/Formation/" + k)).Concat(
            new[] { "RankNum", "BG/RankLabel", "BG/Level/lvTextValue", "BG/Name", "BG/Rank" }.Select(p => row + "0/" + p + ":UILabel"));
    }

    [Fact]
    public void J81_ArenaRank_ShowsRewardStagesAndRefillsRowsAsTheListScrolls()
    {
        List<string> got = Logic();
        var specs = new List<string> { "Frame/Scroll View:UIPanel+UIScrollView", "Frame/Scroll View/Grid:UIGrid+LoopScrollView_ZX", "Close:UIButton",
            "L4/LabStoneNum:UILabel", "L8/LabStoneNum:UILabel", "Item0/Sprite:UISprite", "Item0/tag:UISprite", "Item1/Sprite:UISprite", "Item1/tag:UISprite" };
        specs.AddRange(Icon("Item0").Concat(Icon("Item1")));
        for (int r = 0; r < 4; r++) specs.AddRange(RankRow("Frame/Scroll View/Grid/0" + r + "/"));
        GameObject root = Ui.Make("ArenaRank", specs.ToArray());
        GameObject grid = Ui.Path(root, "Frame/Scroll View/Grid");
        grid.GetComponent<UIGrid>().cellHeight = 100;
        UIArenaRankComponent ui = Add<UIArenaRankComponent>(root, "labs=" + Seq("L", 13), "iconItems=Item0,Item1", "btnClose=Close",
            "labTitle=Title", "m_scroll=Frame/Scroll View/Grid");

        ui.Init(new Hashtable { { "Close", Say(got, "close") } }, new List<string> { "Rank", "Points", "Stone", "Next at %d", "Team", "Ranking", "Time" });
        var team = new List<IconData> { Hero(7, 30), Hero(8, 28) };
        var players = Enumerable.Range(0, 6).Select(i => new UIArenaRankComponent.ItemData("P" + i, 1000u - (uint)i, team, (uint)i + 1)).ToList();
        var tier = new UIArenaRankComponent.RewardInfo { m_beginRank = 1, m_endRank = 10, m_maxStage = 3 };
        for (int j = 0; j < 3; j++)
            tier.m_RewardItems[j] = new UIArenaRankComponent.RewardItem { m_needScore = 500u * (uint)j, m_diamondNum = 10u * (uint)j + 10,
                m_velvetNum = 5, m_arenaNum = 7, m_stoneNum = (uint)j };
        ui.SetRankList(players, 5, 700, new List<UIArenaRankComponent.RewardInfo> { tier }, 9, 3, (byte)EIconType.ITEM, "tagA", "bgA");
        ui.Show();
        Ui.Frames(1);

        Assert.Equal(new[] { "Ranking", "Time", "5", "700", "20", "x1", "Next at [FDA63B]1000[-]", "30", "x2" }, new[] { ui.labTitle.text,
            Ui.Text(grid, "0/0/BG/RankLabel"), ui.labs[1].text, ui.labs[3].text, ui.labs[5].text, Ui.Text(root, "L4/LabStoneNum"),
            ui.labs[8].text, ui.labs[9].text, Ui.Text(root, "L8/LabStoneNum") });
        Assert.Equal(new[] { "bgA", "9", "tagA" }, new[] { "Sprite", "icon", "tag" }.Select(p => Ui.Get<UISprite>(root, "Item0/" + p).spriteName));
        Assert.Equal(new[] { "A1", "P0", "1000", "Lv.30" }, Texts(grid, "0/0/", "RankNum", "BG/Name", "BG/Rank", "BG/Level/lvTextValue"));
        Assert.Equal(new[] { "4", "P3" }, Texts(grid, "3/0/", "RankNum", "BG/Name"));
        Assert.True(On(grid, "0/0/Formation/1") && !On(grid, "0/0/Formation/2"));

        // the player drags the list up two rows: the two top rows come round as lines 4 and 5
        Ui.Get<UIScrollView>(root, "Frame/Scroll View").MoveRelative(new Vector3(0, 200, 0));
        Ui.Frames(1);
        Assert.Equal(new[] { "5", "P4" }, Texts(grid, "4/0/", "RankNum", "BG/Name"));
        Assert.Equal(new[] { "6", "P5" }, Texts(grid, "5/0/", "RankNum", "BG/Name"));

        Ui.Click(root, "Close");
        Assert.Equal(new[] { "close" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J81_BattleRecord_ListsFightsAndRowClickPlaysTheReplay()
    {
        List<string> got = Logic();
        var specs = new List<string> { "Scroll:UIPanel+UIScrollView", "Scroll/Grid:UIGrid+LoopScrollView_ZX", "Close:UIEventListener" };
        for (int r = 0; r < 4; r++)
            specs.AddRange(Icon("Scroll/Grid/" + r + "/0/Head").Concat(new[] { "RankNum:UILabel", "SptFlag:UISprite", "BG/Name:UILabel", "BG/RankLabel:UILabel" }
                .Select(p => "Scroll/Grid/" + r + "/0/" + p)));
        GameObject root = Ui.Make("Records", specs.ToArray());
        GameObject grid = Ui.Path(root, "Scroll/Grid");
        UIBattleRecordComponent ui = Add<UIBattleRecordComponent>(root, "btnClose=Close", "m_scroll=Scroll/Grid", "labTitle=Title");

        ui.Show(new List<string> { "Records" }, (UIEventListener.VoidDelegate)(go => got.Add("close")));
        var fights = new[] { "Ann", "Bob", "Cid" }.Select((n, i) => new UIBattleRecordComponent.ItemData { m_Name = n, m_icon = Hero(7u + (uint)i, 30),
            m_point = i == 1 ? "-12" : "B+15", m_time = i + "h ago" }).ToList();
        ui.BindUI(fights, go => got.Add("replay " + go.name));
        Ui.Frames(1);

        Assert.Equal("Records", ui.labTitle.text);
        Assert.Equal(new[] { "Ann", "B+15", "0h ago" }, Texts(grid, "0/0/", "BG/Name", "RankNum", "BG/RankLabel"));
        Assert.Equal(new[] { "ui_winflag", "ui_failflag", "icon_8" }, new[] { "0/0/SptFlag", "1/0/SptFlag", "1/0/Head/icon" }
            .Select(p => Ui.Get<UISprite>(grid, p).spriteName));
        Assert.Equal("Cid", Ui.Text(grid, "2/0/BG/Name"));
        Assert.False(On(grid, "3"));

        Ui.Click(grid, "1");
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "replay 1", "close" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J82_Billboard_TabAsksForARankingAndShowsRowsRewardsAndBands()
    {
        List<string> got = Logic();
        var specs = new List<string> { "Scroll:UIPanel+UIScrollView", "Scroll/Grid:UIGrid+LoopScrollView_ZX", "Close:UIButton", "Tabs/1/On", "Tabs/1/Off",
            "Tabs/1:UIEventListener+BoxCollider", "Tabs/2/On", "Tabs/2/Off", "Tabs/2:UIEventListener+BoxCollider", "L19/0/0/Num:UILabel", "L19/0/1/Num:UILabel",
            "L19/1/0/Num:UILabel", "L19/0:UILabel", "L19/1:UILabel", "L19/0/0:UISprite", "L19/0/1:UISprite", "L19/1/0:UISprite" };
        for (int r = 0; r < 4; r++)
            specs.AddRange(new[] { "amount:UILabel", "icon:UISprite", ":UISprite+UIIconComponent+UIEventListener", "NormalRank/Name:UILabel",
                "NormalRank/Desc:UILabel", "NormalRank/Value:UILabel", "NormalRank/num:UILabel", "NormalRank/zhandouli", "NormalRank/Achieve",
                "NormalRank/Level", "FactionRank/FactionName:UILabel", "RankNum:UILabel", "MingCi:UISprite" }.Select(p => "Scroll/Grid/" + r + "/0/" + p));
        GameObject root = Ui.Make("Billboard", specs.Select(p => p.Replace("/0/:", "/0:")).ToArray());
        new GameObject("Atlas_Items(Clone)").AddComponent<UIAtlas>();
        UIAtlas buttons = new GameObject("UIButton(Clone)").AddComponent<UIAtlas>();
        GameObject grid = Ui.Path(root, "Scroll/Grid");
        UIBillboardComponent ui = Add<UIBillboardComponent>(root, "labs=" + Seq("L", 31), "listener=Tabs/1,Tabs/2,B2,B3,B4",
            "sortFilter=F/1,F/2,F/3,F/11,F/12,F/13", "rewards=" + Seq("R", 5), "tags=Tag0,Tag1", "btnClose=Close", "m_scroll=Scroll/Grid", "labTitle=Title");
        ui.m_scroll.m_scrollView = Ui.Get<UIScrollView>(root, "Scroll");
        NGUITools.SetActive(Ui.Path(root, "Tabs/1/Off"), false);
        NGUITools.SetActive(Ui.Path(root, "Tabs/2/On"), false);
        List<string> strs = Enumerable.Range(0, 27).Select(i => "b" + i).ToList();
        strs[23] = "%s1 behind, top %s2";
        strs[20] = "Rank %s";
        UIEventListener.VoidDelegate Log(string what) { return go => got.Add(what + " " + go.name); }
        ui.Init(new Hashtable { { "Close", Say(got, "close") } }, strs, Log("filter"), null, Log("more"), Log("info"));
        var list = new List<UIBillboardComponent.SortData>();
        ui.m_send = type =>
        {
            got.Add("send " + type);
            var rewards = new[] { "button:ui_gem:100", "items:501:2" }.Select(r => r.Split(':')).Select(r => new UIBillboardComponent.RewardItem
                { m_atlasName = r[0], m_spriteName = r[1], m_acoumt = uint.Parse(r[2]) }).ToList();
            ui.BindData(type, list, type == 1 ? 150u : 3u, true, new List<byte> { 1, 2 }, rewards, 4200);
        };
        ui.Show();
        for (int i = 0; i < 5; i++) list.Add(new UIBillboardComponent.SortData(Guid.NewGuid(), "N" + i, 7, 2, 30, 9000u - 1000u * (uint)i, true, i < 3 ? 1u : 2u));

        Ui.Click(root, "Tabs/2");
        Assert.True(On(root, "Tabs/2/On") && !On(root, "Tabs/1/On") && On(root, "Tag1") && !On(root, "Tag0"));
        Assert.False(Ui.Get<Collider>(root, "Tabs/2").enabled);
        Assert.Equal(new[] { "b0", "b3", "b4", "3", "b6:", "4200", "100", "2" }, new[] { ui.labTitle.text }.Concat(new[] { 3, 4, 13, 22, 23, 15, 16 }
            .Select(i => ui.labs[i].text)));
        Assert.True(On(root, "R4") && !On(root, "L27") && On(root, "L22"));
        Assert.Equal(new[] { "ui_gem", "501" }, new[] { ui.rewards[0].spriteName, ui.rewards[1].spriteName });
        Assert.Same(buttons, ui.rewards[0].atlas);
        Assert.Equal(new[] { "N0", "b6:9000" }, Texts(grid, "0/0/NormalRank/", "Name", "Desc"));
        Assert.Equal(new[] { "frist", "secend" }, new[] { "0", "1" }.Select(r => Ui.Get<UISprite>(grid, r + "/0/MingCi").spriteName));
        Assert.Equal(new[] { "4", "6000" }, Texts(grid, "3/0/", "RankNum", "NormalRank/num"));
        Assert.True(!On(grid, "3/0/MingCi") && !On(grid, "3/0/NormalRank/Desc"));

        // back to the first tab, whose answer is a shorter list and a rank past 100: the gap to the last entry shows
        list.RemoveRange(2, 3);
        Ui.Click(root, "Tabs/1");
        Assert.Equal(new[] { "150", "b3:", "4200", "3800 behind, top 2" }, new[] { 10, 25, 26, 27 }.Select(i => ui.labs[i].text));
        Assert.True(On(root, "L27") && !On(root, "R4") && !On(root, "L22"));
        Assert.True(On(grid, "1") && !On(grid, "2") && !On(grid, "3"));

        ui._rewardRuleList = new List<UIBillboardComponent.RewardRule> { new UIBillboardComponent.RewardRule { m_rank = 1, m_diamond = 500, m_items = new uint[] { 501, 3 } },
            new UIBillboardComponent.RewardRule { m_rank = 2, m_gold = 800, m_items = new uint[0] } };
        ui.ShowReward();
        Assert.Equal(new[] { "Rank 1", "500", "3", "Rank 2", "800" }, Texts(root, "L19/", "0", "0/0/Num", "0/1/Num", "1", "1/0/Num"));
        Assert.Equal(new[] { "ui_gem", "501", "ui_gold" }, new[] { "0/0", "0/1", "1/0" }.Select(p => Ui.Get<UISprite>(root, "L19/" + p).spriteName));

        Ui.Click(grid, "1/0");
        Ui.Click(root, "B4");
        Ui.Click(root, "F/12");
        Assert.Equal(new[] { "send 11", "send 1", "info 0", "more B4", "filter 12" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J83_Reset_ShowsHonourAndBossHpAndReportsOkAndCancel()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("Reset", "Ok:UISprite", "Cancel:UIEventListener", "Hp:UISlider");
        UIResetComponent ui = Add<UIResetComponent>(root, "m_btnOK=Ok", "m_btnCancel=Cancel", "currentHonor=Cur", "costHonor=Cost", "bossHP=Hp");
        ui.m_delegateBtnOK = () => got.Add("ok");
        ui.m_delegateBtnCancel = () => got.Add("cancel");

        ui.SetData(new UIResetComponent.data("1200", 300, 0.4f));
        Ui.Click(root, "Ok");
        Ui.Click(root, "Cancel");

        Assert.Equal(new[] { "1200", "300" }, new[] { ui.currentHonor.text, ui.costHonor.text });
        Assert.Equal(0.4f, ui.bossHP.value, 3);
        Assert.Equal(new[] { "ok", "cancel" }, got);
        Assert.Empty(Host.Errors);
    }

    static UIMessageBoxComponent MessageBox(out GameObject root)
    {
        root = Ui.Make("MessageBox", "B0:UIButton", "B1:UIButton", "B2:UIButton", "B3:UIButton");
        return Add<UIMessageBoxComponent>(root, "m_title=Title", "m_content=Content", "m_button=B0,B1,B2,B3", "m_buttonStr=B0/L,B1/L,B2/L");
    }

    [Fact]
    public void J87_MessageBox_AsksYesOrNoAndClosesItselfAfterTheGivenSeconds()
    {
        List<string> got = Logic();
        UIMessageBoxComponent box = MessageBox(out GameObject root);
        box.SetTitleAndContent("Leave?", "Your team stays.");
        box.SetMessageBoxType(UIMessageBoxComponent.EType.YESNO, "Yes", "No");
        box.Show(Say(got, "yes"), Say(got, "no"), Say(got, "more"));
        Ui.Click(root, "B1");
        Ui.Click(root, "B2");
        Ui.Click(root, "B3");
        box.Close((UIMaster.CloseCallback)(b => { got.Add("closed " + b); return true; }));
        Ui.Frames(2);

        Assert.Equal(new[] { "Leave?", "Your team stays.", "Yes", "Yes", "No" }, new[] { box.m_title, box.m_content }.Concat(box.m_buttonStr).Select(l => l.text));
        Assert.True(!On(root, "B0") && On(root, "B1") && On(root, "B2"));
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "yes", "no", "more", "closed False" }, got);

        // the timed form: an OK box that closes itself after 3 s and then reports through its stored callback
        got.Clear();
        box = MessageBox(out root);
        box.SetMessageBoxType(UIMessageBoxComponent.EType.OK, "OK");
        box.Show(Say(got, "ok"), Say(got, "no"), 3u, (UIMaster.CloseCallback)(b => { got.Add("auto " + b); return true; }), Say(got, "more"));
        Assert.True(On(root, "B0") && !On(root, "B1") && !On(root, "B2"));
        Ui.Click(root, "B0");
        Host.RunSeconds(2.5f);
        Assert.True(root.activeSelf);
        Host.RunSeconds(1f);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "ok", "auto False" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J88_CommonTip_ShowsTheItemOnTheChosenSideAndRunsTheShowCallback()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("Tip", "Bg0:UISprite", "Bg1:UISprite", "Price/Sprite:UISprite", "Desc:UILabel", "Level:UILabel", "Mask:UIButton");
        UICommonTipComponent ui = Add<UICommonTipComponent>(root, "m_Attr=A0,A1", "m_Bg=Bg0,Bg1", "m_InfoName=Name", "m_Price=Price", "m_Desc=Desc",
            "m_Level=Level", "m_Pos=Pos");
        // the prefab's mask button names the tip's callback runner
        Ui.Get<UIButton>(root, "Mask").onClick.Add(new EventDelegate(ui, "RunDelegateCallBack"));

        var data = new UICommonTipComponent.ItemTipData { m_Name = "Sword", m_Attr = new[] { "Atk +5", "Crit +1" }, m_Desc = "Sharp.", m_Color = 3,
            m_Price = "120", m_Lv = "Lv.5" };
        ui.SetItemData(data, UICommonTipComponent.ETipStateLR.LEFT, UICommonTipComponent.ETipStateDU.UP);
        ui.SetPos(new Vector3(40, -20, 0));
        ui.Show(Say(got, "tip tapped"));
        Ui.Frames(2);

        Assert.Equal(new[] { "Sword", "Atk +5", "Crit +1", "Sharp.", "120", "Lv.5" }, new[] { "Name", "A0", "A1", "Desc", "Price", "Level" }.Select(p => Ui.Text(root, p)));
        Assert.Equal(UILogicHelper.GetQualityColor(3), ui.m_InfoName.color);
        Assert.True(On(root, "Price/Sprite") && On(root, "Bg1") && !On(root, "Bg0"));
        Assert.Equal(new[] { UISprite.Flip.Horizontally, UISprite.Flip.Both }, ui.m_Bg.Select(b => b.flip));
        Assert.Equal(-10f, ui.m_Desc.topAnchor.absolute);
        Assert.Equal(new Vector3(40, -20, 0), ui.m_Pos.transform.localPosition);

        // an empty name keeps the old one; a price that is not a number hides the coin; no stats lift the description
        ui.SetItemData(new UICommonTipComponent.ItemTipData { m_Name = "", m_Desc = "Plain.", m_Price = "Not for sale" });
        Assert.Equal(new[] { "Sword", "Plain.", "Not for sale" }, new[] { "Name", "Desc", "Price" }.Select(p => Ui.Text(root, p)));
        Assert.False(On(root, "Price/Sprite"));
        Assert.Equal(30f, ui.m_Desc.topAnchor.absolute);

        Ui.Click(root, "Mask");
        Assert.Equal(new[] { "tip tapped" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J89_PopTips_AddsOneLinePerTipAndHandsLinkClicksToTheLogic()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("PopTips", "Grid:UIGrid", "Grid/Tmp/txt:UILabel+OpenMyURLFuncComponent", "Bg:UISprite");
        NGUITools.SetActive(Ui.Path(root, "Grid/Tmp"), false);
        UIPopTipsComponent ui = Add<UIPopTipsComponent>(root, "m_Grid=Grid", "m_Tmp=Grid/Tmp", "m_SptBg=Bg");
        ui.m_SptBg.height = 100;
        ui.m_analyzeFunc = go => got.Add(go.GetComponent<OpenMyURLFuncComponent>().url);

        ui.InitControls(1, "Welcome!");
        ui.InitControls(2, "See [url=shop]the shop[/url]");
        ui.Show();
        Ui.Frames(1);

        Assert.Equal(new[] { "Welcome!", "See [url=shop]the shop[/url]" }, new[] { "1/txt", "2/txt" }.Select(p => Ui.Text(root, "Grid/" + p)));
        Assert.True(On(root, "Grid/1") && On(root, "Grid/2") && !On(root, "Grid/Tmp"));
        Assert.Equal(260, ui.m_SptBg.height);
        Ui.Click(root, "Grid/2/txt");
        ui.Close((UIMaster.CloseCallback)(b => { got.Add("closed"); return true; }));
        Ui.Frames(1);
        Assert.Equal(new[] { "shop", "closed" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void J90_ShowInfo_ShowsAPlayersTeamAndReportsTheButtons()
    {
        List<string> got = Logic();
        var specs = new List<string> { "Friend:UIEventListener", "Mask:UIEventListener", "Message:UIEventListener" };
        foreach (string icon in "F0 F1 F2 F3 Me".Split(' ')) specs.AddRange(Icon(icon));
        GameObject root = Ui.Make("ShowInfo", specs.ToArray());
        UIShowInfoComponent ui = Add<UIShowInfoComponent>(root, "m_BattleFormation=" + Seq("F", 4), "m_PlayerFormation=Me", "spts=" + Seq("Empty", 4),
            "m_TotalBattleForce=Force", "m_UnionName=Union", "m_PlayerName=Name", "m_PlayerVip=Vip", "m_btnSendMessage=Message", "m_btnAddFriend=Friend", "m_mask=Mask");
        UIEventListener.VoidDelegate Log(string what) { return go => got.Add(what); }
        ui.Init(Log("friend"), Log("mask"), Log("message"));
        Guid id = Guid.NewGuid();
        ui.SetUIData(new UIShowInfoComponent.DetailData(new List<IconData> { Hero(7, 30), Hero(8, 28) }, 9100, "Wolves", id, "Ann", 5));
        ui.Show();

        Assert.Equal(new[] { "9100", "Wolves", "Ann", "vip5" }, new[] { "Force", "Union", "Name", "Vip" }.Select(p => Ui.Text(root, p)));
        Assert.Equal(id, ui.m_guid);
        Assert.True(On(root, "F1") && !On(root, "F2") && !On(root, "Empty1") && On(root, "Empty2"));
        Assert.Equal(new[] { "icon_7", "icon_8", "icon_7" }, new[] { "F0", "F1", "Me" }.Select(p => Ui.Get<UISprite>(root, p + "/icon").spriteName));

        // a player with no team: the text changes, the team slots are left as they were
        ui.SetUIData(new UIShowInfoComponent.DetailData(new List<IconData>(), 0, "", Guid.Empty, "Bob", 0));
        Assert.Equal(new[] { "Bob", "vip0" }, new[] { "Name", "Vip" }.Select(p => Ui.Text(root, p)));
        Assert.True(On(root, "F1") && !On(root, "F2"));

        Ui.Click(root, "Friend");
        Ui.Click(root, "Message");
        Ui.Click(root, "Mask");
        Assert.Equal(new[] { "friend", "message", "mask" }, got);
        Assert.Empty(Host.Errors);
    }
}
