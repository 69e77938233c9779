// Arena, ranks and records, billboard, reset, minerals, hero occupation, message box and tips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static CustomData_ZX;

/// <summary>
/// Each test builds a small object tree with Ui.Make or Ui.Build, binds a component's fields with
/// Ui.Add and then calls the component. It checks label texts, sprite names and which objects are
/// active, and ends with Host.Errors empty. The string and atlas hooks are static, so every test
/// calls Logic first to set them to the same values.
/// </summary>
public class ArenaTests
{
    /// The logic's string and atlas look-ups; returns the list the callbacks write to.
    static List<string> Logic()
    {
        // A looked-up text comes back as its key behind "#", so an assertion such as
        // "#HEROOCCMINERAL9" shows which key the component asked for.
        LogicHelper.GetUIString = k => "#" + k;
        // Any atlas name gets a new, non-null atlas, so sprite code that looks up an atlas always
        // gets one.
        UILogicHelper.m_delegateGetAtlasByName = n => new GameObject(n).AddComponent<UIAtlas>();
        // Callbacks built by Say and the local Log helpers append to this list, and each test
        // compares it in click order.
        return new List<string>();
    }

    /// "L0,L1,…": n paths for an array field.
    static string Seq(string prefix, int n) { return string.Join(",", Enumerable.Range(0, n).Select(i => prefix + i)); }

    /// An icon as the prefabs hold it: a quality sprite with an "icon" child.
    static string[] Icon(string path, string more = "") { return new[] { path + "/icon:UISprite", path + ":UISprite+UIIconComponent" + more }; }

    /// "name=name" specs: fields on children named as the fields.
    static string[] Same(string names) { return names.Split(' ').Select(n => n + "=" + n).ToArray(); }

