// New-player rewards, reward pop-ups, sign-in, activities, growth plans and level gifts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Act = UIActivityItem;

public class RewardsTests
{
    /// The logic's string and atlas look-ups; returns the list the callbacks write to.
    static List<string> Logic()
    {
        // Both helpers get the same look-up, which puts "#" before the key, so an assertion can
        // tell a looked-up key such as "#UIACTIVITY_RECEIVE" from literal text. Each helper holds
        // its own delegate, so both must be set.
        LogicHelper.GetUIString = k => "#" + k;
        UILogicHelper.m_delegateGetUIStringById = k => "#" + k;
        // Each atlas request creates a new GameObject named after the requested atlas. This is how
        // the new-player test can read "Atlas_Items" back from an icon's atlas.
        UILogicHelper.m_delegateGetAtlasByName = n => new GameObject(n).AddComponent<UIAtlas>();
        // The list starts empty and each callback appends one entry per event. The final
        // assertions therefore check both which events fired and the order they fired in.
        return new List<string>();
    }

    static List<T> Rows<T>(GameObject grid) where T : Component
    {
        // GetComponentsInChildren skips inactive objects by default, so rows that are switched off
        // are never counted. The parent check drops any deeper component of the same type, so only
        // the grid's direct children remain.
        return grid.GetComponentsInChildren<T>().Where(r => r.transform.parent == grid.transform).ToList();
    }

    /// <summary>
    /// This makes a parameterless callback that records a fixed word. It is used for the close,
    /// sure and quit buttons, whose callbacks carry no id.
    /// </summary>
    static EventDelegate.Callback Say(List<string> got, string what) { return () => got.Add(what); }

    [Fact]
    public void NewPlayer_ShowsDaysAndReportsReceiveGotoAndPress()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("NewPlayer", "Scroll/Grid:UIGrid", "Scroll/Grid/Project/Ok1:UISprite", "Scroll/Grid/Project/Ok2:UISprite",
            "Scroll/Grid/Project/Go1:UIEventListener", "Scroll/Grid/Project/Go2:UIEventListener", "Scroll/Grid/Project/Get:UIEventListener",
            "Scroll/Grid/Project/I0:UISprite+UIEventListener", "Scroll/Grid/Project/I1:UISprite+UIEventListener");
        // The item arrays list the I0 and I1 slots in order, so index 0 and index 1 match the
        // first and second reward of a day.
        Ui.Add<UINewPlayerItem>(Ui.Path(root, "Scroll/Grid/Project"), "Text_Name=Name", "Text_Time=Time",
            "Text_Mission1=M1", "Text_Mission2=M2", "Text_Schdule1=S1", "Text_Schdule2=S2", "m_Success1=Ok1", "m_Success2=Ok2",
            "m_Goto1=Go1", "m_Goto2=Go2", "Btn_Receive=Get", "Btn_Received=Got", "frame_notstart=Off", "frame_start=On",
            "m_ItemFrame=I0,I1", "m_ItemIcon=I0/Icon,I1/Icon", "m_ItemNum=I0/Num,I1/Num", "m_ItemFlags=I0/Flag,I1/Flag");
        UINewPlayerComponent ui = Ui.Add<UINewPlayerComponent>(root, "btn_Close=Close", "m_grid=Scroll");