    /// The sprite names of the active icons under a grid.
    static string[] Shown(GameObject root, string grid)
    {
        // Only active children count, so inactive templates and hidden pooled entries are left
        // out. The order is the grid's child order, and each child must have an "icon" sprite.
        return root.transform.Find(grid).Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => Ui.Get<UISprite>(t.gameObject, "icon").spriteName).ToArray();
    }

    /// <summary>
    /// The one label per callback lets a test see both which handler ran and in what order.
    /// </summary>
    static EventDelegate.Callback Say(List<string> got, string what) { return () => got.Add(what); }

    /// <summary>
    /// The tests expect such an icon to show sprite "icon_" + id and level "Lv." + lv. For example,
    /// Hero(7, 30) gives "icon_7" and "Lv.30".
    /// </summary>
    static IconData Hero(uint id, uint lv) { return new IconData(0, id, 2, EIconType.MONSTER, lv); }

    /// <summary>
    /// Each path is joined to the prefix and read as a label text, and the results keep the order
    /// of the paths.
    /// </summary>
    static string[] Texts(GameObject root, string prefix, params string[] paths) { return paths.Select(p => Ui.Text(root, prefix + p)).ToArray(); }

    /// The arena screen after Init, with its three challenger slots; strList[21] holds the next-tier template.
    static UIArenaComponent Arena(List<string> got, out GameObject root)
    {
        // Each of the three challenger slots Ch/0..Ch/2 gets its challenge button, info labels, a
        // head icon made of a quality sprite with an "icon" child, and a head button.
        var specs = new List<string> { "Close:UIButton" };
        // Three slots let a test with two enemies check that the unused third slot is hidden.
        for (int i = 0; i < 3; i++)
            specs.AddRange(new[] { "BtnChallenge:UIButton", "Info:UIWidget", "Info/FightPowerValue:UILabel", "Info/Level/LevelNum:UILabel", "Info/Name:UILabel",
                "Info/RankValue:UILabel", "Info/RankValue1:UILabel", "Head/HeadImg/icon:UISprite", "Head/HeadImg:UISprite+UIIconComponent", "Head:UIButton" }
                .Select(p => "Ch/" + i + "/" + p));
        // Four own formation slots, four enemy slots and the player's head each use the two-part
        // icon layout from Icon.
        foreach (string icon in "Our0 Our1 Our2 Our3 Enemy0 Enemy1 Enemy2 Enemy3 Player".Split(' ')) specs.AddRange(Icon(icon));
        root = Ui.Make("Arena", specs.ToArray());
        // labs gets 27 labels (L0..L26), and the assertions index them up to 25. btns gets six
        // buttons, and B0 is the one that reports "Change".
        UIArenaComponent ui = Ui.Add<UIArenaComponent>(root, "widChalleng=Ch", "labs=" + Seq("L", 27), "btns=" + Seq("B", 6), "m_our=" + Seq("Our", 4),
            "iconList=" + Seq("Enemy", 4), "sptPlayerHead=Player", "m_tishi_weishagnbang=NoRank", "labWeekInfo=Week", "btnClose=Close", "labTitle=Title");
        // Each callback is stored under the event key and records that same key, so a click
        // reports which key the component ran.
        Hashtable calls = new Hashtable();
        foreach (string k in "Change BattleRecords Exchange RankList ChangeOhter Close Mask Challenge HeadImg".Split(' ')) calls[k] = Say(got, k);
        // The strings "s0".."s23" let each expected text name the index it came from. For example,
        // the title shows "s18" and the week text shows "s17".
        List<string> strs = Enumerable.Range(0, 24).Select(i => "s" + i).ToList();
        // This template takes the start of the next bracket: with 700 points, label 24 reads "Next
        // tier at [3E89C7]1000[-]". The number is wrapped in a colour tag.
        strs[21] = "Next tier at %d";
        // The countdown on label 10 depends on this time and on how long the test runs afterwards.
        ui.Init(calls, strs, new DateTime(2026, 5, 1, 10, 42, 15));
        return ui;
    }

    /// <summary>
    /// There are three brackets: 0–499, 500–999 and 1000–1499. Bracket i pays 10+i diamonds, 20+i
    /// velvet and 30+i arena points, so 700 points fall in the middle bracket and get 11, 21 and
    /// 31.
    /// </summary>
    static List<UIArenaComponent.RewardItem> Brackets()
    {
        return new[] { 0u, 500u, 1000u }.Select((b, i) => new UIArenaComponent.RewardItem { m_beginScore = b, m_endScore = b + 499,
            m_diamondNum = 10u + (uint)i, m_velvetNum = 20u + (uint)i, m_arenaNum = 30u + (uint)i }).ToList();
    }

    /// <summary>
    /// The challenge screen: two enemies out of three slots, a two-hero team, the reward bracket
    /// for 700 points, and the callback each button sends.
    /// </summary>
    [Fact]
    public void Arena_ShowsTeamsRewardsCountdownAndReportsClicks()
    {
        List<string> got = Logic();
        UIArenaComponent ui = Arena(got, out GameObject root);
        // A two-hero team should light Our0 and Our1 and leave Our2 and Our3 off.
        var team = new List<IconData> { Hero(7, 30), Hero(8, 28) };
        ui.SetOur(new UIArenaComponent.ItemData("Me", 5000, team));
        // Only the first enemy carries a rank (12). The second uses the constructor's default, so
        // its slot shows the "no rank" text s23 instead.
        var enemies = new List<UIArenaComponent.ItemData> { new UIArenaComponent.ItemData("Ann", 4800, team, 12), new UIArenaComponent.ItemData("Bob", 4100, team) };
        // Rank 15 and 700 points. The last argument, 1, is the case the rewards test contrasts
        // with the default, which gives the other tip and no rank line.
        ui.SetEnemy(15, 700, enemies, Brackets(), 1);
        // Fills labels 15–17 with the chosen enemy's name, level and rank, as asserted below.
        ui.ShowEnemyInfo(enemies[0]);
        ui.Show();
        // Running 1.5 s of frames gives the countdown time to update label 10 before it is read.
        Host.RunSeconds(1.5f);

        Assert.Equal(new[] { "s0", "s18", "s17", "s23" }, new[] { Ui.Text(root, "L0"), ui.labTitle.text, ui.labWeekInfo.text, Ui.Text(root, "Ch/1/Info/RankValue1") });
        // The level reads Lv.30. That is both the first hero's level and the team's highest, so
        // this case doesn't show which of the two is used.
        Assert.Equal(new[] { "Ann", "Lv.30", "4800", "12" }, Texts(root, "Ch/0/Info/", "Name", "Level/LevelNum", "FightPowerValue", "RankValue"));
        // Two enemies leave Ch/2 hidden, and a two-hero team leaves Our2 hidden.
        Assert.True(Ui.On(root, "Ch/1") && !Ui.On(root, "Ch/2") && Ui.On(root, "Our1") && !Ui.On(root, "Our2"));
        // The head icon is the first hero's (id 7).
        Assert.Equal("icon_7", Ui.Get<UISprite>(root, "Ch/0/Head/HeadImg/icon").spriteName);
        // 700 points lie in the 500–999 bracket; the next bracket starts at 1000; rank 15 shows as A1A5
        Assert.Equal(new[] { "700", "s20", "11", "21", "31", "12", "Next tier at [3E89C7]1000[-]", "A1A5" },
            new[] { 20, 21, 22, 13, 23, 25, 24, 8 }.Select(i => ui.labs[i].text));
        // A ranked player has the "not ranked" label hidden.
        Assert.False(ui.m_tishi_weishagnbang.gameObject.activeSelf);
        Assert.Equal(new[] { "Ann", "Lv.30", "12" }, new[] { 15, 16, 17 }.Select(i => ui.labs[i].text));
        // The expected countdown text follows from the Init time and the 1.5 s run.
        Assert.Equal("17:44", ui.labs[10].text);

        // B0 is the first of btns. Clicking it reports "Change", which shows that btns[0] is tied
        // to that key.
        Ui.Click(root, "B0");
        Ui.Click(root, "Ch/1/BtnChallenge");
        Ui.Click(root, "Ch/0/Head");
        Ui.Click(root, "Close");
        // Only the four clicks report anything: Init, Show and the Set calls invoke no callbacks.
        Assert.Equal(new[] { "Change", "Challenge", "HeadImg", "Close" }, got);

        enemies.Reverse(); // "Change" sends them in another order: each slot shows only its own rank
        // The slots are filled again in the new order, with the unranked enemy now in slot 0.
        ui.SetEnemy(15, 700, enemies, Brackets(), 1);
        // Both rank labels of each slot are rewritten. Slot 0 loses the 12 it showed before, and
        // slot 1 loses the s23, so nothing is kept from the earlier call.
        Assert.Equal(new[] { "", "s23", "12", "" }, new[] { "0/Info/RankValue", "0/Info/RankValue1", "1/Info/RankValue", "1/Info/RankValue1" }
            .Select(p => Ui.Text(root, "Ch/" + p)));
        // Host.Errors collects errors logged while the test ran, and it must stay empty.
        Assert.Empty(Host.Errors);
    }

    /// The ranking list's row: four formation slots and a leader slot, rank, level, name and power.
    static IEnumerable<string> RankRow(string row)
    {
        // Each row has five formation icons (four slots and a leader) under "Formation/k", plus
        // five labels. Every path sits under a child named "0" of the row.
        return Enumerable.Range(0, 5).SelectMany(k => Icon(row + "0/Formation/" + k)).Concat(
            new[] { "RankNum", "BG/RankLabel", "BG/Level/lvTextValue", "BG/Name", "BG/Rank" }.Select(p => row + "0/" + p + ":UILabel"));
    }

    /// The ranking screen after Init, with a pool of four rows named 00–03 as the prefab has them.
    static UIArenaRankComponent ArenaRank(List<string> got, out GameObject root)
    {
        // The grid carries LoopScrollView_ZX, which reuses a small pool of rows as the list
        // scrolls. The stone counts are children of L4 and L8.
        var specs = new List<string> { "Frame/Scroll View:UIPanel+UIScrollView", "Frame/Scroll View/Grid:UIGrid+LoopScrollView_ZX", "Close:UIButton",
            "L4/LabStoneNum:UILabel", "L8/LabStoneNum:UILabel", "Item0/Sprite:UISprite", "Item0/tag:UISprite", "Item1/Sprite:UISprite", "Item1/tag:UISprite" };
        specs.AddRange(Icon("Item0").Concat(Icon("Item1")));
        // The rows are named "00".."03", which gives paths like ".../Grid/00/0/...". After a list
        // is bound, the asserts find rows as "0", "1" and so on, so binding renames each row after
        // its line. A null list leaves the names as they were.
        for (int r = 0; r < 4; r++) specs.AddRange(RankRow("Frame/Scroll View/Grid/0" + r + "/"));
        root = Ui.Make("ArenaRank", specs.ToArray());
        // A row height of 100 makes a 200-unit drag move exactly two rows.
        Ui.Get<UIGrid>(root, "Frame/Scroll View/Grid").cellHeight = 100;
        // Vertical movement is needed for the y-axis drag below to scroll the list.
        Ui.Get<UIScrollView>(root, "Frame/Scroll View").movement = UIScrollView.Movement.Vertical;
        // Thirteen labels L0..L12 and two reward icons. m_scroll points at the grid object that
        // holds the loop component.
        UIArenaRankComponent ui = Ui.Add<UIArenaRankComponent>(root, "labs=" + Seq("L", 13), "iconItems=Item0,Item1", "btnClose=Close",
            "labTitle=Title", "m_scroll=Frame/Scroll View/Grid");
        // These are seven strings. Index 3 is the next-stage template, 5 becomes the title
        // "Ranking" and 6 fills each row's RankLabel ("Time").
        ui.Init(new Hashtable { { "Close", Say(got, "close") } }, new List<string> { "Rank", "Points", "Stone", "Next at %d", "Team", "Ranking", "Time" });
        return ui;
    }

    [Fact]
    public void ArenaRank_ShowsRewardStagesAndRefillsRowsAsTheListScrolls()
    {
        List<string> got = Logic();
        UIArenaRankComponent ui = ArenaRank(got, out GameObject root);
        GameObject grid = Ui.Path(root, "Frame/Scroll View/Grid");
        var team = new List<IconData> { Hero(7, 30), Hero(8, 28) };
        // Six players, more than the four pooled rows. Player i has 1000 − i points and rank i +
        // 1.
        var players = Enumerable.Range(0, 6).Select(i => new UIArenaRankComponent.ItemData("P" + i, 1000u - (uint)i, team, (uint)i + 1)).ToList();
        // A single tier covers ranks 1–10 in three stages.
        var tier = new UIArenaRankComponent.RewardInfo { m_beginRank = 1, m_endRank = 10, m_maxStage = 3 };
        // Stage j needs 500·j points (0, 500, 1000) and pays 10·j + 10 diamonds and j stones.
        for (int j = 0; j < 3; j++)
            tier.m_RewardItems[j] = new UIArenaRankComponent.RewardItem { m_needScore = 500u * (uint)j, m_diamondNum = 10u * (uint)j + 10,
                m_velvetNum = 5, m_arenaNum = 7, m_stoneNum = (uint)j };
        // Rank 5 is in the tier, and 700 points reach stage 1 (needs 500) but not stage 2 (needs
        // 1000). The trailing arguments set Item0's icon sprite "9", its icon type, tag "tagA" and
        // background "bgA".
        ui.SetRankList(players, 5, 700, new List<UIArenaRankComponent.RewardInfo> { tier }, 9, 3, (byte)EIconType.ITEM, "tagA", "bgA");
        ui.Show();
        // One frame lets the loop list lay out and fill its rows.
        Ui.Frames(1);

        // Stage 1 shows 20 diamonds and x1 stone. Stage 2 is next: it needs 1000 and pays 30
        // diamonds and x2 stones.
        Assert.Equal(new[] { "Ranking", "Time", "5", "700", "20", "x1", "Next at [FDA63B]1000[-]", "30", "x2" }, new[] { ui.labTitle.text,
            Ui.Text(grid, "0/0/BG/RankLabel"), ui.labs[1].text, ui.labs[3].text, ui.labs[5].text, Ui.Text(root, "L4/LabStoneNum"),
            ui.labs[8].text, ui.labs[9].text, Ui.Text(root, "L8/LabStoneNum") });
        Assert.Equal(new[] { "bgA", "9", "tagA" }, new[] { "Sprite", "icon", "tag" }.Select(p => Ui.Get<UISprite>(root, "Item0/" + p).spriteName));
        // Row 0 holds rank 1, shown as "A1", with the player's name, points and first hero's
        // level.
        Assert.Equal(new[] { "A1", "P0", "1000", "Lv.30" }, Texts(grid, "0/0/", "RankNum", "BG/Name", "BG/Rank", "BG/Level/lvTextValue"));
        // Row 3 holds the fourth player, whose rank shows as the plain number "4".
        Assert.Equal(new[] { "4", "P3" }, Texts(grid, "3/0/", "RankNum", "BG/Name"));
        // A two-hero team lights formation slots 0 and 1 only.
        Assert.True(Ui.On(grid, "0/0/Formation/1") && !Ui.On(grid, "0/0/Formation/2"));

        // the player drags the list up two rows: the two top rows come round as lines 4 and 5
        UIScrollView view = Ui.Get<UIScrollView>(root, "Frame/Scroll View");
        view.MoveRelative(new Vector3(0, 200, 0));
        Ui.Frames(1);
        // The reused row was renamed "4" and refilled with the fifth player's rank and name.
        Assert.Equal(new[] { "5", "P4" }, Texts(grid, "4/0/", "RankNum", "BG/Name"));
        Assert.Equal(new[] { "6", "P5" }, Texts(grid, "5/0/", "RankNum", "BG/Name"));
        // a list shorter than the pool brings the view back to its start
        ui.SetRankList(players.Take(3).ToList(), 5, 700, new List<UIArenaRankComponent.RewardInfo> { tier });
        // Calling ResetPosition again leaves the clip offset where it was, which shows SetRankList
        // had already reset the view.
        Vector2 at = view.panel.clipOffset;
        view.ResetPosition();
        Assert.Equal(at, view.panel.clipOffset);

        Ui.Click(root, "Close");
        // Only the close callback fired, once for the one click.
        Assert.Equal(new[] { "close" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Rewards_FollowEachRefreshOfPointsAndStages()
    {
        // got is shared by both screens in this test, but only clicks would add to it and none
        // happen.
        List<string> got = Logic();
        UIArenaComponent arena = Arena(got, out GameObject root);
        var ann = new List<UIArenaComponent.ItemData> { new UIArenaComponent.ItemData("Ann", 4800, new List<IconData> { Hero(7, 30) }) };
        // 200 points fall in 0–499, so the next tier starts at 500.
        arena.SetEnemy(15, 200, ann, Brackets(), 1);
        Assert.Equal("Next tier at [3E89C7]500[-]", arena.labs[24].text);
        // top bracket: no next tier; closed season: the second tip; rank 0: the "not ranked" text instead of the number
        arena.SetEnemy(0, 1200, ann, Brackets());
        // Label 21 switches to the other tip s22, the top bracket pays 12 diamonds, and the "not
        // ranked" label shows s23.
        Assert.Equal(new[] { "s22", "12", "s23" }, new[] { arena.labs[21].text, arena.labs[22].text, arena.m_tishi_weishagnbang.text });
        // The next-tier line L24 and the rank line L8 are hidden, and NoRank is shown.
        Assert.True(!Ui.On(root, "L24") && !Ui.On(root, "L8") && Ui.On(root, "NoRank"));
        // Going back to a ranked, open case must bring back both hidden lines and hide NoRank
        // again.
        arena.SetEnemy(15, 700, ann, Brackets(), 1);
        Assert.Equal("Next tier at [3E89C7]1000[-]", arena.labs[24].text);
        Assert.True(Ui.On(root, "L24") && Ui.On(root, "L8") && !Ui.On(root, "NoRank"));

        // root now points at the second screen, so the Ui.On checks below read the ranking screen.
        UIArenaRankComponent rank = ArenaRank(got, out root);
        // Two tiers: ranks 1–10 and 11–20.
        var tiers = new[] { 1u, 11u }.Select(b => new UIArenaRankComponent.RewardInfo { m_beginRank = b, m_endRank = b + 9, m_maxStage = 3 }).ToList();
        for (int j = 0; j < 3; j++)
            foreach (var t in tiers)
                t.m_RewardItems[j] = new UIArenaRankComponent.RewardItem { m_needScore = 500u * (uint)j, m_diamondNum = t.m_beginRank + (uint)j, m_stoneNum = (uint)j };
        // rank 15, 100 points: stage 0 of the second tier gives no stones; no players leaves the rows as they are
        rank.SetRankList(null, 15, 100, tiers);
        Assert.Equal(new[] { "15", "100", "11", "Next at [FDA63B]500[-]" }, new[] { 1, 3, 5, 8 }.Select(i => rank.labs[i].text));
        // Zero stones hide both the reward icon and its stone count.
        Assert.True(!Ui.On(root, "Item0") && !Ui.On(root, "L4/LabStoneNum"));
        // The row keeps its prefab name "00" and the RankLabel text set by Init, which shows a
        // null list doesn't rebind rows.
        Assert.Equal("Time", Ui.Text(root, "Frame/Scroll View/Grid/00/0/BG/RankLabel"));
        // more points later: the stone reward shows again and the next stage follows; the last stage has no next one
        rank.SetRankList(null, 5, 600, tiers);
        Assert.Equal(new[] { "2", "x1", "Next at [FDA63B]1000[-]" }, new[] { rank.labs[5].text, Ui.Text(root, "L4/LabStoneNum"), rank.labs[8].text });
        Assert.True(Ui.On(root, "Item0") && Ui.On(root, "L4/LabStoneNum"));
        // 1000 points reach stage 2, the last one, so the next-stage line L8 is hidden.
        rank.SetRankList(null, 5, 1000, tiers);
        Assert.False(Ui.On(root, "L8"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BattleRecord_ListsFightsAndRowClickPlaysTheReplay()
    {
        List<string> got = Logic();
        // Close is a UIEventListener here, not a button. The close handler is a VoidDelegate
        // passed to Show.
        var specs = new List<string> { "Scroll:UIPanel+UIScrollView", "Scroll/Grid:UIGrid+LoopScrollView_ZX", "Close:UIEventListener" };
        // There are four pooled rows "0".."3", each with a child "0" holding the head icon, the
        // point label, the flag and two labels.
        for (int r = 0; r < 4; r++)
            specs.AddRange(Icon("Scroll/Grid/" + r + "/0/Head").Concat(new[] { "RankNum:UILabel", "SptFlag:UISprite", "BG/Name:UILabel", "BG/RankLabel:UILabel" }
                .Select(p => "Scroll/Grid/" + r + "/0/" + p)));
        GameObject root = Ui.Make("Records", specs.ToArray());
        GameObject grid = Ui.Path(root, "Scroll/Grid");
        UIBattleRecordComponent ui = Ui.Add<UIBattleRecordComponent>(root, "btnClose=Close", "m_scroll=Scroll/Grid", "labTitle=Title");

        // The first string becomes the title.
        ui.Show(new List<string> { "Records" }, (UIEventListener.VoidDelegate)(go => got.Add("close")));
        // The middle fight has point "-12", and the others have "B+15". Each fight's time text is
        // its index + "h ago".
        var fights = new[] { "Ann", "Bob", "Cid" }.Select((n, i) => new UIBattleRecordComponent.ItemData { m_Name = n, m_icon = Hero(7u + (uint)i, 30),
            m_point = i == 1 ? "-12" : "B+15", m_time = i + "h ago" }).ToList();
        // The row callback gets the clicked row and records its name.
        ui.BindUI(fights, go => got.Add("replay " + go.name));
        // One frame lets the loop list fill its rows.
        Ui.Frames(1);

        Assert.Equal("Records", ui.labTitle.text);
        Assert.Equal(new[] { "Ann", "B+15", "0h ago" }, Texts(grid, "0/0/", "BG/Name", "RankNum", "BG/RankLabel"));
        // The asserts cover two cases: "B+15" gets the win flag and "-12" the fail flag. Row 1's
        // head shows its hero, id 8.
        Assert.Equal(new[] { "ui_winflag", "ui_failflag", "icon_8" }, new[] { "0/0/SptFlag", "1/0/SptFlag", "1/0/Head/icon" }
            .Select(p => Ui.Get<UISprite>(grid, p).spriteName));
        Assert.Equal("Cid", Ui.Text(grid, "2/0/BG/Name"));
        // With three fights, the fourth pooled row is hidden.
        Assert.False(Ui.On(grid, "3"));
        // an empty answer leaves the rows as they are
        ui.BindUI(new List<UIBattleRecordComponent.ItemData>(), null);
        Assert.Equal("Ann", Ui.Text(grid, "0/0/BG/Name"));

        // The row's name is its line index, so the second fight reports "replay 1".
        Ui.Click(grid, "1");
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "replay 1", "close" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Billboard_TabAsksForARankingAndShowsRowsRewardsAndBands()
    {
        List<string> got = Logic();
        // Each tab has On/Off children for its selected look and a collider. The L19 group shows
        // two reward-rule lines, each with icon sprites and Num labels.
        var specs = new List<string> { "Scroll:UIPanel+UIScrollView", "Scroll/Grid:UIGrid+LoopScrollView_ZX", "Close:UIButton", "Tabs/1/On", "Tabs/1/Off",
            "Tabs/1:UIEventListener+BoxCollider", "Tabs/2/On", "Tabs/2/Off", "Tabs/2:UIEventListener+BoxCollider", "L19/0/0/Num:UILabel", "L19/0/1/Num:UILabel",
            "L19/1/0/Num:UILabel", "L19/0:UILabel", "L19/1:UILabel", "L19/0/0:UISprite", "L19/0/1:UISprite", "L19/1/0:UISprite" };
        // There are four pooled rows. The empty-named spec puts the icon sprite, icon component
        // and listener on the row's "0" node itself.
        for (int r = 0; r < 4; r++)
            specs.AddRange(new[] { "amount:UILabel", "icon:UISprite", ":UISprite+UIIconComponent+UIEventListener", "NormalRank/Name:UILabel",
                "NormalRank/Desc:UILabel", "NormalRank/Value:UILabel", "NormalRank/num:UILabel", "NormalRank/zhandouli", "NormalRank/Achieve",
                "NormalRank/Level", "FactionRank/FactionName:UILabel", "RankNum:UILabel", "MingCi:UISprite" }.Select(p => "Scroll/Grid/" + r + "/0/" + p));
        // "Scroll/Grid/2/0/:UISprite+…" would name an empty child. The Replace turns it into
        // "Scroll/Grid/2/0:UISprite+…", which puts the components on node "0".
        GameObject root = Ui.Make("Billboard", specs.Select(p => p.Replace("/0/:", "/0:")).ToArray());
        new GameObject("Atlas_Items(Clone)").AddComponent<UIAtlas>();
        UIAtlas buttons = new GameObject("UIButton(Clone)").AddComponent<UIAtlas>();
        GameObject grid = Ui.Path(root, "Scroll/Grid");
        // listener is Tabs/1, Tabs/2, B2, B3 and B4. The sort filters are named 1, 2, 3, 11, 12
        // and 13, so a click reports the filter's object name, such as "filter 12".
        UIBillboardComponent ui = Ui.Add<UIBillboardComponent>(root, "labs=" + Seq("L", 31), "listener=Tabs/1,Tabs/2,B2,B3,B4",
            "sortFilter=F/1,F/2,F/3,F/11,F/12,F/13", "rewards=" + Seq("R", 5), "tags=Tag0,Tag1", "btnClose=Close", "m_scroll=Scroll/Grid", "labTitle=Title");
        // The scroll view is set by hand on the loop component because it sits on the parent
        // "Scroll", not on the grid.
        ui.m_scroll.m_scrollView = Ui.Get<UIScrollView>(root, "Scroll");
        // Tab 1 starts selected (its Off hidden), and tab 2 starts unselected (its On hidden).
        NGUITools.SetActive(Ui.Path(root, "Tabs/1/Off"), false);
        NGUITools.SetActive(Ui.Path(root, "Tabs/2/On"), false);
        // Index 23 is the gap template: %s1 is the gap and %s2 is the list size. Index 20 labels
        // each reward rule, as in "Rank 1".
        List<string> strs = Enumerable.Range(0, 27).Select(i => "b" + i).ToList();
        strs[23] = "%s1 behind, top %s2";
        strs[20] = "Rank %s";
        // This handler records the kind of click plus the clicked object's name.
        UIEventListener.VoidDelegate Log(string what) { return go => got.Add(what + " " + go.name); }
        ui.Init(new Hashtable { { "Close", Say(got, "close") } }, strs, Log("filter"), null, Log("more"), Log("info"));
        var list = new List<UIBillboardComponent.SortData>();
        // m_send runs when a tab asks for a ranking. The handler records the type and answers at
        // once through BindData, giving rank 150 for type 1 and 3 for any other type.
        ui.m_send = type =>
        {
            got.Add("send " + type);
            // Each reward string splits on ":" into atlas, sprite and amount. "items:501:2" gives
            // sprite "501" and amount 2.
            var rewards = new[] { "button:ui_gem:100", "items:501:2" }.Select(r => r.Split(':')).Select(r => new UIBillboardComponent.RewardItem
                { m_atlasName = r[0], m_spriteName = r[1], m_acoumt = uint.Parse(r[2]) }).ToList();
            ui.BindData(type, list, type == 1 ? 150u : 3u, true, new List<byte> { 1, 2 }, rewards, 4200);
        };
        ui.Show();
        // The list is filled after Show. It is read only when a tab sends, and Show doesn't send:
        // the first entry in got is "send 11". The first three entries get 1 as the last argument
        // and the rest get 2, and the value of entry i is 9000 − 1000·i.
        for (int i = 0; i < 5; i++) list.Add(new UIBillboardComponent.SortData(Guid.NewGuid(), "N" + i, 7, 2, 30, 9000u - 1000u * (uint)i, true, i < 3 ? 1u : 2u));

        // Tab 2 sends type 11, so the answer has rank 3.
        Ui.Click(root, "Tabs/2");
        Assert.True(Ui.On(root, "Tabs/2/On") && !Ui.On(root, "Tabs/1/On") && Ui.On(root, "Tag1") && !Ui.On(root, "Tag0"));
        // The selected tab's collider is turned off, so it can't be clicked again while it is
        // selected.
        Assert.False(Ui.Get<Collider>(root, "Tabs/2").enabled);
        // Label 13 is the rank 3 and label 23 is the own value 4200. Labels 15 and 16 are the
        // first reward amounts, 100 and 2.
        Assert.Equal(new[] { "b0", "b3", "b4", "3", "b6:", "4200", "100", "2" }, new[] { ui.labTitle.text }.Concat(new[] { 3, 4, 13, 22, 23, 15, 16 }
            .Select(i => ui.labs[i].text)));
        // A rank within the first 100 shows reward slot R4 and label 22 and hides the gap line
        // L27.
        Assert.True(Ui.On(root, "R4") && !Ui.On(root, "L27") && Ui.On(root, "L22"));
        Assert.Equal(new[] { "ui_gem", "501" }, new[] { ui.rewards[0].spriteName, ui.rewards[1].spriteName });
        Assert.Same(buttons, ui.rewards[0].atlas);
        Assert.Equal(new[] { "N0", "b6:9000" }, Texts(grid, "0/0/NormalRank/", "Name", "Desc"));
        // The first two rows get place sprites "frist" and "secend".
        Assert.Equal(new[] { "frist", "secend" }, new[] { "0", "1" }.Select(r => Ui.Get<UISprite>(grid, r + "/0/MingCi").spriteName));
        // Row 3 holds entry 4 with value 9000 − 3000 = 6000.
        Assert.Equal(new[] { "4", "6000" }, Texts(grid, "3/0/", "RankNum", "NormalRank/num"));
        Assert.True(!Ui.On(grid, "3/0/MingCi") && !Ui.On(grid, "3/0/NormalRank/Desc"));

        // back to the first tab, whose answer is a shorter list and a rank past 100: the gap to the last entry shows
        list.RemoveRange(2, 3);
        Ui.Click(root, "Tabs/1");
        // Rank 150 shows. Gap = last entry's value − own value = 8000 − 4200 = 3800, and the list
        // holds 2 entries, giving "3800 behind, top 2".
        Assert.Equal(new[] { "150", "b3:", "4200", "3800 behind, top 2" }, new[] { 10, 25, 26, 27 }.Select(i => ui.labs[i].text));
        // A rank past 100 shows the gap line and hides R4 and label 22.
        Assert.True(Ui.On(root, "L27") && !Ui.On(root, "R4") && !Ui.On(root, "L22"));
        // Two entries leave rows 2 and 3 hidden.
        Assert.True(Ui.On(grid, "1") && !Ui.On(grid, "2") && !Ui.On(grid, "3"));
        // One reward after two: R0 stays, R1 goes. The rank is 3 again, so R4 comes back.
        ui.BindData(11, list, 3u, true, new List<byte> { 1, 2 }, new List<UIBillboardComponent.RewardItem> { new UIBillboardComponent.RewardItem
            { m_atlasName = "button", m_spriteName = "ui_gold", m_acoumt = 50 } }, 4200); // one reward after two: the second slot goes
        Assert.True(Ui.On(root, "R0") && !Ui.On(root, "R1") && Ui.On(root, "R4"));

        // Rule 1 pays 500 diamonds and item 501 ×3 (its pair is item id, then count). Rule 2 pays
        // 800 gold and no items.
        ui._rewardRuleList = new List<UIBillboardComponent.RewardRule> { new UIBillboardComponent.RewardRule { m_rank = 1, m_diamond = 500, m_items = new uint[] { 501, 3 } },
            new UIBillboardComponent.RewardRule { m_rank = 2, m_gold = 800, m_items = new uint[0] } };
        ui.ShowReward();
        // Rule 1's line shows 500 and 3, and rule 2's line shows 800. Each title comes from
        // template 20.
        Assert.Equal(new[] { "Rank 1", "500", "3", "Rank 2", "800" }, Texts(root, "L19/", "0", "0/0/Num", "0/1/Num", "1", "1/0/Num"));
        // Diamonds use ui_gem, the item uses its id as its sprite, and gold uses ui_gold.
        Assert.Equal(new[] { "ui_gem", "501", "ui_gold" }, new[] { "0/0", "0/1", "1/0" }.Select(p => Ui.Get<UISprite>(root, "L19/" + p).spriteName));

        // The info handler gets the row's "0" node, so it reports "info 0".
        Ui.Click(grid, "1/0");
        Ui.Click(root, "B4");
        Ui.Click(root, "F/12");
        // The two sends are the two tab clicks, and nothing else asked for a ranking.
        Assert.Equal(new[] { "send 11", "send 1", "info 0", "more B4", "filter 12" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Reset_ShowsHonourAndBossHpAndReportsOkAndCancel()
    {
        List<string> got = Logic();
        // Ok is a plain sprite with no button, yet Ui.Click still makes it report.
        GameObject root = Ui.Make("Reset", "Ok:UISprite", "Cancel:UIEventListener", "Hp:UISlider");
        UIResetComponent ui = Ui.Add<UIResetComponent>(root, "m_btnOK=Ok", "m_btnCancel=Cancel", "currentHonor=Cur", "costHonor=Cost", "bossHP=Hp");
        ui.m_delegateBtnOK = () => got.Add("ok");
        ui.m_delegateBtnCancel = () => got.Add("cancel");

        // The current honour arrives as text, the cost as a number shown as "300", and the boss HP
        // as the slider value 0.4.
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
        // There are four buttons but three labels, so B3 has no text of its own.
        return Ui.Add<UIMessageBoxComponent>(root, "m_title=Title", "m_content=Content", "m_button=B0,B1,B2,B3", "m_buttonStr=B0/L,B1/L,B2/L");
    }

    [Fact]
    public void MessageBox_AsksYesOrNoAndClosesItselfAfterTheGivenSeconds()
    {
        List<string> got = Logic();
        UIMessageBoxComponent box = MessageBox(out GameObject root);
        box.SetTitleAndContent("Leave?", "Your team stays.");
        // A yes/no box shows B1 and B2 with the given texts and hides B0.
        box.SetMessageBoxType(UIMessageBoxComponent.EType.YESNO, "Yes", "No");
        box.Show(Say(got, "yes"), Say(got, "no"), Say(got, "more"));
        // B1 reports yes, B2 reports no, and B3 reports the third callback.
        Ui.Click(root, "B1");
        Ui.Click(root, "B2");
        Ui.Click(root, "B3");
        // Closing reports false to the callback. Two frames later the root is inactive.
        box.Close((UIMaster.CloseCallback)(b => { got.Add("closed " + b); return true; }));
        Ui.Frames(2);

        // B0's label also carries "Yes" even though B0 is hidden.
        Assert.Equal(new[] { "Leave?", "Your team stays.", "Yes", "Yes", "No" }, new[] { box.m_title, box.m_content }.Concat(box.m_buttonStr).Select(l => l.text));
        Assert.True(!Ui.On(root, "B0") && Ui.On(root, "B1") && Ui.On(root, "B2"));
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "yes", "no", "more", "closed False" }, got);

        // the timed form: an OK box that closes itself after 3 s and then reports through its stored callback
        got.Clear();
        // A fresh box, so nothing carries over from the first one.
        box = MessageBox(out root);
        box.SetMessageBoxType(UIMessageBoxComponent.EType.OK, "OK");
        // This overload also takes a delay in seconds and a close callback stored for the timed
        // close.
        box.Show(Say(got, "ok"), Say(got, "no"), 3u, (UIMaster.CloseCallback)(b => { got.Add("auto " + b); return true; }), Say(got, "more"));
        Assert.True(Ui.On(root, "B0") && !Ui.On(root, "B1") && !Ui.On(root, "B2"));
        // Clicking OK reports "ok" but doesn't close the box: it is still active at 2.5 s.
        Ui.Click(root, "B0");
        Host.RunSeconds(2.5f);
        Assert.True(root.activeSelf);
        // At 3.5 s the 3 s delay has passed, so the box has closed and reported false through the
        // stored callback.
        Host.RunSeconds(1f);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "ok", "auto False" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void CommonTip_ShowsTheItemOnTheChosenSideAndRunsTheShowCallback()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("Tip", "Bg0:UISprite", "Bg1:UISprite", "Price/Sprite:UISprite", "Desc:UILabel", "Level:UILabel", "Mask:UIButton");
        UICommonTipComponent ui = Ui.Add<UICommonTipComponent>(root, "m_Attr=A0,A1", "m_Bg=Bg0,Bg1", "m_InfoName=Name", "m_Price=Price", "m_Desc=Desc",
            "m_Level=Level", "m_Pos=Pos");
        // the prefab's mask button names the tip's callback runner
        Ui.Get<UIButton>(root, "Mask").onClick.Add(new EventDelegate(ui, "RunDelegateCallBack"));

        // Quality 3 sets the name's colour, and the price "120" parses as a number, so the coin
        // shows.
        var data = new UICommonTipComponent.ItemTipData { m_Name = "Sword", m_Attr = new[] { "Atk +5", "Crit +1" }, m_Desc = "Sharp.", m_Color = 3,
            m_Price = "120", m_Lv = "Lv.5" };
        // LEFT/UP shows Bg1, hides Bg0 and sets the flips checked below.
        ui.SetItemData(data, UICommonTipComponent.ETipStateLR.LEFT, UICommonTipComponent.ETipStateDU.UP);
        ui.SetPos(new Vector3(40, -20, 0));
        ui.Show(Say(got, "tip tapped"));
        Ui.Frames(2);

        Assert.Equal(new[] { "Sword", "Atk +5", "Crit +1", "Sharp.", "120", "Lv.5" }, new[] { "Name", "A0", "A1", "Desc", "Price", "Level" }.Select(p => Ui.Text(root, p)));
        Assert.Equal(UILogicHelper.GetQualityColor(3), ui.m_InfoName.color);
        Assert.True(Ui.On(root, "Price/Sprite") && Ui.On(root, "Bg1") && !Ui.On(root, "Bg0"));
        Assert.Equal(new[] { UISprite.Flip.Horizontally, UISprite.Flip.Both }, ui.m_Bg.Select(b => b.flip));
        Assert.Equal(-10f, ui.m_Desc.topAnchor.absolute);
        Assert.Equal(new Vector3(40, -20, 0), ui.m_Pos.transform.localPosition);

        // an empty name keeps the old one; a price that is not a number hides the coin; no stats lift the description
        ui.SetItemData(new UICommonTipComponent.ItemTipData { m_Name = "", m_Desc = "Plain.", m_Price = "Not for sale" });
        Assert.Equal(new[] { "Sword", "Plain.", "Not for sale" }, new[] { "Name", "Desc", "Price" }.Select(p => Ui.Text(root, p)));
        Assert.False(Ui.On(root, "Price/Sprite"));
        Assert.Equal(30f, ui.m_Desc.topAnchor.absolute);

        // The mask runs the callback passed to Show once.
        Ui.Click(root, "Mask");
        Assert.Equal(new[] { "tip tapped" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PopTips_AddsOneLinePerTipAndHandsLinkClicksToTheLogic()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("PopTips", "Grid:UIGrid", "Grid/Tmp/txt:UILabel+OpenMyURLFuncComponent", "Bg:UISprite");
        // The template starts inactive. Each tip is added as a copy, and the template stays off.
        NGUITools.SetActive(Ui.Path(root, "Grid/Tmp"), false);
        UIPopTipsComponent ui = Ui.Add<UIPopTipsComponent>(root, "m_Grid=Grid", "m_Tmp=Grid/Tmp", "m_SptBg=Bg");
        // The background starts at height 100, and after two lines it is expected to be 260.
        ui.m_SptBg.height = 100;
        // A link click passes the clicked label's object here, and this handler records the url
        // that OpenMyURLFuncComponent holds.
        ui.m_analyzeFunc = go => got.Add(go.GetComponent<OpenMyURLFuncComponent>().url);

        // Each line is a copy named after its id, which gives "Grid/1" and "Grid/2".
        ui.InitControls(1, "Welcome!");
        ui.InitControls(2, "See [url=shop]the shop[/url]");
        ui.Show();
        Ui.Frames(1);

        Assert.Equal(new[] { "Welcome!", "See [url=shop]the shop[/url]" }, new[] { "1/txt", "2/txt" }.Select(p => Ui.Text(root, "Grid/" + p)));
        Assert.True(Ui.On(root, "Grid/1") && Ui.On(root, "Grid/2") && !Ui.On(root, "Grid/Tmp"));
        Assert.Equal(260, ui.m_SptBg.height);
        // Clicking the link line reports "shop", the url inside the [url] tag.
        Ui.Click(root, "Grid/2/txt");
        // After closing, one frame lets the close callback run.
        ui.Close((UIMaster.CloseCallback)(b => { got.Add("closed"); return true; }));
        Ui.Frames(1);
        Assert.Equal(new[] { "shop", "closed" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ShowInfo_ShowsAPlayersTeamAndReportsTheButtons()
    {
        List<string> got = Logic();
        var specs = new List<string> { "Friend:UIEventListener", "Mask:UIEventListener", "Message:UIEventListener" };
        foreach (string icon in "F0 F1 F2 F3 Me".Split(' ')) specs.AddRange(Icon(icon));
        GameObject root = Ui.Make("ShowInfo", specs.ToArray());
        // The Empty0..Empty3 sprites are the empty-slot markers beside formation slots F0..F3.
        UIShowInfoComponent ui = Ui.Add<UIShowInfoComponent>(root, "m_BattleFormation=" + Seq("F", 4), "m_PlayerFormation=Me", "spts=" + Seq("Empty", 4),
            "m_TotalBattleForce=Force", "m_UnionName=Union", "m_PlayerName=Name", "m_PlayerVip=Vip", "m_btnSendMessage=Message", "m_btnAddFriend=Friend", "m_mask=Mask");
        UIEventListener.VoidDelegate Log(string what) { return go => got.Add(what); }
        ui.Init(Log("friend"), Log("mask"), Log("message"));
        Guid id = Guid.NewGuid();
        // The data holds the team, total power 9100, union, player id, name and vip level 5.
        ui.SetUIData(new UIShowInfoComponent.DetailData(new List<IconData> { Hero(7, 30), Hero(8, 28) }, 9100, "Wolves", id, "Ann", 5));
        ui.Show();

        Assert.Equal(new[] { "9100", "Wolves", "Ann", "vip5" }, new[] { "Force", "Union", "Name", "Vip" }.Select(p => Ui.Text(root, p)));
        Assert.Equal(id, ui.m_guid);
        // Two heroes fill F0 and F1. Their markers are hidden, and F2's marker shows.
        Assert.True(Ui.On(root, "F1") && !Ui.On(root, "F2") && !Ui.On(root, "Empty1") && Ui.On(root, "Empty2"));
        // The player's own icon shows the first hero.
        Assert.Equal(new[] { "icon_7", "icon_8", "icon_7" }, new[] { "F0", "F1", "Me" }.Select(p => Ui.Get<UISprite>(root, p + "/icon").spriteName));

        // a player with no team: the text changes, the team slots are left as they were
        ui.SetUIData(new UIShowInfoComponent.DetailData(new List<IconData>(), 0, "", Guid.Empty, "Bob", 0));
        Assert.Equal(new[] { "Bob", "vip0" }, new[] { "Name", "Vip" }.Select(p => Ui.Text(root, p)));
        Assert.True(Ui.On(root, "F1") && !Ui.On(root, "F2"));

        Ui.Click(root, "Friend");
        Ui.Click(root, "Message");
        Ui.Click(root, "Mask");
        Assert.Equal(new[] { "friend", "message", "mask" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HomeMineral_ShowsARivalPointAndStartsAfreshEachShowing()
    {
        List<string> got = Logic();
        // "Tpl" is the hero icon template, kept inactive and copied for each defender.
        GameObject root = Ui.Make("HomeMineral", Icon("Tpl"));
        NGUITools.SetActive(Ui.Path(root, "Tpl"), false);
        // Same binds each field to a child of the same name. Only the grid and the template use
        // other names.
        UIHomeMineralComponet ui = Ui.Add<UIHomeMineralComponet>(root, Same("m_pos m_posTitle m_title m_stationTile m_stationContext m_relation m_relationTitle " +
            "m_occNumLabel m_costItemLabel m_productAndvanceLabel m_productAndvanceTitle m_alreayGeted m_alreayGetedTitle m_alreayOcced m_alreayOccedTitle " +
            "m_productTimeLabel m_productTimeTitle m_tip m_limitTime m_overProductButtonLabel m_attackButtonLabel m_infoTipLabel m_overProductButton " +
            "m_attackButton m_addCostButton m_QuitButton m_andvanceBar m_getedRewardIcon").Concat(new[] { "m_dependHeroGrid=Grid", "m_iconItem=Tpl" }).ToArray());

        // Level 3 shows as "[b]Iron (3#HEROOCCMINERAL11)".
        ui.ShowTitle("Iron", 3);
        // Both 12.5 and 7 keep their exact values: "(12.5,7)".
        ui.ShowPos(new Vector2(12.5f, 7));
        // 5 of 5 is shown in red.
        ui.ShowOccNum(5, 5);
        // With 2 held and 3 needed, the 3 shows in red. The field screen's (4, 3) case below shows
        // green.
        ui.ShowCostNum(2, 3);
        // 40 of 100 gives the bar value 0.4.
        ui.ShowProductAndvance(40, 100);
        ui.ShowAlreadyGeted(30, "ore");
        // This shows "12%", then key 25 and "30%".
        ui.ShowAlreadyRubed(12, 30);
        // A production time of 0 leaves the label empty.
        ui.ShowProductTime(0);
        // 3725 s = 1 h 2 min 5 s, so the label reads "01:02:05".
        ui.ShowLimitTime(3725);
        ui.AddDependHeroItem(0, Hero(7, 30));
        ui.AddDependHeroItem(1, Hero(8, 28));
        ui.m_attackButton.onClick.Add(new EventDelegate(Say(got, "attack")));
        // The handler added above runs once.
        Ui.Click(root, "m_attackButton");

        Assert.Equal(new[] { "#HEROOCCMINERAL9", "[b]Iron (3#HEROOCCMINERAL11)", "(12.5,7)", "[993621]#HEROOCCMINERAL13[-][ff0000]5/5[-]",
            "[993621]#HEROOCCMINERAL15[-][ff0000]3[-]", "[b][c0ff3e]40[-][-]/100", "30", "12%(#HEROOCCMINERAL2530%)", "", "[ff0000][b]01:02:05[-][-] #HEROOCCMINERAL27" },
            new[] { ui.m_attackButtonLabel, ui.m_title, ui.m_pos, ui.m_occNumLabel, ui.m_costItemLabel, ui.m_productAndvanceLabel, ui.m_alreayGeted, ui.m_alreayOcced,
                ui.m_productTimeLabel, ui.m_limitTime }.Select(l => l.text));
        Assert.Equal(0.4f, ui.m_andvanceBar.value, 3);
        Assert.Equal("ore", ui.m_getedRewardIcon.spriteName);
        Assert.Equal(new[] { "icon_7", "icon_8" }, Shown(root, "Grid"));

        // hidden, then shown for another point with one defender: only that defender shows, and the old handler is gone
        root.SetActive(false);
        Ui.Frames(1);
        root.SetActive(true);
        ui.AddDependHeroItem(0, Hero(9, 10));
        // The second click reports nothing: got still holds the single "attack".
        Ui.Click(root, "m_attackButton");
        Assert.Equal(new[] { "icon_9" }, Shown(root, "Grid"));
        Assert.Equal(new[] { "attack" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ManagerHomeMineral_ShowsOwnPointEventsAndTheReportPanel()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("OwnMineral", Icon("Tpl").Concat(new[] { "EventTpl/Text:UILabel", "Tip/Text:UILabel", "Tip/Ok:UIButton" }).ToArray());
        // The event template carries UIEventItemComponent with its label, and each event is a copy
        // of it.
        Ui.Path(root, "EventTpl").AddComponent<UIEventItemComponent>().m_tipLabel = Ui.Get<UILabel>(root, "EventTpl/Text");
        UITipPanel tip = Ui.Path(root, "Tip").AddComponent<UITipPanel>();
        tip.m_tipLabel = Ui.Get<UILabel>(root, "Tip/Text");
        tip.m_beSure = Ui.Get<UIButton>(root, "Tip/Ok");
        // All three templates start inactive. The tip panel stays hidden until ShowTipPanel.
        foreach (string p in new[] { "Tpl", "EventTpl", "Tip" }) NGUITools.SetActive(Ui.Path(root, p), false);
        UIManagerHomeMineralComponent ui = Ui.Add<UIManagerHomeMineralComponent>(root, Same("m_posTitle m_productAndvanceTitle m_alreayGetedTitle m_alreayOccedTitle " +
            "m_pos m_title m_stationTile m_productAndvanceLabel m_alreayGeted m_alreayOcced m_evenTitlelabel m_collectButtonLabel m_collectButtonLabel2 " +
            "m_giveUpButtonLabel m_productTimeLabel m_productTimeTitle m_collectButton m_collectButton2 m_giveUpButton m_QuitButton m_rewardIcon m_andvanceBar")
            .Concat(new[] { "m_dependHeroGrid=Grid", "m_iconItem=Tpl", "m_eventGrid=Events", "m_eventItem=EventTpl", "m_tipPanel=Tip" }).ToArray());
        // Before any call, the collect and give-up buttons show and the second collect button is
        // hidden.
        Assert.True(Ui.On(root, "m_collectButton") && Ui.On(root, "m_giveUpButton") && !Ui.On(root, "m_collectButton2"));

        // Here 12.7 and 3.2 show as "(12,3)", the whole-number part, unlike "(12.5,7)" on the
        // rival screen.
        ui.ShowPos(new Vector2(12.7f, 3.2f));
        // 3725 s is shown as 1 hour, 2 minutes and 5 seconds using the three unit keys.
        ui.ShowProductTime(3725);
        // A full 100/100 shows in red bold.
        ui.ShowProductAndvance(100, 100);
        ui.AddDependHeroItem(0, Hero(7, 30));
        ui.AddEventItem(0, "Ann attacked");
        ui.AddEventItem(1, "Bob left");
        // Index 0 again rewrites the first event. The log holds "Ann attacked twice" and "Bob
        // left", with no third item.
        ui.AddEventItem(0, "Ann attacked twice");
        // The collect panel swaps the buttons: the second collect button shows and the first
        // hides.
        ui.ShowCollectPanel(true);
        ui.m_collectButton2.onClick.Add(new EventDelegate(Say(got, "collect")));
        Ui.Click(root, "m_collectButton2");
        ui.ShowTipPanel();
        Assert.True(Ui.On(root, "Tip"));
        // The tip's Ok button hides the tip panel again.
        Ui.Click(root, "Tip/Ok");

        Assert.Equal(new[] { "#HEROOCCMINERAL28", "#HEROOCCMINERAL28", "(12,3)", "1#STR_HOUR2#STR_MIN5#STR_SECEND", "[b][ff0000]100/100[-][-]" },
            new[] { ui.m_collectButtonLabel, ui.m_collectButtonLabel2, ui.m_pos, ui.m_productTimeLabel, ui.m_productAndvanceLabel }.Select(l => l.text));
        Assert.Equal(new[] { "Ann attacked twice", "Bob left" }, ui.m_eventGrid.transform.Cast<Transform>().Select(t => Ui.Text(t.gameObject, "Text")));
        Assert.Equal(new[] { "icon_7" }, Shown(root, "Grid"));
        Assert.True(Ui.On(root, "m_collectButton2") && !Ui.On(root, "m_collectButton") && !Ui.On(root, "Tip"));
        Assert.Equal(new[] { "collect" }, got);

        root.SetActive(false);
        Ui.Frames(1);
        root.SetActive(true);
        ui.AddDependHeroItem(0, Hero(9, 10));
        // After hide and show, one event rewrites the first item. The second item stays in the
        // grid but is inactive.
        ui.AddEventItem(0, "Cid came"); // another point's shorter log
        Assert.Equal(new[] { "icon_9" }, Shown(root, "Grid"));
        Assert.Equal(new[] { true, false }, ui.m_eventGrid.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FieldAndUnownedMineral_ShowDropsCostsAndTheOccupiedList()
    {
        List<string> got = Logic();
        // The icon template also carries a button, so drops can be clicked.
        GameObject root = Ui.Make("Field", Icon("Tpl", "+UIButton"));
        NGUITools.SetActive(Ui.Path(root, "Tpl"), false);
        UIFieldLandComponent ui = Ui.Add<UIFieldLandComponent>(root, Same("m_posTitle m_stationTile m_stationContext m_pos m_canOrGetFont m_occNumLabel " +
            "m_costItemLabel m_tipLabel m_title m_attackButtonLabel m_addCostButton m_attackButton m_quitButton")
            .Concat(new[] { "m_dropItems=Drops", "m_dependHeroGrid=Heroes", "m_iconItem=Tpl" }).ToArray());
        // A drop click reports the id tied to the clicked object.
        ui.m_iconClick = go => { got.Add("drop " + ui.GetItemIdByGo(go)); return true; };
        ui.ShowMineralTip();
        // Here 3 of 5 shows the 3 in white, followed by "/5".
        ui.ShowOccNum(3, 5);
        // With 4 held and 3 needed, the 3 shows in green.
        ui.ShowCostNum(4, 3);
        ui.AddDependHeroItem(0, Hero(7, 30));
        ui.AddDropItem(501, new IconData(0, 501, 3, EIconType.ITEM, 2));
        ui.AddDropItem(502, new IconData(0, 502, 3, EIconType.ITEM, 1));
        // Drops are added in order, so child 1 is item 502.
        Ui.Click(root.transform.Find("Drops").GetChild(1).gameObject);

        Assert.Equal(new[] { "#HEROOCCMINERAL8", "#HEROOCCMINERAL13[ffffff]3[-]/5", "#HEROOCCMINERAL15[20E329]3[-]", "#HEROOCCMINERAL7" },
            new[] { ui.m_tipLabel, ui.m_occNumLabel, ui.m_costItemLabel, ui.m_canOrGetFont }.Select(l => l.text));
        Assert.Equal(new[] { "501", "502" }, Shown(root, "Drops"));
        Assert.Equal(new[] { "icon_7" }, Shown(root, "Heroes"));
        // An object that isn't a drop gives id 0.
        Assert.Equal(0u, ui.GetItemIdByGo(root));

        // shown again for another field: fresh drops and no tip from the last visit
        root.SetActive(false);
        Ui.Frames(1);
        root.SetActive(true);
        ui.AddDropItem(503, new IconData(0, 503, 3, EIconType.ITEM, 1));
        // The only drop now is child 0, which reports 503.
        Ui.Click(root.transform.Find("Drops").GetChild(0).gameObject);
        Assert.Equal(new[] { "503" }, Shown(root, "Drops"));
        Assert.Empty(Shown(root, "Heroes"));
        Assert.Equal("", ui.m_tipLabel.text);
        Assert.Equal(new[] { "drop 502", "drop 503" }, got);

        // an unowned point, then the "all points taken" list with one of the player's points
        GameObject nobody = Ui.Build(new GameObject("Nobody"));
        UINobodyMineralComponent free = Ui.Add<UINobodyMineralComponent>(nobody, Same("m_pos m_posTitle m_title m_stationTile m_stationContent " +
            "m_productAndvanceTitle m_productAndvanceLabel m_occNumLabel m_occButton m_occButtonlabel m_QuitButton m_resetTimeLabel m_andvanceBar"));
        // 10 of 40 gives the bar value 0.25.
        free.ShowProductAndvance(10, 40);
        free.ShowOccNum(1, 2);
        // 65 s reads "00:01:05".
        free.ShowResetTime(65);
        free.m_occButton.onClick.Add(new EventDelegate(Say(got, "occupy")));
        Ui.Click(nobody, "m_occButton");
        Assert.Equal(new[] { "#HEROOCCMINERAL32", "[b][c0ff3e]10[-][-]/40", "[993621]#HEROOCCMINERAL13[-][ff0000]1[-]", "[ff0000][b]00:01:05[-][-] #HEROOCCMINERAL38" },
            new[] { free.m_occButtonlabel, free.m_productAndvanceLabel, free.m_occNumLabel, free.m_resetTimeLabel }.Select(l => l.text));
        Assert.Equal(0.25f, free.m_andvanceBar.value, 3);

        GameObject full = Ui.Build(new GameObject("Full"), Icon("Row/H0").Concat(Icon("Row/H1")).ToArray());
        // The row template has two hero icons and is hidden below, so rows added to the list are
        // copies.
        UIGetedMineralItem tpl = Ui.Add<UIGetedMineralItem>(Ui.Path(full, "Row"), Same("m_advanceLabel m_giveUpButton m_giveUpButtonLabel m_occButton " +
            "m_occButtonLabel m_nameLabel m_advanceTitleLabel m_dependTitleLabel").Append("m_heroIcons=H0,H1").ToArray());
        NGUITools.SetActive(tpl.gameObject, false);
        UIOccFullTipPanelComponent list = Ui.Add<UIOccFullTipPanelComponent>(full, "m_tipInfo=Tip", "m_quitButton=Quit", "m_cloneItem=Row", "m_list=List");
        // Asking for the same index twice returns the same row, and the list holds one child.
        GameObject row = list.AddOccedMineralItem(0);
        Assert.Same(row, list.AddOccedMineralItem(0));
        UIGetedMineralItem item = row.GetComponent<UIGetedMineralItem>();
        // Id 42 is passed to both the give-up and the occupy callbacks.
        item.SetContent("Iron", 3, "40/100", 42, id => got.Add("give up " + id), id => got.Add("take " + id));
        // With false, the buttons show keys 16 and 32.
        item.ChangeSelfItem(false);
        item.InitHeroIcon(0, Hero(7, 30));
        Ui.Click(row, "m_giveUpButton");
        Ui.Click(row, "m_occButton");
        Assert.Equal(new[] { "#HEROOCCMINERAL62", "[b]Iron ( 3#HEROOCCMINERAL11 )[-]", "40/100", "#HEROOCCMINERAL16", "#HEROOCCMINERAL32" },
            new[] { list.m_tipInfo, item.m_nameLabel, item.m_advanceLabel, item.m_giveUpButtonLabel, item.m_occButtonLabel }.Select(l => l.text));
        Assert.Equal(1, list.m_list.transform.childCount);
        Assert.Equal("icon_7", Ui.Get<UISprite>(row, "H0/icon").spriteName);
        Assert.Equal(new[] { "drop 502", "drop 503", "occupy", "give up 42", "take 42" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HeroOccupation_ShowsCostTimePointsAndReportsMineClicks()
    {
        List<string> got = Logic();
        var specs = new List<string>();
        // Each mine has a sprite button, a Font label and a RewarTag marker.
        foreach (string m in new[] { "M0", "M1" }) specs.AddRange(new[] { m + ":UISprite+UIButton", m + "/Font:UILabel", m + "/RewarTag" });
        GameObject root = Ui.Make("Occupation", specs.ToArray());
        UIHeroOccMainComponent ui = Ui.Add<UIHeroOccMainComponent>(root, Same("m_costLabel m_timeLabel m_pos m_myMineralTitle").Append("m_mineralGo=M0,M1").ToArray());
        // The first case, 0 of 5, puts all of "0/5" in red with no closing tag. The 3-of-5 case
        // below closes the green tag after the 3.
        ui.UpdateCostNum(0, 5);
        Assert.Equal("#HEROOCCMINERAL18[ff0000]0/5", ui.m_costLabel.text);
        ui.UpdateCostNum(3, 5);
        // The key 19 text follows the given time.
        ui.UpdateRecoverTime("05:00");
        ui.UpdatePos(new Vector2(3, 4));
        // Mineral sprite "1201" becomes the normal sprite and the sprite itself, and "1201_select"
        // becomes the hover sprite. The true flag shows RewarTag.
        ui.UpdateTargetMineral(0, 1201, "Iron", 3, true);
        // With no mineral, the sprite name is empty, the given text fills Font, the colour becomes
        // (0, 1, 1) and RewarTag is hidden.
        ui.UpdateTargetMineral(1, 0, "", 0, false, 1, "Opens at Lv.20");
        // The handler is attached to the given object, so clicking M0 reports its name.
        ui.AddBackCall(go => { got.Add("mine " + go.name); return true; }, ui.m_mineralGo[0]);
        Ui.Click(root, "M0");

        Assert.Equal(new[] { "#HEROOCCMINERAL55", "#HEROOCCMINERAL18[20E329]3[-]/5", "05:00#HEROOCCMINERAL19", "#HEROOCCMINERAL12(3,4)" },
            new[] { ui.m_myMineralTitle, ui.m_costLabel, ui.m_timeLabel, ui.m_pos }.Select(l => l.text));
        UIButton mine = ui.m_mineralGo[0].GetComponent<UIButton>();
        Assert.Equal(new[] { "1201", "1201_select", "1201", "3#HEROOCCMINERAL11" }, new[] { mine.normalSprite, mine.hoverSprite,
            Ui.Get<UISprite>(root, "M0").spriteName, Ui.Text(root, "M0/Font") });
        Assert.Equal(new[] { "", "Opens at Lv.20" }, new[] { Ui.Get<UISprite>(root, "M1").spriteName, Ui.Text(root, "M1/Font") });
        Assert.Equal(new Color(0, 1, 1), Ui.Get<UISprite>(root, "M1").color);
        Assert.True(Ui.On(root, "M0/RewarTag") && !Ui.On(root, "M1/RewarTag"));
        // an empty time hides the recovery label
        ui.UpdateRecoverTime("");
        Assert.False(Ui.On(root, "m_timeLabel"));

        GameObject enter = Ui.Build(new GameObject("Enter"));
        UIHeroOccMineralEnterComponent door = Ui.Add<UIHeroOccMineralEnterComponent>(enter, Same("m_QuitButton m_EnterButton m_demand m_count m_title m_InfoTitle"));
        door.m_EnterButton.onClick.Add(new EventDelegate(Say(got, "enter")));
        Ui.Click(enter, "m_EnterButton");
        // The door screen fills its three labels from keys 60, 61 and 39 without a data call.
        Assert.Equal(new[] { "#HEROOCCMINERAL60", "#HEROOCCMINERAL61", "#HEROOCCMINERAL39" }, new[] { door.m_InfoTitle, door.m_title, door.m_demand }.Select(l => l.text));

        GameObject msg = Ui.Build(new GameObject("Msg"));
        UIHeroOccBattleMsg box = Ui.Add<UIHeroOccBattleMsg>(msg, Same("m_tipLabel m_beSure"));
        // Each line ends with a blank line: "Ann took Iron\n\nBob lost Gold\n\n".
        box.SetContent(new List<string> { "Ann took Iron", "Bob lost Gold" });
        // A null list leaves the text from the call before.
        box.SetContent(null);
        box.m_beSure.onClick.Add(new EventDelegate(Say(got, "ok")));
        Ui.Click(msg, "m_beSure");
        Assert.Equal("Ann took Iron\n\nBob lost Gold\n\n", box.m_tipLabel.text);
        // The three screens' clicks land in got in the order they were made.
        Assert.Equal(new[] { "mine M0", "enter", "ok" }, got);
        Assert.Empty(Host.Errors);
    }
}