        // The Hashtable key "Close" ties the close button to its callback; the click at the end of
        // the test is what records "close".
        ui.Init(new Hashtable { { "Close", Say(got, "close") } });
        // The grid reports receive by the row guid. Goto reports a different value: the second
        // goto of day 1 yields 1, and the first goto of day 2 yields 2.
        ui.m_grid.m_delegateGo = id => got.Add("goto " + id);
        ui.m_grid.m_delegateRece = id => got.Add("receive " + id);
        ui.m_grid.m_delegateCl = (id, down) => got.Add("press " + id + " " + down);
        // The second reward carries quality "3" and the Fragment flag. Below, these become the
        // frame sprite "uibox_itemquality03" and a flag sprite named "piece".
        var rewards = new List<UINewPlayerItem.CRewardStruct> { new UINewPlayerItem.CRewardStruct(1, 0, 500, "gold", ""),
            new UINewPlayerItem.CRewardStruct(2, 2031, 3, "sword", "3", UIBagItem.EItemFalgType.Fragment) };
        // Day 1 passes ESuccessedOne for its first mission, which shows the done sprite and hides
        // the first goto button. Its final true marks the day as started.
        ui.setGridList(new List<UINewPlayerItem.CElementStruct> {
            new UINewPlayerItem.CElementStruct(11, "Day 1", "Win 3", "Log in", "3/3", "0/1", "2d", rewards, UINewPlayerItem.EState.ECanReceive,
                UINewPlayerItem.EBtnStateOne.ESuccessedOne, UINewPlayerItem.EBtnStateTwo.EGotoTwo, true),
            // not started yet: no rewards (the code skips a null list) and the state is forced to timed out
            new UINewPlayerItem.CElementStruct(12, "Day 2", "Win 5", "Lv 10", "0/5", "4/10", "", null, UINewPlayerItem.EState.ECanReceive,
                UINewPlayerItem.EBtnStateOne.EGotoOne, UINewPlayerItem.EBtnStateTwo.ETimeOutTwo, false) });
        Ui.Frames(1);

        List<UINewPlayerItem> rows = Rows<UINewPlayerItem>(Ui.Path(root, "Scroll/Grid"));
        Assert.Equal(2, rows.Count);
        Assert.Equal(new[] { "Day 1", "Day 2" }, rows.Select(r => r.Text_Name.text));
        // The grid lays days out side by side, and the second of the two rows is expected at x
        // 200.
        Assert.Equal(200f, rows[1].transform.localPosition.x);
        UINewPlayerItem day1 = rows[0], day2 = rows[1];
        Assert.Equal("ui_newplayer_done", day1.m_Success1.GetComponent<UISprite>().spriteName);
        Assert.False(day1.m_Goto1.activeSelf);
        Assert.True(day1.Btn_Receive.activeSelf);
        // These frame names are also what the press callback reports later, so any change to how
        // frames are named changes the expected "press 109006+1 True".
        Assert.Equal(new[] { "109006+1", "2031+2" }, day1.m_ItemFrame.Select(f => f.name));
        Assert.Equal("uibox_itemquality03", day1.m_ItemFrame[1].GetComponent<UISprite>().spriteName);
        Assert.Equal("500", day1.m_ItemNum[0].text);
        Assert.Equal("Atlas_Items", day1.m_ItemIcon[1].atlas.name);
        // Only the Fragment reward shows its flag, and that flag uses the "piece" sprite.
        Assert.True(day1.m_ItemFlags[1].gameObject.activeSelf);
        Assert.Equal("piece", day1.m_ItemFlags[1].spriteName);
        // Day 2 was built with started set to false. The notstart frame replaces the start frame,
        // the ECanReceive state passed in is replaced by ETimeOut, and both receive buttons stay
        // hidden.
        Assert.True(day2.frame_notstart.activeSelf && !day2.frame_start.activeSelf);
        Assert.Equal(UINewPlayerItem.EState.ETimeOut, day2.GetData().m_state);
        Assert.False(day2.Btn_Receive.activeSelf || day2.Btn_Received.activeSelf);
        // An unstarted day moves its time label, and the test pins the label's y at -190.
        Assert.Equal(-190f, day2.Text_Time.transform.localPosition.y);
        // ETimeOutTwo for the second mission gives the not-done sprite.
        Assert.Equal("ui_newplayer_nodone", day2.m_Success2.GetComponent<UISprite>().spriteName);

        // The clicks run in this order so the recorded list must match it exactly: receive, the
        // two gotos, a press on a reward frame, then close.
        Ui.Click(day1.Btn_Receive);
        Ui.Click(day1.m_Goto2);
        Ui.Click(day2.m_Goto1);
        Ui.Press(day1.m_ItemFrame[0], true);
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "receive 11", "goto 1", "goto 2", "press 109006+1 True", "close" }, got);
        // Nothing may have been added to Host.Errors while the panel was built, filled and
        // clicked.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RewardPopups_SureCallsBackAndPanelsShowAndClose()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("Popups");
        // A single Hashtable is shared by every pop-up, and each Init looks up the same "Sure" key
        // in it.
        Hashtable sure = new Hashtable { { "Sure", Say(got, "sure") } };
        UIRewardComponent reward = Ui.Add<UIRewardComponent>(Ui.Path(root, "Reward"), "m_Sure=Sure", "m_RewardName=Name",
            "m_itemIcon=I0/Icon,I1/Icon", "m_itemNum=I0/Num,I1/Num");
        ReceiveComponent receive = Ui.Add<ReceiveComponent>(Ui.Path(root, "Receive"), "m_Sure=Sure", "m_number=Num");
        UIRechargeReceiveComponent recharge = Ui.Add<UIRechargeReceiveComponent>(Ui.Path(root, "Recharge"), "m_Sure=Sure");
        NewPlayerReceiveComponent newPlayer = Ui.Add<NewPlayerReceiveComponent>(Ui.Path(root, "NewPlayer"), "m_Sure=Sure");
        CarnivalReceiveComponent carnival = Ui.Add<CarnivalReceiveComponent>(Ui.Path(root, "Carnival"), "m_Sure=Sure");
        // The carnival pop-up is never given Init, and only four Sure paths are clicked, so
        // exactly four "sure" entries are expected.
        reward.Init(sure); receive.Init(sure); recharge.Init(sure); newPlayer.Init(sure);

        // Hiding and then showing the reward pop-up must restore its children too. The item count
        // label written while the pop-up was hidden has to be active in the hierarchy afterwards.
        reward.SetVisible(reward.gameObject, false);
        carnival.SetVisible(carnival.gameObject, false);
        reward.m_itemNum[1].text = "x5";
        reward.SetVisible(reward.gameObject, true);
        Assert.True(reward.gameObject.activeSelf && reward.m_itemNum[1].gameObject.activeInHierarchy);
        // SetVisible on the carnival pop-up acted only on that pop-up, so it stays hidden even
        // after the reward pop-up is shown again.
        Assert.False(carnival.gameObject.activeSelf);
        foreach (string p in new[] { "Reward/Sure", "Receive/Sure", "Recharge/Sure", "NewPlayer/Sure" }) Ui.Click(root, p);
        Assert.Equal(4, got.Count(s => s == "sure"));

        // The UIMaster panels: Awake hides them, Show shows, Close hides and then calls back.
        GameObject tp = Ui.Path(root, "Target"), cp = Ui.Path(root, "Common");
        // The class name UITargetRewardComponet is used exactly as it is spelled.
        UITargetRewardComponet target = Ui.Add<UITargetRewardComponet>(tp, "m_titleLabel=Title", "m_quitButton=Quit");
        UICommonRewardsInfoComponent common = Ui.Add<UICommonRewardsInfoComponent>(cp);
        Assert.False(tp.activeSelf || cp.activeSelf);
        // The title is filled by the key lookup as soon as the component is added, before Show is
        // ever called.
        Assert.Equal("#HEROOCCMINERAL35", target.m_titleLabel.text);
        // The close callback receives a bool and returns true; both panels are expected to pass it
        // False.
        UIMaster.CloseCallback closed = b => { got.Add("closed " + b); return true; };
        target.Show(Say(got, "quit"));
        common.Show();
        Assert.True(tp.activeSelf && cp.activeSelf);
        // The quit button runs the callback that was given to Show, which records "quit" ahead of
        // the two close entries.
        Ui.Click(root, "Target/Quit");
        target.Close(closed);
        common.Close(closed);
        Ui.Frames(2);
        Assert.False(tp.activeSelf || cp.activeSelf);
        // Skip(4) passes over the four "sure" entries recorded earlier.
        Assert.Equal(new[] { "quit", "closed False", "closed False" }, got.Skip(4));
        UITargetRewardItem line = Ui.Add<UITargetRewardItem>(Ui.Path(root, "Target/Line"), "m_icon=Icon", "m_frame=Frame",
            "m_advanceLabel=Advance", "m_titleLabel=Title", "m_rewardLabel=Reward");
        // SetContent takes the title, progress, reward text, item id and quality. The item id 2031
        // becomes the icon's sprite name, and quality 3 becomes "uibox_itemquality03".
        line.SetContent("Reach Lv 10", "5/10", "x100", 2031, 3);
        Assert.Equal(new[] { "uibox_itemquality03", "2031" }, new[] { line.m_frame.spriteName, line.m_icon.spriteName });
        // Each value label is a looked-up caption followed by " : " and the value, so "5/10"
        // becomes "#HEROOCCMINERAL36 : 5/10".
        Assert.Equal("#HEROOCCMINERAL36 : 5/10", line.m_advanceLabel.text);
        Assert.Equal("#HEROOCCMINERAL37 : x100", line.m_rewardLabel.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Sign_DayCellsReportInputAndGridShowsSignedDays()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("Sign", "Act/Grid:UIGrid");
        // Thirty-one day cells are built, one for each possible day of a month. The sign panel's
        // cells are named 0 to 30, while the activity grid's days use two digits, 00 to 30.
        for (int i = 0; i < 31; i++)
        {
            string c = "Frame/content/Panel/Grid/" + i;
            Ui.Build(root, c + ":UIEventListener", c + "/shade:UISprite", c + "/icon:UISprite", c + "/number:UILabel",
                c + "/viplv:UILabel", c + "/flag:UISprite", c + "/bg:UISprite", "Act/Grid/" + i.ToString("00") + ":UIActivitySineItem");
        }
        SignComponent sign = Ui.Add<SignComponent>(root, "m_Close=Close", "m_Months=Month", "m_Sign=Signed");
        sign.Init(new Hashtable { { "Close", Say(got, "close") } });
        // Show takes a click callback and a press callback, and both report the name of the cell
        // that was hit. That name is the day index, for example "click 4".
        sign.Show(go => got.Add("click " + go.name), (go, down) => got.Add("press " + go.name + " " + down));
        sign.SetStr(new List<string> { "June", "Signed 12" });

        Assert.Equal("June", sign.m_Months.text);
        Assert.Equal("Signed 12", sign.m_Sign.text);
        // m_SignData holds the cells in index order. Entry 4 must hold cell 4's number label and
        // entry 30 must hold cell 30's background.
        Assert.Same(Ui.Get<UILabel>(root, "Frame/content/Panel/Grid/4/number"), sign.m_SignData[4].m_number);
        Assert.Same(Ui.Get<UISprite>(root, "Frame/content/Panel/Grid/30/bg"), sign.m_SignData[30].m_bg);
        Ui.Click(root, "Frame/content/Panel/Grid/4");
        Ui.Press(Ui.Path(root, "Frame/content/Panel/Grid/30"), true);
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "click 4", "press 30 True", "close" }, got);

        // The activity page's sign-in grid shows the first n of its 31 days.
        SignUIObjects objs = Ui.Add<SignUIObjects>(Ui.Path(root, "Act"), "m_activitySineGrid=");
        // Asking for 3 days returns the days 00, 01 and 02 in order, and day 03 is left inactive.
        List<UIActivitySineItem> days = objs.SetSignMessageGridList(3);
        Assert.Equal(new[] { "00", "01", "02" }, days.Select(d => d.name));
        Assert.False(Ui.On(root, "Act/Grid/03"));
        // The press callback is null here, and a click must still work without it.
        days[1].SetClickEvent(go => got.Add("day " + go.name), null);
        Ui.Click(days[1].gameObject);
        Ui.Frames(1);
        Assert.Equal("day 01", got.Last());
        // The days are spaced 200 apart, so the third day, index 2, sits at x 400.
        Assert.Equal(400f, days[2].transform.localPosition.x);
        // A request for 40 days is capped at the 31 days that exist.
        Assert.Equal(31, objs.SetSignMessageGridList(40).Count);
        Assert.Empty(Host.Errors);
    }

    // ---- The activity panel ----

    static Act.CElementStruct Row(int guid, string title, Act.EState state, params Act.CRewardStruct[] rewards)
    {
        // Only the guid, title, state and rewards vary here. Every other constructor argument is
        // fixed, so a row that needs different values must build the struct directly.
        return new Act.CElementStruct(guid, title, "1/2", "1", state, rewards.ToList(), false, true, "", 0, 0, false, false);
    }

    static UIActivityComponent BuildActivity(GameObject root)
    {
        GameObject list = Ui.Path(root, "List");
        // The list stays inactive while it is built, so Unity delays the Awake of components added
        // to it. UIActivityGrid therefore wakes only when it is switched on again, after the
        // group, star rows and animation link already exist.
        list.SetActive(false);
        string g = "List/Grid/Group/";
        string[] slots = { "I0", "I1", "I2", "I3" };
        // For example, all("/Icon") gives "I0/Icon,I1/Icon,I2/Icon,I3/Icon", which is one path for
        // each of the four reward slots.
        Func<string, string> all = sub => string.Join(",", slots.Select(n => n + sub));
        foreach (string n in slots) Ui.Build(root, g + n + ":UISprite+UIEventListener");
        Ui.Build(root, "List/Grid:UIGrid+Uigroid_animation", g + "Btn:UISprite+UIEventListener+BoxCollider",
            "Pro/Grid:UIGrid", "Pro/Grid/Project/Btn:UIEventListener+BoxCollider");
        // The grid's Uigroid_animation is linked to the List object through m_gundong.
        Ui.Get<Uigroid_animation>(root, "List/Grid").m_gundong = list;
        // The slots' star rows come last, each with its own stars and grid.
        Ui.Add<Act>(Ui.Path(root, "List/Grid/Group"),
            row => row.m_Star = slots.Select(n => Ui.Add<UIStarLv>(Ui.Path(root, g + n + "/Star"), "m_stars=s0,s1,s2", "m_grid=")).ToArray(),
            "text_title=Title", "text_schedule=Sched",
            "text_nowprice=Now", "btn_text=Btn/Label", "m_button=Btn", "m_nowprice=NowPrice", "m_curprice=CurPrice",
            "cur_price=CurPrice/Label", "now_price=NowPrice/Label", "halfprice=Half", "line=Line", "item_name=ItemName",
            "item_curprice=ItemCur", "item_halfprice=ItemHalf", "m_YuekaDes=Yueka", "m_itemframe=" + all(""), "m_itemIcon=" + all("/Icon"),
            "m_itemNum=" + all("/Num"), "m_bgs=" + all("/Bg"), "m_flags=" + all("/Flag"), "m_vipnum=" + all("/Vip"));
        Ui.Add<UIActivityProject>(Ui.Path(root, "Pro/Grid/Project"), "text_proname=Name", "m_picture=Pic",
            "m_select=Sel", "m_redpoint=Red", "project=Btn");
        list.AddComponent<UIActivityGrid>();
        list.SetActive(true);
        UIActivityComponent ui = Ui.Add<UIActivityComponent>(root, "btn_Close=Close", "m_grid=List", "m_progrid=Pro",
            "m_bestPlayBuyButton=BestBuy", "m_goodPlayBuyButton=GoodBuy");
        Ui.Frames(1); // the panel is open before the logic fills it
        return ui;
    }

    [Fact]
    public void Activities_ListsRowsAndProjectsAndReportsClicks()
    {
        List<string> got = Logic();
        UIActivityComponent ui = BuildActivity(Ui.Make("Activity"));
        ui.Init(new Hashtable { { "Close", Say(got, "close") } });
        ui.m_grid.m_delegateRe = id => got.Add("receive " + id);
        ui.m_grid.m_delegateGo = id => got.Add("goto " + id);
        ui.m_grid.m_delegateCl = (id, down) => got.Add("press " + id);
        ui.m_progrid.m_delegateSe = id => got.Add("select " + id);
        ui.m_buyBestPlanDelegate = () => got.Add("buy best");
        ui.m_buyGoodPlanDelegate = () => got.Add("buy good");

        ui.setProGridList(new List<UIActivityProject.CElementStruct> {
            new UIActivityProject.CElementStruct(3, "Recharge", "pic3", true), new UIActivityProject.CElementStruct(5, "Gifts", "pic5", false) });
        // Selecting project 5 must show the selection marker only on the Gifts project, at index
        // 1.
        ui.m_progrid.SelectActive(5);
        // The row with guid 9 is EReceived, and it is expected to be missing from the visible rows
        // below.
        ui.setGridList(new List<Act.CElementStruct> {
            Row(42, "Spend 100", Act.EState.ECanreceive, new Act.CRewardStruct(1, 30000, 0, "gold", "4", "", 0),
                new Act.CRewardStruct(2, 1, 2031, "sword", "3", "", 2, UIBagItem.EItemFalgType.Fragment)),
            Row(7, "First recharge", Act.EState.EGotoRecharge, new Act.CRewardStruct(16, 1, 0, "vip", "", "3", 0)),
            Row(9, "Done", Act.EState.EReceived) });
        Ui.Frames(1);

        List<UIActivityProject> pros = Rows<UIActivityProject>(ui.m_progrid.transform.Find("Grid").gameObject);
        Assert.Equal(new[] { "Recharge", "Gifts" }, pros.Select(p => p.text_proname.text));
        Assert.Equal(new[] { false, true }, pros.Select(p => p.m_select.gameObject.activeSelf));
        Assert.True(pros[0].m_redpoint.gameObject.activeSelf);
        List<Act> rows = Rows<Act>(ui.m_grid.transform.Find("Grid").gameObject);
        // Rows are named with the guid padded to eight digits, so 42 becomes "00000042".
        Assert.Equal(new[] { "00000042", "00000007" }, rows.Select(r => r.name));
        Act spend = rows[0], first = rows[1];
        Assert.Equal(-200f, spend.transform.localPosition.y);
        Assert.Equal("3#TRIAL_HUOBI", spend.m_itemNum[0].text);
        Assert.Equal(new[] { "109006+1", "2031+2" }, spend.m_itemframe.Where(f => f.activeSelf).Select(f => f.name));
        Assert.Equal("piece", spend.m_flags[1].spriteName);
        // The sword reward's last number is 2, so its star row shows two of its three stars.
        Assert.Equal(2, spend.m_Star[1].m_stars.Count(s => s.activeSelf));
        Assert.Equal("#UIACTIVITY_RECEIVE", spend.btn_text.text);
        // The vip reward's text "3" is shown as "VIP3" on the first item.
        Assert.Equal("VIP3", first.m_vipnum[0].text);
        // The button caption depends on the row state: ECanreceive gives the receive key and
        // EGotoRecharge gives the goto key.
        Assert.Equal("#UIACTIVITY_GOTO", first.btn_text.text);

        Ui.Click(spend.m_button);
        Ui.Click(first.m_button);
        Ui.Press(spend.m_itemframe[0], true);
        Ui.Click(pros[0].project);
        // The two buy buttons on the activity panel call the plan delegates directly.
        Ui.Click(ui.m_bestPlayBuyButton.gameObject);
        Ui.Click(ui.m_goodPlayBuyButton.gameObject);
        Ui.Click(ui.btn_Close.gameObject);
        Assert.Equal(new[] { "receive 42", "goto 7", "press 109006+1", "select 3", "buy best", "buy good", "close" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Activities_ShareAndMonthCardRowsAndRefillAfterRemoveAll()
    {
        List<string> got = Logic();
        // This overrides the look-up set by Logic for the month-card key only. Its "%d" lets the
        // test check that the days count is filled in.
        UILogicHelper.m_delegateGetUIStringById = k => k == "UIVIPCOUNT_MONTHCARD" ? "%d days left" : "#" + k;
        UIActivityComponent ui = BuildActivity(Ui.Make("Activity"));
        ui.m_grid.m_delegateRe = id => got.Add("receive " + id);
        ui.setGridList(new List<Act.CElementStruct> { Row(1, "A", Act.EState.ENotreceive), Row(2, "B", Act.EState.ENotreceive) });

        // A share row: the logic takes a pooled row and fills it with its click callback.
        ui.m_grid.Create_item(3);
        // m_index chooses which pooled row Get_item hands out. The callbacks below report that
        // row's name, "0000".
        ui.m_grid.m_index = 2;
        Act share = ui.m_grid.Get_item().GetComponent<Act>();
        // The last argument, 8, is the id the share click reports. The row also receives its click
        // callback here rather than through the grid delegates.
        share.SetUIData_Shared(Row(50, "Share", Act.EState.ENotreceive), 2, (id, cell) => got.Add("share " + id + " " + cell.name), 8);
        NGUITools.SetActive(share.gameObject, true);
        Assert.Equal("#UIGIFT_SHARED", share.btn_text.text);
        Ui.Click(share.m_button);
        // A month-card row with 12 days left whose reward can be claimed.
        ui.m_grid.Create_item(4);
        ui.m_grid.m_index = 3;
        Act card = ui.m_grid.Get_item().GetComponent<Act>();
        // The month card is given 12 days left and a reward of 300. It must show only the first
        // item slot, with the amount 300 in it.
        card.SetUIDAta_MonthCared("Month card", 12, 300, "MONTHCARD", 1);
        // ClickMonthCard is set after the data, and the click below reports the card type passed
        // to SetUIDAta_MonthCared.
        card.ClickMonthCard = (type, cell) => got.Add("card " + type + " " + cell.name);
        NGUITools.SetActive(card.gameObject, true);
        Assert.Equal("12 days left", card.text_schedule.text);
        Assert.Equal(new[] { true, false, false, false }, card.m_itemframe.Select(f => f.activeSelf));
        Assert.Equal("300", card.m_itemNum[0].text);
        Ui.Click(card.m_button);

        // After RemoveAll the pool starts again, so the next list gets live rows.
        ui.m_grid.RemoveAll();
        ui.setGridList(new List<Act.CElementStruct> { Row(42, "C", Act.EState.ECanreceive) });
        Ui.Frames(1);
        List<Act> rows = Rows<Act>(ui.m_grid.transform.Find("Grid").gameObject);
        Assert.Equal(new[] { "00000042" }, rows.Select(r => r.name));
        Ui.Click(rows[0].m_button);
        Assert.Equal(new[] { "share 8 0000", "card MONTHCARD 0000", "receive 42" }, got);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void GrowthPlans_ShowStagesClaimAndBuy_LevelGiftSwapsFlag()
    {
        List<string> got = Logic();
        GameObject root = Ui.Make("Grow");
        GameObject plans = Ui.Path(root, "Plans");
        // The plans object is kept inactive while the award groups and grids are bound, then
        // switched on again after GrowPlanUIObjects is added.
        plans.SetActive(false);
        foreach (string plan in new[] { "Best", "Good" })
        {
            string t = plan + "/Grid/AwardGroup";
            // Each award group has three buttons, can get, cannot get yet and has got, and each
            // button has a label.
            Ui.Build(plans, plan + "/Grid:UIGrid", t + "/HasGetButton/Label:UILabel", t + "/NoGetButton/Label:UILabel", t + "/GetButton/Label:UILabel");
            Ui.Add<UIActivityAwardGroup>(Ui.Path(plans, t), "m_needLvLabel=Lv", "m_moneyNumLabel=Money",
                "m_canGetAwardButton=GetButton", "m_noGetAwardButton=NoGetButton", "m_hasGetAwardButton=HasGetButton");
        }
        GrowPlanUIObjects ui = Ui.Add<GrowPlanUIObjects>(plans, "m_bestPlanGrid=Best", "m_goodPlanGrid=Good",
            "m_bestPlayBuyButton=BestBuy", "m_goodPlayBuyButton=GoodBuy");
        plans.SetActive(true);

        // Each plan grid reports the model of the row that was claimed, and these callbacks record
        // its id.
        ui.m_bestPlanGrid.m_delegateGetAward = m => got.Add("best " + m.m_id);
        ui.m_goodPlanGrid.m_delegateGetAward = m => got.Add("good " + m.m_id);
        ui.m_buyBestPlanDelegate = () => got.Add("buy best");
        ui.m_buyGoodPlanDelegate = () => got.Add("buy good");
        // Stages as UIActivityAwardGroup.PlayerGrowStage: 1 can get, 3 has got, 0 cannot get yet.
        ui.SetBestPlanAwardGridList(new List<UIActivityAwardGroup.PlayerGrowUpModel> {
            new UIActivityAwardGroup.PlayerGrowUpModel(1, 10, 500, 1), new UIActivityAwardGroup.PlayerGrowUpModel(2, 20, 800, 3),
            new UIActivityAwardGroup.PlayerGrowUpModel(3, 30, 1000, 0) });
        ui.SetGoodPlanAwardGridList(new List<UIActivityAwardGroup.PlayerGrowUpModel> { new UIActivityAwardGroup.PlayerGrowUpModel(4, 5, 100, 1) });
        Ui.Frames(1);

        List<UIActivityAwardGroup> best = Rows<UIActivityAwardGroup>(Ui.Path(plans, "Best/Grid"));
        // The level needed is shown with the prefix "Lv." and the money with the prefix "x", so
        // 800 becomes "x800".
        Assert.Equal(new[] { "Lv.10", "Lv.20", "Lv.30" }, best.Select(r => r.m_needLvLabel.text));
        Assert.Equal("x800", best[1].m_moneyNumLabel.text);
        // In each row exactly one of the three buttons is active, chosen by the stage: 1 turns on
        // the can-get button, 3 the has-got button and 0 the cannot-get button.
        Assert.Equal(new[] { true, false, false }, best.Select(r => r.m_canGetAwardButton.activeSelf));
        Assert.Equal(new[] { false, true, false }, best.Select(r => r.m_hasGetAwardButton.activeSelf));
        Assert.Equal(new[] { false, false, true }, best.Select(r => r.m_noGetAwardButton.activeSelf));
        Assert.Equal("#UIACTIVITY_RECEIVED", best[1].m_hasGetAwardButton.GetComponentInChildren<UILabel>().text);
        Ui.Click(best[0].m_canGetAwardButton);
        // The good plan's only row has stage 1, so its can-get button reports id 4.
        Ui.Click(Rows<UIActivityAwardGroup>(Ui.Path(plans, "Good/Grid"))[0].m_canGetAwardButton);
        Ui.Click(ui.m_bestPlayBuyButton.gameObject);
        Ui.Click(ui.m_goodPlayBuyButton.gameObject);
        Assert.Equal(new[] { "best 1", "good 4", "buy best", "buy good" }, got);

        // The main menu's level-gift button shows one gift after another.
        LevelGifItem gift = Ui.Add<LevelGifItem>(Ui.Path(root, "Gift"), "text_gifname=Name", "m_quality=Quality",
            "m_itemicon=Icon", "m_bg=Bg", "m_flag=Flag");
        // Type 2 with quality "3" and the Fragment flag gives the frame "uibox_itemquality03" and
        // a visible "piece" flag.
        gift.SetUIData(new LevelGifItem.LevelGifStruct(2, 2031, "Sword shard", "sword", "3", UIBagItem.EItemBgType.Normal, UIBagItem.EItemFalgType.Fragment));
        Assert.Equal("uibox_itemquality03", gift.m_quality.spriteName);
        Assert.True(gift.m_flag.gameObject.activeSelf);
        Assert.Equal("piece", gift.m_flag.spriteName);
        // A second call on the same gift replaces everything: name, quality, icon and flag. A gift
        // without a flag must hide the flag left over from the previous one.
        gift.SetUIData(new LevelGifItem.LevelGifStruct(1, 0, "Diamonds", "diamond", ""));
        Assert.Equal("Diamonds", gift.text_gifname.text);
        Assert.Equal("uibox_itemquality04", gift.m_quality.spriteName);
        Assert.Equal("diamond", gift.m_itemicon.spriteName);
        Assert.False(gift.m_flag.gameObject.activeSelf);
        Assert.Empty(Host.Errors);
    }
}
