// Carnival, recharge and VIP, Midas and half price, exchange and mysterious shops,
// treasure box, limited-time hero, panda and secret order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static CustomData_ZX;

/// <summary>
/// Drives a set of shop and event screens end to end. Each test builds a scene under an inactive
/// root, attaches the screen components with their fields bound to named children, and only then
/// activates the root. It then plays the logic's part: it calls the component's fill methods,
/// installs delegates that append tags to the shared log, simulates clicks, presses and elapsed
/// frames or seconds, and asserts on labels, sprite names, active flags and colliders. Most tests
/// end by comparing the log with the expected sequence of forwarded inputs and by requiring
/// Host.Errors to be empty. The string table, atlas look-up and icon setter are static hooks, so
/// each test that depends on texts installs its own table first.
/// </summary>
public class ShopsTests : LogicLookups
{
    /// <summary>
    /// Every callback the tests install appends to this list in call order. xUnit builds a new
    /// class instance for each test, so each test starts with an empty log.
    /// </summary>
    readonly List<string> log = new List<string>();

    // The logic's string table (key -> text, the key itself when absent) and atlas look-up.
    static void Strings(params string[] kv)
    {
        var d = new Dictionary<string, string>();
        // Reads keys and texts in pairs. A trailing key without a text is dropped, and a repeated
        // key keeps its last text.
        for (int i = 0; i + 1 < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
        // Unknown keys come back unchanged, so each test defines only the keys whose texts it
        // asserts.
        LogicHelper.GetUIString = k => d.TryGetValue(k, out string v) ? v : k;
        // Routed through LogicHelper so that both hooks always read the same, latest table.
        UILogicHelper.m_delegateGetUIStringById = k => LogicHelper.GetUIString(k);
        // Every atlas look-up yields null, so code that resolves atlases by name gets nothing to
        // assign.
        UILogicHelper.m_delegateGetAtlasByName = n => null;
    }

    // A new scene whose root stays inactive until all its scripts are added (Ui.Add fills each one's
    // fields), so that, as in a prefab, no Awake runs before the whole screen is wired.
    static GameObject Scene(string name, params string[] specs)
    {
        GameObject root = Ui.Make(name, specs);
        root.SetActive(false);
        return root;
    }

    /// <summary>
    /// Returns the sprite name at a child path, for assertions on the chosen art.
    /// </summary>
    static string Sprite(GameObject root, string path) { return Ui.Get<UISprite>(root, path).spriteName; }
    /// <summary>
    /// Each callback appends its own tag, so the log records which handlers fired and in what
    /// order.
    /// </summary>
    EventDelegate.Callback Log(string s) { return () => log.Add(s); }
    /// <summary>
    /// Builds the key-to-callback table that the Init methods take. Each key logs itself, so the
    /// expected log lists the keys of the clicked buttons in click order.
    /// </summary>
    Hashtable Calls(params string[] keys) { var h = new Hashtable(); foreach (string k in keys) h[k] = Log(k); return h; }

    // The logic fills missions, day tabs and the shop item; the player claims, goes, presses
    // rewards and picks a tab.
    [Fact]
    public void Carnival_FillsMissionsTabsAndShopAndForwardsInput()
    {
        // Defines only the three keys the carnival uses; "Left {0}" yields the "Left 3" asserted
        // for the shop's remaining count.
        Strings("CARNIVAL_REMAINCOUNT", "Left {0}", "CARNIVAL_RECEIVE", "Get", "CARNIVAL_GOTO", "Go");
        GameObject root = Scene("Carnival", "Missions:UIScrollView", "Missions/Grid:UIGrid",
            "Missions/Grid/Mission/Title:UILabel", "Missions/Grid/Mission/Btn:UISprite+UIEventListener",
            "Missions/Grid/Mission/Btn/Text:UILabel", "Missions/Grid/Mission/Done:UISprite",
            "Days/Grid:UIGrid", "Days/Grid/Day/Name:UILabel", "Days/Grid/Day/Btn:UIEventListener+BoxCollider",
            "Days/Grid/Day/Sel", "Days/Grid/Day/Red", "Days/Grid/Day/Free", "Days/Grid/Day/Five",
            "Shop/Name:UILabel", "Shop/Left:UILabel", "Shop/Old:UILabel", "Shop/Now:UILabel",
            "Shop/Buy:UIButton+UISprite+BoxCollider", "Shop/Buy/Text:UILabel", "R0", "R1", "R2", "R3");
        // Builds the two mission reward slots and the shop's item slot from one shape: icon,
        // background, flag, count, VIP label and a one-star grid.
        foreach (string s in new[] { "Missions/Grid/Mission/S0", "Missions/Grid/Mission/S1", "Shop/Q" })
        {
            Ui.Build(root, s + ":UISprite+UIEventListener", s + "/Icon:UISprite", s + "/Bg:UISprite", s + "/Flag:UISprite",
                s + "/Num:UILabel", s + "/Vip:UILabel", s + "/Star:UIGrid", s + "/Star/1");
            Ui.Add<UIStarLv>(Ui.Path(root, s + "/Star"), "m_stars=1", "m_grid=");
        }
        // The mission row under Missions/Grid is the template; the rows the test checks are
        // renamed copies of it, found by name in the assertions.
        Ui.Add<UICarnivalItem>(Ui.Path(root, "Missions/Grid/Mission"), "text_title=Title", "btn_Text=Btn/Text", "m_Button=Btn", "m_NotFinish=Done",
            "m_ItemQuality=S0,S1", "m_ItemIcon=S0/Icon,S1/Icon", "m_ItemBg=S0/Bg,S1/Bg", "m_ItemFlag=S0/Flag,S1/Flag",
            "m_ItemNum=S0/Num,S1/Num", "m_VipNum=S0/Vip,S1/Vip", "m_Star=S0/Star,S1/Star");
        // m_gundong is pointed at the Missions scroll view.
        Ui.Add<Uigroid_animation>(Ui.Path(root, "Missions/Grid"), c => c.m_gundong = Ui.Path(root, "Missions"));
        Ui.Add<UICarnivalGrid>(Ui.Path(root, "Missions"));
        Ui.Add<UICarnivalProject>(Ui.Path(root, "Days/Grid/Day"), "text_proname=Name", "m_select=Sel", "m_redpoint=Red", "project=Btn", "free=Free", "fivestar=Five");
        Ui.Add<UICarnivalProjectGrid>(Ui.Path(root, "Days"));
        UICarnivalComponent ui = Ui.Add<UICarnivalComponent>(root, "m_grid=Missions", "m_progrid=Days", "m_ItemQuality=Shop/Q",
            "m_ItemIcon=Shop/Q/Icon", "m_ItemBg=Shop/Q/Bg", "m_ItemFlag=Shop/Q/Flag", "m_ItemNum=Shop/Q/Num", "m_Star=Shop/Q/Star",
            "m_ItemName=Shop/Name", "m_ItemReMainNum=Shop/Left", "m_OriginalPrice=Shop/Old", "m_NowPrice=Shop/Now",
            "btn_text=Shop/Buy/Text", "btn_Buy=Shop/Buy", "m_redpoint=R0,R1,R2,R3");
        // Alphabetic vertical sorting makes row order follow row names, which the first assertion
        // checks through y positions.
        UIGrid grid = Ui.Get<UIGrid>(root, "Missions/Grid");
        grid.sorting = UIGrid.Sorting.Alphabetic;
        grid.arrangement = UIGrid.Arrangement.Vertical;
        // The root is activated only after every component and the grid settings are in place.
        root.SetActive(true);

        // The logic wires the callbacks and fills the lists.
        ui.m_grid.m_Receive = d => log.Add("receive " + d.m_guid);
        // Goto and Receive both log the row's m_guid, so the log shows which row's button was
        // pressed.
        ui.m_grid.m_Goto = d => log.Add("goto " + d.m_guid);
        ui.m_grid.m_Click = (id, down) => log.Add("press " + id + " " + down);
        ui.m_progrid.m_delegateSe = (id, mark) => log.Add("day " + id);
        ui.m_delegateClick = (id, down) => log.Add("shop " + id + " " + down);
        var rewards = new List<UICarnivalItem.CRewardStruct> {
            new UICarnivalItem.CRewardStruct(2, 501, "4", "i501", 3, 2), new UICarnivalItem.CRewardStruct(16, 0, "", "vip", 5, 0) };
        // The three rows share the same rewards and differ in button state. They are passed in
        // guid order 3, 2, 1, so the sort, not the input order, decides where each row lands.
        ui.setGridList(new List<UICarnivalItem.CElementStruct> {
            new UICarnivalItem.CElementStruct(3, 1, 1, "Done", UICarnivalItem.EBtnState.EFinished, rewards),
            new UICarnivalItem.CElementStruct(2, 1, 1, "Go", UICarnivalItem.EBtnState.EGoto, rewards),
            new UICarnivalItem.CElementStruct(1, 1, 1, "Claim", UICarnivalItem.EBtnState.EReceive, rewards) });
        ui.m_grid.RefreshGrid();
        ui.setProGridList(new List<UICarnivalProject.CElementStruct> {
            new UICarnivalProject.CElementStruct(2, "Day 2", false), new UICarnivalProject.CElementStruct(7, "Day 7", true) });
        // Selecting day 7 is what the assertions then check: its Sel marker is on and its collider
        // is off.
        ui.m_progrid.SelectActive(7);
        // A null shop entry comes first and must leave no error behind before the real entry fills
        // the shop.
        ui.SetShopData(null);
        ui.SetShopData(new UICarnivalComponent.CElementStruct(1, "120", "60", 5, 3, 0, "Gem chest",
            new UICarnivalComponent.CItemStruct(2, 601, 10, 4, "i601", 2)));
        // One frame passes before positions and texts are read.
        Ui.Frames(1);

        // Receivable rows sort first, finished ones last.
        Assert.Equal(new[] { "00001", "20002", "50003" }, new[] { 0f, -200f, -400f }.Select(y =>
            grid.transform.Cast<Transform>().Single(t => t.gameObject.activeSelf && t.localPosition.y == y).name));
        Assert.Equal("Get", Ui.Text(root, "Missions/Grid/00001/Btn/Text"));
        // The first reward slot is expected to be renamed "501+2" and drawn with quality sprite
        // 04.
        Assert.Equal("uibox_itemquality04", Sprite(root, "Missions/Grid/00001/501+2"));
        // The second slot, renamed item1, shows VIP plus the 5 carried by the second reward.
        Assert.Equal("VIP5", Ui.Text(root, "Missions/Grid/00001/item1/Vip"));
        // A finished mission hides its button and shows the done sprite instead.
        Assert.False(Ui.On(root, "Missions/Grid/50003/Btn"));
        Assert.Equal("ui_newplayer_done", Sprite(root, "Missions/Grid/50003/Done"));
        // Day 7, created with true, shows its free marker and red point along with the selection.
        Assert.True(Ui.On(root, "Days/Grid/7/Sel") && Ui.On(root, "Days/Grid/7/Free") && Ui.On(root, "Days/Grid/7/Red"));
        // Day 2, created with false, shows the five-star marker and no selection, and the Day
        // template itself stays hidden.
        Assert.True(Ui.On(root, "Days/Grid/2/Five") && !Ui.On(root, "Days/Grid/2/Sel") && !Ui.On(root, "Days/Grid/Day"));
        // The selected day's collider is off, so the active tab cannot be clicked again.
        Assert.False(root.transform.Find("Days/Grid/7/Btn").GetComponent<Collider>().enabled);
        Assert.Equal(new[] { "Gem chest", "Left 3", "120", "60" }, new[] { "Name", "Left", "Old", "Now" }.Select(p => Ui.Text(root, "Shop/" + p)));
        // The shop item with remaining count 3 leaves the buy button clickable and lights R3.
        Assert.True(ui.btn_Buy.GetComponent<Collider>().enabled && Ui.On(root, "R3"));

        // Presses the claim and go buttons of rows 1 and 2, then a reward slot, a day tab and the
        // shop slot; each reaches a different delegate.
        Ui.Click(root, "Missions/Grid/00001/Btn");
        Ui.Click(root, "Missions/Grid/20002/Btn");
        Ui.Press(root.transform.Find("Missions/Grid/00001/501+2").gameObject, true);
        Ui.Click(root, "Days/Grid/2/Btn");
        Ui.Press(ui.m_ItemQuality.gameObject, false);
        // The shop press reports "601+2" from the shop's item struct, just as the mission slot
        // reports its renamed id.
        Assert.Equal(new[] { "receive 1", "goto 2", "press 501+2 True", "day 2", "shop 601+2 False" }, log);
        Assert.Empty(Host.Errors);
    }

    // Close and recharge go back to the logic; the prefab's recharge object has no listener,
    // which Awake adds.
    [Fact]
    public void Recharge_CloseAndGotoReachTheLogic()
    {
        GameObject root = Scene("Recharge", "Close:UIButton", "Recharge");
        UIRechargeComponent ui = Ui.Add<UIRechargeComponent>(root, "m_Close=Close", "m_Recharge=Recharge");
        root.SetActive(true);
        // Init gets only the Close key. Goto arrives through m_Goto, which is set after Init, and
        // the test expects that later assignment to be the one used on click.
        ui.Init(Calls("Close"));
        ui.m_Goto = () => log.Add("goto");

        Ui.Click(root, "Recharge");
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "goto", "Close" }, log);
    }

    /// <summary>
    /// Builds the VIP screen with one shop-row template and returns it already active, for both VIP
    /// tests.
    /// </summary>
    static UIVIPComponent Vip()
    {
        GameObject root = Scene("Vip", "Close:UIButton", "Privilege:UIButton", "Recharge:UIButton", "Left:UIButton", "Right:UIButton",
            "Shop/Grid:UIGrid", "Shop/Grid/Item/Name:UILabel", "Shop/Grid/Item/Demand:UILabel", "Shop/Grid/Item/Price/Value:UILabel",
            "Shop/Grid/Item/Count:UILabel", "Shop/Grid/Item/Bg:UISprite", "Shop/Grid/Item/Icon:UIEventListener",
            "Shop/Grid/Item/Flag:UISprite", "Shop/Grid/Item/Zs:UISprite");
        Ui.Add<VIPShopItem>(Ui.Path(root, "Shop/Grid/Item"), "m_itemname=Name", "m_itemdemand=Demand", "m_itemprice=Price/Value",
            "m_itembuynum=Count", "m_itemBg=Bg", "m_item=Icon", "m_flag=Flag", "m_zs=Zs");
        Ui.Add<VIPShopGrid>(Ui.Path(root, "Shop"));
        UIVIPComponent ui = Ui.Add<UIVIPComponent>(root, "m_grid=Shop", "btn_Close=Close", "btn_Privilege=Privilege",
            "btn_Recharge=Recharge", "btn_Left=Left", "btn_Right=Right");
        root.SetActive(true);
        return ui;
    }

    /// <summary>
    /// A nameless entry priced 30. The assertions expect it to show the MonthCard1 background and
    /// the recharge flag instead of a name.
    /// </summary>
    static readonly VIPShopItem.CElementStruct MonthCard = new VIPShopItem.CElementStruct(3, "", "30 days", "30", 1, "", "0", true, 1, 1);
    /// <summary>
    /// A named entry with a demand text. The assertions expect its name, a count of 2 and the Zs
    /// sprite 6, and no price.
    /// </summary>
    static readonly VIPShopItem.CElementStruct VipGift = new VIPShopItem.CElementStruct(7, "VIP gift", "VIP 3", "300", 5, "", "2", false, 9, 0);

    /// <summary>
    /// Child 0 of Grid is the Item template built with the scene, so the i-th filled row is child i
    /// + 1.
    /// </summary>
    static GameObject Row(UIVIPComponent ui, int i) { return ui.m_grid.transform.Find("Grid").GetChild(i + 1).gameObject; }

    // The logic wires the page and fills the shop; the player pages and buys a card.
    [Fact]
    public void VIP_ShowsShopCardsAndReportsTheClickedOne()
    {
        UIVIPComponent ui = Vip();
        GameObject root = ui.gameObject;
        // The five page buttons are bound by key, while shop purchases go through the grid's own
        // m_delegate.
        ui.Init(Calls("Close", "Privilege", "Recharge", "Left", "Right"));
        ui.m_grid.m_delegate = id => log.Add("buy " + id);
        ui.setGridList(new List<VIPShopItem.CElementStruct> { MonthCard, VipGift });
        Ui.Frames(1);

        GameObject card = Row(ui, 0), gift = Row(ui, 1);
        // The month-card row shows its background art and price and leaves the count blank.
        Assert.Equal(new[] { "MonthCard1", "30", "" }, new[] { Sprite(card, "Bg"), Ui.Text(card, "Price/Value"), Ui.Text(card, "Count") });
        Assert.True(Ui.On(card, "Flag") && !Ui.On(card, "Name") && !Ui.On(card, "Zs"));
        Assert.Equal("recharge", Sprite(card, "Flag"));
        Assert.Equal(new[] { "VIP gift", "2", "6" }, new[] { Ui.Text(gift, "Name"), Ui.Text(gift, "Count"), Sprite(gift, "Zs") });
        Assert.True(Ui.On(gift, "Name") && !Ui.On(gift, "Price") && !Ui.On(gift, "Flag"));

        // Clicks in the same order as the expected log, which shows each key reaching its own
        // button.
        foreach (string b in new[] { "Left", "Right", "Privilege", "Recharge", "Close" }) Ui.Click(root, b);
        // Clicking the gift's icon reports its id 7, the first value in VipGift.
        Ui.Click(gift, "Icon");
        Assert.Equal(new[] { "Left", "Right", "Privilege", "Recharge", "Close", "buy 7" }, log);
        Assert.Empty(Host.Errors);
    }

    // Rows are reused by position: a month-card row turned VIP item shows its name again, and a VIP
    // row turned month card shows its price again.
    [Fact]
    public void VIP_ReusedRowsShowNameAndPriceAgain()
    {
        UIVIPComponent ui = Vip();
        ui.setGridList(new List<VIPShopItem.CElementStruct> { MonthCard, VipGift });
        // The first fill made row 0 a month card and row 1 a VIP item; this fill swaps them, so
        // each row must switch its Name and Price visibility in both directions.
        ui.setGridList(new List<VIPShopItem.CElementStruct> { VipGift, MonthCard });

        Assert.True(Ui.On(Row(ui, 0), "Name"));
        Assert.Equal("VIP gift", Ui.Text(Row(ui, 0), "Name"));
        Assert.True(Ui.On(Row(ui, 1), "Price"));
        Assert.Equal("30", Ui.Text(Row(ui, 1), "Price/Value"));
    }

    // A Midas use floats the gain (with a crit badge for a multiplier) that clears itself
    // when its tween ends; the mask, which the prefab gives no listener, closes.
    [Fact]
    public void Midas_FloatsGainAndCritThenClearsThem()
    {
        // Fx holds the two effect templates, Show and Crit; each effect call adds copies beside
        // them.
        GameObject root = Scene("Midas", "Mask", "Use:UIButton", "Vip:UIButton",
            "Fx/Show:UILabel+TweenAlpha+TweenPosition+TweenScale", "Fx/Crit:TweenAlpha+TweenScale", "Fx/Crit/num1:UISprite", "Fx/Crit/num2:UISprite");
        // The crit template starts hidden and is shown only in its copy.
        Ui.Path(root, "Fx/Crit").SetActive(false);
        UIMidasComponent ui = Ui.Add<UIMidasComponent>(root, "m_Mask=Mask", "btn_Use=Use", "btn_Vip=Vip", "m_show=Fx/Show", "m_crit=Fx/Crit");
        root.SetActive(true);
        // Use and Vip are bound by key; closing through the mask goes through m_delegateClose
        // instead.
        ui.Init(Calls("Use", "Vip"));
        ui.m_delegateClose = () => log.Add("close");

        Ui.Click(root, "Use");
        // The gain text is set before the effects are shown, and both text copies carry it.
        ui.m_ShowStr = "+5000";
        // A multiplier of 1 adds only a text copy; 2, on the next line, adds a text copy and a
        // crit copy.
        ui.ShowTextEffect(1);
        ui.ShowTextEffect(2);
        Ui.Frames(1);
        Transform fx = root.transform.Find("Fx");
        // Two templates plus two text copies plus one crit copy make five children.
        Assert.Equal(5, fx.childCount);
        // Skipping the two templates leaves the copies; only the text copies have a UILabel.
        Assert.Equal(new[] { "+5000", "+5000" }, fx.Cast<Transform>().Skip(2).Select(t => t.GetComponent<UILabel>())
            .Where(l => l != null).Select(l => l.text));
        Transform crit = fx.GetChild(4);
        // The crit copy is the last child. For a multiplier of 2, only its first digit sprite is
        // on, and it is set to "2".
        Assert.True(crit.gameObject.activeSelf && crit.Find("num1").gameObject.activeSelf && !crit.Find("num2").gameObject.activeSelf);
        Assert.Equal("2", crit.Find("num1").GetComponent<UISprite>().spriteName);

        // 1.5 seconds let the tweens finish; the copies then remove themselves and only the two
        // templates remain.
        Host.RunSeconds(1.5f);
        Assert.Equal(2, fx.childCount);
        Ui.Click(root, "Vip");
        Ui.Click(root, "Mask");
        Assert.Equal(new[] { "Use", "Vip", "close" }, log);
        Assert.Empty(Host.Errors);
    }

    // The half-price dialog closes through its mask, which Awake gives a listener.
    [Fact]
    public void HalfPrice_MaskCloses()
    {
        GameObject root = Scene("HalfPrice", "Mask");
        UIHalfPriceComponent ui = Ui.Add<UIHalfPriceComponent>(root, "m_Mask=Mask");
        root.SetActive(true);
        ui.m_delegateClose = () => log.Add("close");

        Ui.Click(root, "Mask");
        Assert.Equal(new[] { "close" }, log);
    }

    static UIExchangeShopComponent ExchangeShop()
    {
        // LIMIT_BUY_DAYTIME and LIMIT_ARENA_CONDITION format the limit label, giving the "Daily 3"
        // and "Rank 12" asserted below.
        Strings("LIMIT_COLOR", "green,blue", "LIMIT_BUY_DAYTIME", "Daily {0}", "LIMIT_ARENA_CONDITION", "Rank {0}");
        // Replaces the icon setter so that an icon's sprite name is just its id, which makes "11"
        // checkable.
        UILogicHelper.m_SetIcon = (type, id, count, icon) => icon.m_icon.spriteName = id.ToString();
        GameObject root = Scene("ExchangeShop", "Close:UIButton", "Title:UILabel", "Pic:UISprite", "Money/Value:UILabel", "Timer:UILabel",
            "Scroll:UIPanel+UIScrollView", "Scroll/Grid:UIGrid");
        // The purchase tip's nodes all share this prefix.
        string tip = "UIArenaRewardTip/";
        Ui.Build(root, tip + "Mask:UIEventTrigger", tip + "Buy:UIButton", tip + "Buy/Text:UILabel", tip + "BuyTxt:UILabel", tip + "Add:UIButton",
            tip + "Reduce:UIButton", tip + "Max:UIButton", tip + "Max/Text:UILabel", tip + "Num:UILabel", tip + "Desc:UILabel", tip + "Sum:UILabel",
            tip + "Total:UILabel", tip + "Name:UILabel", tip + "Pic:UISprite", tip + "Go1", tip + "Go2:UISprite", tip + "Go3:UISprite");
        Ui.Add<UIExchangeShopBuyTipsComponent>(Ui.Path(root, tip), "m_mask=Mask", "btnBuy=Buy", "labBtnBuyTxt=Buy/Text", "labBuyTxt=BuyTxt", "btnAdd=Add",
            "btnReduce=Reduce", "labNum=Num", "labDescTxt=Desc", "labSumTxt=Sum", "labMoneyNum=Total", "labTitleTxt=Name", "labMax=Max/Text",
            "btn_max=Max", "m_moneyPic=Pic", "m_go1=Go1", "m_go2=Go2", "m_go3=Go3");
        // Two pool rows of two cells each; in a cell path the first index is the row and the
        // second is the cell within it.
        foreach (string cell in new[] { "0/0", "0/1", "1/0", "1/1" })
        {
            string p = "Scroll/Grid/" + cell;
            Ui.Build(root, p + "/Buy:UISprite+BoxCollider+UIEventListener", p + "/Buy/Text:UILabel", p + "/Cost:UILabel", p + "/Name:UILabel",
                p + "/Icon:UISprite", p + "/Icon/icon:UISprite", p + "/Pic:UISprite", p + "/Sold", p + "/Limit:UILabel");
            Ui.Add<UIIconComponent>(Ui.Path(root, p + "/Icon"));
            Ui.Add<UIExchangeShopItemComponent>(Ui.Path(root, p), "m_btnBuy=Buy", "m_btnText=Buy/Text", "m_cost=Cost", "m_name=Name", "m_icon=Icon",
                "m_moneyPic=Pic", "m_soldOut=Sold", "m_limitbuy=Limit");
        }
        Ui.Add<LoopScrollView_ZX>(Ui.Path(root, "Scroll/Grid"));
        // The tip stays hidden until a row's buy opens it.
        Ui.Path(root, "UIArenaRewardTip").SetActive(false);
        UIExchangeShopComponent ui = Ui.Add<UIExchangeShopComponent>(root, "btnClose=Close", "m_scroll=Scroll/Grid", "m_titleLabel=Title",
            "m_moneyPic=Pic", "labMyMoney=Money/Value", "m_timer=Timer", "m_money=Money");
        root.SetActive(true);
        return ui;
    }

    /// <summary>
    /// Shared texts passed to Show; the assertions find the first as the title, the second as the
    /// buy-button text and the third as the tip's buy text.
    /// </summary>
    static readonly List<string> ShopTexts = new List<string> { "Arena shop", "Exchange", "Buy", "Total", "Max" };

    // The logic opens the shop and lists three wares; the player picks one, sets a count in the
    // tip and buys, and the logic reads the count back.
    [Fact]
    public void ExchangeShop_ListsWaresAndBuysThroughTheTip()
    {
        UIExchangeShopComponent ui = ExchangeShop();
        GameObject root = ui.gameObject;
        // Sword costs 100 against the 500 money passed to Show, and its limit shows as "Daily 3".
        var sword = new SellItemData("Sword", "Sharp", 100, 5, new IconData(11, 11, 3), 3, 2, 4, 0, true);
        // A row's buy logs the row name, read from the button's parent, and opens the tip for the
        // sword with 500 money.
        UIEventListener.VoidDelegate rowBuy = go => { log.Add("row " + go.transform.parent.name); ui.m_tips.ShowTips(sword, 500); };
        // Opens the shop as the NewArena type with 500 money; the currency sprite for this type is
        // expected to be ui_conquer.
        ui.Show(Log("close"), Log("buy"), ShopTexts, rowBuy, (int)EExchangeShopType.NewArena, 500UL, DateTime.Now, 0u, 10UL, 20UL);
        // Shield's 800 is more than the 500 money, and Crown carries 12 and false. Three wares
        // leave the fourth cell unused.
        ui.SetItemList(new List<SellItemData> { sword,
            new SellItemData("Shield", "", 800, 1, new IconData(12, 12, 3), 0, 1, 4, 0, true),
            new SellItemData("Crown", "", 50, 1, new IconData(13, 13, 3), 1, 3, 4, 12, false) });

        Assert.Equal(new[] { "Arena shop", "500", "ui_conquer" }, new[] { Ui.Text(root, "Title"), Ui.Text(root, "Money/Value"), Sprite(root, "Pic") });
        // Expects a green cost for 100 of 500, the daily limit, the shared buy text, the icon id
        // and the currency art.
        Assert.Equal(new[] { "Sword", "[20E329]100[-]", "Daily 3", "Exchange", "11", "ui_conquer" }, new[] { "Name", "Cost", "Limit", "Buy/Text" }
            .Select(p => Ui.Text(root, "Scroll/Grid/0/0/" + p)).Concat(new[] { "Icon/icon", "Pic" }.Select(p => Sprite(root, "Scroll/Grid/0/0/" + p))));
        // 800 is drawn red, and with no limit the label is empty.
        Assert.Equal(new[] { "[FF0000]800[-]", "" }, new[] { "Cost", "Limit" }.Select(p => Ui.Text(root, "Scroll/Grid/0/1/" + p)));
        // Crown's limit reads "Rank 12", and its button is greyed with the collider off.
        Assert.Equal(new[] { "Rank 12", "uibtn2_disabled" }, new[] { Ui.Text(root, "Scroll/Grid/1/0/Limit"), Sprite(root, "Scroll/Grid/1/0/Buy") });
        Assert.False(Ui.Get<Collider>(root, "Scroll/Grid/1/0/Buy").enabled);
        // With three wares, the fourth cell is hidden.
        Assert.False(Ui.On(root, "Scroll/Grid/1/1"));

        Ui.Click(root, "Scroll/Grid/0/0/Buy");
        string tip = "UIArenaRewardTip/";
        Assert.True(Ui.On(root, "UIArenaRewardTip"));
        // The tip opens with a count of 1 and a total equal to one unit's cost, 100.
        Assert.Equal(new[] { "Sword", "1", "100", "Exchange" }, new[] { "Name", "Num", "Total", "Buy/Text" }.Select(p => Ui.Text(root, tip + p)));
        Ui.Click(root, tip + "Add");
        Ui.Click(root, tip + "Add");
        // Two Add clicks raise the count to 3, so the total is 3 × 100 = 300.
        Assert.Equal("300", Ui.Text(root, tip + "Total"));
        // Max then sets the count that the logic reads back as 5 after the buy.
        Ui.Click(root, tip + "Max");
        Ui.Click(root, tip + "Buy");
        Assert.Equal(new[] { "row 0", "buy" }, log);
        Assert.Equal(5u, ui.GetBuyNum());
        Assert.True(ui.CanBuy());
        // Clicking the tip's mask hides it again.
        Ui.Click(root, tip + "Mask");
        Assert.False(Ui.On(root, "UIArenaRewardTip"));

        // Scrolled down a line, pool row 0 shows line 2; a refilled list keeps each row on its line.
        ui.m_scroll.UpdateListItem(3);
        // A clip offset of -200 scrolls one line down, and one frame lets the pool rows move
        // before the refill.
        Ui.Get<UIPanel>(root, "Scroll").clipOffset = new Vector2(0, -200);
        Ui.Frames(1);
        ui.SetItemList(Enumerable.Range(0, 5).Select(i => new SellItemData("Ware " + i, "", 10, 1, new IconData(), 0, 1, 4, 0, true)).ToList());
        Assert.Equal(new[] { "Ware 4", "Ware 2" }, new[] { "2/0", "1/0" }.Select(p => Ui.Text(root, "Scroll/Grid/" + p + "/Name")));

        // The close callback is cast to UIMaster.CloseCallback, logs, and returns its flag
        // unchanged.
        ui.Close((UIMaster.CloseCallback)(b => { log.Add("closed"); return b; }));
        // Three frames let the close complete, after which the root is inactive and the callback
        // has logged last.
        Ui.Frames(3);
        Assert.False(root.activeSelf);
        Assert.Equal("closed", log.Last());
        Assert.Empty(Host.Errors);
    }

    // The timed shop counts down to two hours after its opening and prices each ware in its own
    // currency, marking sold-out wares.
    [Fact]
    public void ExchangeShop_TimedShopCountsDownAndPricesPerWare()
    {
        UIExchangeShopComponent ui = ExchangeShop();
        GameObject root = ui.gameObject;
        // A fixed local time, so the opening time and the clock start from the same instant.
        DateTime now = new DateTime(2026, 1, 1, 8, 0, 0);
        // Passes the same instant as whole Unix seconds for the opening time. The type is
        // CANYOUSHOP, with 1000 and 5 as the last two amounts and no row-buy handler.
        ui.Show(Log("close"), Log("buy"), ShopTexts, null, (int)EExchangeShopType.CANYOUSHOP, 0UL, now,
            (uint)(now - new DateTime(1970, 1, 1)).TotalSeconds, 1000UL, 5UL);
        // Both wares carry trailing values that pick the currency and the sold-out state. The
        // first ware is expected in gold at 100, the second in gems at 10 and sold out.
        ui.SetItemList(new List<SellItemData> { new SellItemData("Gold box", "", 100, 1, new IconData(), 1, 1, 11, 0, true, 0, 1, true),
            new SellItemData("Gem box", "", 10, 1, new IconData(), 0, 3, 11, 0, true, 1, 2, false) });
        Host.RunSeconds(1.5f);

        // Two hours from opening, less the one whole second that has elapsed, gives 01:59:59.
        Assert.Equal("01:59:59", Ui.Text(root, "Timer"));
        // This shop type hides the Money node.
        Assert.False(Ui.On(root, "Money"));
        Assert.Equal(new[] { "ui_gold", "ui_gem" }, new[] { Sprite(root, "Scroll/Grid/0/0/Pic"), Sprite(root, "Scroll/Grid/0/1/Pic") });
        // The expected colors match 100 against 1000 (green) and 10 against 5 (red), so each ware
        // is checked against its own currency.
        Assert.Equal(new[] { "[20E329]100[-]", "[FF0000]10[-]" }, new[] { Ui.Text(root, "Scroll/Grid/0/0/Cost"), Ui.Text(root, "Scroll/Grid/0/1/Cost") });
        // Only the second ware shows Sold, and its button is greyed.
        Assert.True(!Ui.On(root, "Scroll/Grid/0/0/Sold") && Ui.On(root, "Scroll/Grid/0/1/Sold"));
        Assert.Equal("uibtn2_disabled", Sprite(root, "Scroll/Grid/0/1/Buy"));
        Assert.Empty(Host.Errors);
    }

    // The logic opens the shop with its texts and handlers; the player switches tabs, clicks
    // the bound buttons and closes the tip; the refresh count-down asks the logic once for new wares.
    [Fact]
    public void MysteriousShop_TabsHandlersAndRefreshCountDown()
    {
        // B0 and S2 are the extra buttons; the assertions expect S2 to hide the Tip panel.
        GameObject root = Scene("MysteriousShop", "B0:UIButton", "S0:UISprite", "S1:UISprite", "S2:UISprite+UIEventTrigger", "Tip:UIPanel");
        string[] labs = Enumerable.Range(0, 20).Select(i => "L" + i).ToArray();
        // Seventeen listeners: slots 9 and 10 are the two tabs, and every other slot is named E
        // plus its index.
        string[] listeners = Enumerable.Range(0, 17).Select(i => i == 9 ? "Tabs/0" : i == 10 ? "Tabs/1" : "E" + i).ToArray();
        Ui.Build(root, labs.Select(p => p + ":UILabel").Concat(listeners.Select(p => p + ":UIEventListener+BoxCollider")).ToArray());
        Ui.Build(root, "Tabs/0/A", "Tabs/0/B", "Tabs/1/A", "Tabs/1/B");
        // Tab 0 starts selected: its A node is on and B is off. Tab 1 is the reverse, S1 is
        // hidden, and tab 0's collider is off.
        Ui.Path(root, "Tabs/0/B").SetActive(false);
        Ui.Path(root, "Tabs/1/A").SetActive(false);
        Ui.Path(root, "S1").SetActive(false);
        Ui.Get<Collider>(root, "Tabs/0").enabled = false;
        UIMysteriousShopComponent ui = Ui.Add<UIMysteriousShopComponent>(root, "labs=" + string.Join(",", labs), "btns=B0", "spts=S0,S1,S2",
            "listener=" + string.Join(",", listeners), "Tip=Tip");
        root.SetActive(true);

        // Seventeen texts, t0 to t16, which Show places by position.
        List<string> texts = Enumerable.Range(0, 17).Select(i => "t" + i).ToList();
        // The two handlers are expected to land on listeners E11 and E16; the refresh callback
        // goes to B0.
        ui.Show(Log("refresh"), texts, null, (UIEventListener.VoidDelegate)(go => log.Add("E11")), null, (UIEventListener.VoidDelegate)(go => log.Add("E16")), 1);
        ui.m_reqDelegate = () => log.Add("request");
        ui.showPoint = () => log.Add("red point");
        // A one-second count-down whose text is shown in L4 while it runs.
        ui.SetCountDown(1f, "Refresh soon");
        // Maps label to text: L2 and L3 show t0 and t1, L4 the count-down text, L5 t4, both L0 and
        // L18 t9, L1 t10 and L16 t16.
        Assert.Equal(new[] { "t0", "t1", "Refresh soon", "t4", "t9", "t9", "t10", "t16" },
            new[] { 2, 3, 4, 5, 0, 18, 1, 16 }.Select(i => Ui.Text(root, "L" + i)));

        // Clicking tab 1 swaps the A and B nodes of both tabs, swaps S0 and S1, and moves the
        // disabled collider to tab 1.
        Ui.Click(root, "Tabs/1");
        Assert.True(Ui.On(root, "Tabs/1/A") && !Ui.On(root, "Tabs/1/B") && !Ui.On(root, "Tabs/0/A") && Ui.On(root, "Tabs/0/B"));
        Assert.True(!Ui.On(root, "S0") && Ui.On(root, "S1"));
        Assert.True(Ui.Get<Collider>(root, "Tabs/0").enabled && !Ui.Get<Collider>(root, "Tabs/1").enabled);
        // Clicking tab 0 restores the starting state.
        Ui.Click(root, "Tabs/0");
        Assert.True(Ui.On(root, "Tabs/0/A") && !Ui.On(root, "Tabs/1/A") && Ui.On(root, "S0") && !Ui.On(root, "S1"));
        Assert.True(!Ui.Get<Collider>(root, "Tabs/0").enabled && Ui.Get<Collider>(root, "Tabs/1").enabled);

        // Two seconds outlast the one-second count-down; the expected log has request and red
        // point once each, not once per frame.
        Host.RunSeconds(2f);
        // E11 and E16 reach their handlers, B0 calls refresh, and S2 hides the Tip panel without
        // logging.
        foreach (string p in new[] { "E11", "E16", "B0", "S2" }) Ui.Click(root, p);
        Assert.False(Ui.On(root, "Tip"));
        Assert.Equal(new[] { "request", "red point", "E11", "E16", "refresh" }, log);
        Assert.Empty(Host.Errors);
    }

    // The box screen shows costs, free timers and button texts and hands the four draws and
    // the close back to the logic.
    [Fact]
    public void TreasureBox_ShowsCostsAndButtonTextsAndForwardsDraws()
    {
        // Eight labels that the setters fill, in the order of the final text assertion.
        string[] labels = { "GoldOne", "GoldTen", "DiaOne", "DiaTen", "CdGold", "CdDia", "BtnGold", "BtnDia" };
        GameObject root = Scene("TreasureBox", "BuyGoldOne:UIButton", "BuyGoldTen:UIButton", "BuyDiaOne:UIButton", "BuyDiaTen:UIButton", "Close:UIEventListener");
        Ui.Build(root, labels.Select(l => l + ":UILabel").ToArray());
        UITreasureBoxComponent ui = Ui.Add<UITreasureBoxComponent>(root, "m_BuyGold_One=BuyGoldOne", "m_BuyGold_Ten=BuyGoldTen",
            "m_BuyDiamond_One=BuyDiaOne", "m_BuyDiamond_Ten=BuyDiaTen", "m_btnClose=Close", "m_textGoldOne_Cost=GoldOne", "m_textGoldTen_Cost=GoldTen",
            "m_textDiamondOne_Cost=DiaOne", "m_textDiamondTen_Cost=DiaTen", "m_textFreeCD_Gold=CdGold", "m_textFreeCD_Diamond=CdDia",
            "m_textBtnGoldOne=BtnGold", "m_textBtnDiamondOne=BtnDia");
        root.SetActive(true);
        // Activating the root is not enough: right after activation the screen is inactive again,
        // until Show.
        Assert.False(root.activeSelf);

        // Show activates the screen and binds the four draw buttons and the close listener.
        ui.Show(Log("gold 1"), Log("gold 10"), Log("diamond 1"), Log("diamond 10"), (UIEventListener.VoidDelegate)(go => log.Add("close")));
        ui.SetCost("10000", UITreasureBoxComponent.EBoxType.Gold_One);
        ui.SetCost("90000", UITreasureBoxComponent.EBoxType.Gold_Ten);
        ui.SetCost("280", UITreasureBoxComponent.EBoxType.Diamond_One);
        ui.SetCost("2520", UITreasureBoxComponent.EBoxType.Diamond_Ten);
        ui.SetFreeCD("Free in 00:10:00", UITreasureBoxComponent.EBoxType.Gold_One);
        ui.SetFreeCD("Free in 47:59:59", UITreasureBoxComponent.EBoxType.Diamond_One);
        // Gold_Ten has no free-timer label, so this text appears nowhere among the expected texts.
        ui.SetFreeCD("ignored", UITreasureBoxComponent.EBoxType.Gold_Ten);
        ui.SetButtonState("Buy one", UITreasureBoxComponent.EBoxType.Gold_One);
        ui.SetButtonState("Free", UITreasureBoxComponent.EBoxType.Diamond_One);
        Assert.True(root.activeSelf);
        // Costs and timers land in the labels for their box types, and button texts only on the
        // two single-draw buttons.
        Assert.Equal(new[] { "10000", "90000", "280", "2520", "Free in 00:10:00", "Free in 47:59:59", "Buy one", "Free" },
            labels.Select(l => Ui.Text(root, l)));

        foreach (string b in new[] { "BuyGoldOne", "BuyGoldTen", "BuyDiaOne", "BuyDiaTen", "Close" }) Ui.Click(root, b);
        Assert.Equal(new[] { "gold 1", "gold 10", "diamond 1", "diamond 10", "close" }, log);
        Assert.Empty(Host.Errors);
    }

    // A ten draw: the result asks the logic for its data, reveals the slots one by one (a
    // partner waits for its model to close), adds quality effects and then shows OK and Retry.
    [Fact]
    public void TreasureBoxResult_RevealsSlotsOneByOneThenShowsButtons()
    {
        // TRIAL_HUOBI supplies the "w" unit: 30000 shows as "3w" and 15000 as "1.5w", that is, the
        // amount divided by 10000 followed by the unit.
        Strings("AGAIN_TEN", "Ten again", "TRIAL_HUOBI", "w");
        GameObject root = Scene("BoxResult", "OK:UIButton", "Retry:UIButton", "Retry/Label:UILabel", "Cost/Value:UILabel", "Cost/Dia", "Cost/Gold",
            "Title:UILabel", "Fx3", "Fx4");
        // Cost, the buttons and the two effect templates start hidden; the assertions expect them
        // shown only after the last slot.
        Ui.Path(root, "Cost").SetActive(false);
        foreach (string p in new[] { "OK", "Retry", "Fx3", "Fx4" }) Ui.Path(root, p).SetActive(false);
        // Three slots form m_TreasureBoxItems_Ten; each starts hidden and is shown as it is
        // revealed.
        for (int i = 0; i < 3; i++)
        {
            string p = "Slot" + i;
            Ui.Build(root, p + ":UISprite+TweenScale+UIEventListener", p + "/Icon:UISprite", p + "/Name:UILabel", p + "/Num:UILabel");
            Ui.Add<UITreasureBoxItem>(Ui.Path(root, p), "m_Quality=", "m_Icon=Icon", "m_name=Name", "m_Num=Num", "m_Tween=", "m_EventListener=");
            Ui.Path(root, p).SetActive(false);
        }
        UITreasureBoxResult ui = Ui.Add<UITreasureBoxResult>(root, "m_btnOK=OK", "m_btnRetry=Retry", "m_textCost=Cost/Value",
            "m_iconZuanShiCost=Cost/Dia", "m_iconQiDaoCost=Cost/Gold", "m_title=Title", "m_TreasureBoxItems_Ten=Slot0,Slot1,Slot2", "m_qualityEffect=Fx3,Fx4");
        root.SetActive(true);

        ui.m_delegateShowModel = (id, container) => log.Add("model " + id);
        // Show calls this back for its data. It sets the cost and title, then the three slots and
        // a press handler that logs the id and the press flag.
        ui.m_delegateInitData = () =>
        {
            log.Add("init");
            ui.SetCost("2520", UITreasureBoxComponent.EBoxType.Diamond_Ten, "Ten draws");
            // The second item is a hero. Reaching it asks m_delegateShowModel for model 9 and
            // holds the reveal until CloseModel.
            ui.SetTenItemData(new List<UITreasureBoxItem.TreasureBoxItemData> {
                new UITreasureBoxItem.TreasureBoxItemData(301, 2, 30000, 301, 4, "Gold"),
                new UITreasureBoxItem.TreasureBoxItemData(9, 4, 1, 9, 3, "Hero"),
                new UITreasureBoxItem.TreasureBoxItemData(302, 2, 15000, 302, 2, "Wood") },
                (id, type, open) => log.Add("tip " + id + " " + open));
        };
        ui.Show(Log("ok"), Log("retry"));
        // Two seconds reveal slots 0 and 1; slot 2 and OK stay hidden while slot 1's model is
        // open.
        Host.RunSeconds(2f);

        Assert.Equal(new[] { "init", "model 9" }, log);
        Assert.True(Ui.On(root, "Slot1") && !Ui.On(root, "Slot2") && !Ui.On(root, "OK"));
        // Slot 0 shows its name, 30000 as "3w" and the item quality art 04.
        Assert.Equal(new[] { "Gold", "3w", "uibox_itemquality04" }, new[] { Ui.Text(root, "Slot0/Name"), Ui.Text(root, "Slot0/Num"), Sprite(root, "Slot0") });
        // The hero slot shows icon_ plus its id and the hero quality frame 03.
        Assert.Equal(new[] { "icon_9", "uibox_quality03" }, new[] { Sprite(root, "Slot1/Icon"), Sprite(root, "Slot1") });
        Assert.Equal(new[] { "Ten again", "2520", "Ten draws" }, new[] { "Retry/Label", "Cost/Value", "Title" }.Select(p => Ui.Text(root, p)));

        // Closing the model lets the reveal continue; one more second reveals slot 2, then the
        // buttons and the cost.
        ui.CloseModel();
        Host.RunSeconds(1f);
        Assert.Equal("1.5w", Ui.Text(root, "Slot2/Num"));
        // The Diamond_Ten cost shows the diamond icon and hides the gold one.
        Assert.True(Ui.On(root, "Slot2") && Ui.On(root, "OK") && Ui.On(root, "Retry") && Ui.On(root, "Cost/Dia") && !Ui.On(root, "Cost/Gold"));
        // Slot 0, whose fifth value is 4, gets a copy of Fx4, and slot 1, with 3, a copy of Fx3,
        // each as its fourth child.
        Assert.Equal(new[] { "Fx4(Clone)", "Fx3(Clone)" }, new[] { "Slot0", "Slot1" }.Select(p => root.transform.Find(p).GetChild(3).name));
        // Slot 2, whose fifth value is 2, gets no effect copy and keeps its three children.
        Assert.Equal(3, root.transform.Find("Slot2").childCount);

        // Pressing slot 1 calls the handler from SetTenItemData with id 9 and true.
        Ui.Press(root.transform.Find("Slot1").gameObject, true);
        Ui.Click(root, "Retry");
        Ui.Click(root, "OK");
        Assert.Equal(new[] { "init", "model 9", "tip 9 True", "retry", "ok" }, log);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Builds the limited-time hero screen with texts for its labels and returns it active, for
    /// both tests below.
    /// </summary>
    static UILimitTimeHeroComponent LimitHero()
    {
        // The hour, minute and second units build "1h2m5s"; the discount and free texts are
        // suffixes placed after their numbers.
        Strings("LIMITTIMEHERO_01", "How it works", "LIMITTIMEHERO_CALLHEROTIME", "Ends in ", "STR_HOUR", "h", "STR_MIN", "m", "STR_SECEND", "s",
            "LIMITTIMEHERO_DISCOUNT", " off", "LIMITTIMEHERO_08", " to free", "LIMITTIMEHERO_SCORE", "Score ", "LIMITTIMEHERO_RANK", "Rank ");
        GameObject root = Scene("LimitHero", "UIButtonAtlas/CallOnce:UIButton", "UIButtonAtlas/CallOnce/buyvalue:UILabel", "UIButtonAtlas/CallTen:UIButton",
            "UIButtonAtlas/CallTen/buyvalue:UILabel", "Close:UIButton", "Shop:UIButton", "Help:UIButton", "InfoPanel/BLACK - BG:UIButton", "InfoPanel/Text:UILabel",
            "UILabel/Info:UILabel", "UILabel/NotCanFiveStarStr/Pre:UILabel", "UILabel/NotCanFiveStarStr/CenterLabel:UILabel",
            "UILabel/NotCanFiveStarStr/CenterLabel/Last:UILabel", "Head:UIButton", "Head/Icon:UISprite", "Head/Name:UILabel", "Head/Frame:UISprite+UIButton",
            "Head/Stars:UIGrid", "Head/Stars/1", "Head/Stars/2", "Head/Stars/3", "Head/Stars/4", "Rewards:UITable", "Ranks:UIGrid",
            "Tpl/One/Icon:UISprite", "Tpl/One/Reward:UILabel", "Tpl/Two/Icon:UISprite", "Tpl/Two/From:UILabel", "Tpl/Two/To:UILabel", "Tpl/Two/Reward:UILabel",
            "Tpl/Rank/Icon:UISprite", "Tpl/Rank/Name:UILabel", "Tpl/Rank/Score:UILabel", "Tpl/Rank/No:UILabel", "Time:UILabel", "OnceInfo:UILabel",
            "TenInfo:UILabel", "Discount:UILabel", "Free:UILabel", "OnceCost:UILabel", "OnceIcon", "FiveNow", "FiveIn/Num:UILabel", "Score:UILabel", "Rank:UILabel");
        // Templates under Tpl stay hidden, so only the filled copies show.
        Ui.Path(root, "Tpl").SetActive(false);
        Ui.Add<UIStarLv>(Ui.Path(root, "Head/Stars"), "m_stars=1,2,3,4", "m_grid=");
        Ui.Add<UILimitHeroItemContainer>(Ui.Path(root, "Head"), "m_heroIcon=Icon", "m_heroNameLabel=Name", "m_heroFrame=Frame", "m_heroStar=Stars");
        Ui.Add<UILimitHeroRankItem>(Ui.Path(root, "Tpl/One"), "m_rankIcon=Icon", "m_lastLabel=Reward");
        Ui.Add<UILimitHeroRankItem>(Ui.Path(root, "Tpl/Two"), "m_rankIcon=Icon", "m_preRankLabel=From", "m_lastRankLabel=To", "m_lastLabel=Reward");
        Ui.Add<UILimitHeroScoreRankItem>(Ui.Path(root, "Tpl/Rank"), "m_rankIcon=Icon", "m_nameLabel=Name", "m_scoreLabel=Score", "m_scoreRankLabel=No");
        Ui.Add<LoopScrollView_ZX>(Ui.Path(root, "Ranks"));
        UILimitTimeHeroComponent ui = Ui.Add<UILimitTimeHeroComponent>(root, "m_callHeroOnce=UIButtonAtlas/CallOnce", "m_callHeroTen=UIButtonAtlas/CallTen",
            "m_closeButton=Close", "m_goToShop=Shop", "m_wenHao=Help", "m_heroHeadContainer=Head", "m_infoPanel=InfoPanel", "m_infoText=InfoPanel/Text",
            "m_rankRewardGrid=Rewards", "m_rankRewardItemOne=Tpl/One", "m_rankRewardItemTwo=Tpl/Two", "m_scroeRankGrid=Ranks", "m_scroeRankItem=Tpl/Rank",
            "m_activeTime=Time", "m_callHeroOnceInfoLabel=OnceInfo", "m_callHeroTenInfoLabel=TenInfo", "m_discountLabel=Discount",
            "m_freeDiamondOnceLabel=Free", "m_dimaondOnceLabel=OnceCost", "m_freeDiamondOnceIcon=OnceIcon", "m_callGetFiveStarHeroGo=FiveNow",
            "m_fiveStarHeroStrGo=FiveIn", "m_getFiveStarHeroNeedNumLabel=FiveIn/Num", "m_curScoreLabel=Score", "m_curRankLabel=Rank");
        root.SetActive(true);
        return ui;
    }

    // The logic opens the event, fills rewards, ranking, hero, costs and timers and adds the
    // button handlers; the player summons and reads the rules.
    [Fact]
    public void LimitTimeHero_ShowsEventAndRanksAndForwardsSummons()
    {
        UILimitTimeHeroComponent ui = LimitHero();
        GameObject root = ui.gameObject;
        ui.Show();
        EventDelegate.Add(ui.m_callHeroOnce.onClick, Log("once"));
        EventDelegate.Add(ui.m_callHeroTen.onClick, Log("ten"));
        // Rank 1 to 1 uses the one-rank template with the "frist" icon; 4 to 10 uses the two-rank
        // template, showing From 4 and To 10.
        ui.AddRankRewardItem(1, 1, 1, "500 gems");
        ui.AddRankRewardItem(4, 4, 10, "100 gems");
        // The rank 1 row shows an icon and hides its number; the rank 5 row hides the icon and
        // shows 5.
        ui.AddRankingItem(1, "Ann", 900);
        ui.AddRankingItem(5, "Bob", 300);
        // Expects icon_9 art, quality frame 05 and three of the four stars on.
        ui.UpdataHeroContainer("Hero", 9, 5, 3);
        // 3725 seconds are 1 h, 2 min and 5 s, giving "Ends in 1h2m5s"; the following call with 0
        // is expected to leave that text in place.
        ui.UpdateActiveEndTime(3725, false);
        ui.UpdateActiveEndTime(0, false);
        // 85 shows as "8.5 off", and 2520 as the ten-summon cost.
        ui.UpdateDimondTen(2520, 85);
        // 3725 seconds also give the "01:02:05 to free" timer. While it runs, the free label is
        // hidden and the cost icon is shown with 280.
        ui.UpdateDimondOnce(3725, 280);
        // Three summons to go show the FiveIn count and hide FiveNow.
        ui.CallAgainGetFreeHeroNum(3);
        ui.UpdateScoreAndRanking(900, 1);
        ui.ShowInfoPanel("Rules");
        Ui.Frames(1);

        // LIMITTIMEHERO_01's text is expected in UILabel/Info.
        Assert.Equal("How it works", Ui.Text(root, "UILabel/Info"));
        Transform one = ui.m_rankRewardGrid.transform.GetChild(0), two = ui.m_rankRewardGrid.transform.GetChild(1);
        Assert.Equal(new[] { "frist", "500 gems", "4", "10", "100 gems" }, new[] { one.Find("Icon").GetComponent<UISprite>().spriteName,
            Ui.Text(one.gameObject, "Reward"), Ui.Text(two.gameObject, "From"), Ui.Text(two.gameObject, "To"), Ui.Text(two.gameObject, "Reward") });
        GameObject ann = ui.m_scroeRankGrid.transform.GetChild(0).gameObject, bob = ui.m_scroeRankGrid.transform.GetChild(1).gameObject;
        Assert.True(Ui.On(ann, "Icon") && !Ui.On(ann, "No") && !Ui.On(bob, "Icon") && Ui.On(bob, "No"));
        Assert.Equal(new[] { "Ann", "900", "Bob", "300", "5" }, new[] { Ui.Text(ann, "Name"), Ui.Text(ann, "Score"), Ui.Text(bob, "Name"),
            Ui.Text(bob, "Score"), Ui.Text(bob, "No") });
        Assert.Equal(new[] { "icon_9", "uibox_quality05", "Hero" }, new[] { Sprite(root, "Head/Icon"), Sprite(root, "Head/Frame"), Ui.Text(root, "Head/Name") });
        Assert.Equal(3, root.transform.Find("Head/Stars").Cast<Transform>().Count(t => t.gameObject.activeSelf));
        Assert.Equal(new[] { "Ends in 1h2m5s", "8.5 off", "2520", "01:02:05 to free", "280", "3", "Score 900", "Rank 1", "Rules" },
            new[] { "Time", "Discount", "TenInfo", "OnceInfo", "OnceCost", "FiveIn/Num", "Score", "Rank", "InfoPanel/Text" }.Select(p => Ui.Text(root, p)));
        Assert.True(!Ui.On(root, "Free") && Ui.On(root, "OnceIcon") && Ui.On(root, "FiveIn") && !Ui.On(root, "FiveNow") && Ui.On(root, "InfoPanel"));

        ui.CloseInfoPanel();
        Ui.Click(root, "UIButtonAtlas/CallOnce");
        Ui.Click(root, "UIButtonAtlas/CallTen");
        Assert.False(Ui.On(root, "InfoPanel"));
        Assert.Equal(new[] { "once", "ten" }, log);
        Assert.Empty(Host.Errors);
    }

    // Closing drops the rows with their caches, so a reopened event shows only the rows filled again.
    [Fact]
    public void LimitTimeHero_ReopenedEventShowsOnlyTheNewRows()
    {
        UILimitTimeHeroComponent ui = LimitHero();
        ui.Show();
        ui.AddRankRewardItem(1, 1, 1, "500 gems");
        ui.AddRankingItem(1, "Ann", 900);
        // Three frames let the close finish before the event is reopened.
        ui.Close();
        Ui.Frames(3);
        ui.Show();
        ui.AddRankRewardItem(1, 1, 1, "600 gems");
        ui.AddRankingItem(1, "Bob", 950);
        Ui.Frames(1);

        // Only the rows added after reopening remain; nothing from the first fill shows.
        Assert.Equal(new[] { "600 gems" }, ui.m_rankRewardGrid.transform.Cast<Transform>().Select(t => Ui.Text(t.gameObject, "Reward")));
        Assert.Equal(new[] { "Bob" }, ui.m_scroeRankGrid.transform.Cast<Transform>().Select(t => Ui.Text(t.gameObject, "Name")));
    }

    // The panda screen shows the logic's demand text and hands quit and enter back; the secret
    // order's four tabs and close go back to the logic.
    [Fact]
    public void PandaAndSecretOrder_ForwardTheirButtons()
    {
        GameObject root = Scene("Panda", "Quit:UIButton", "Enter:UIButton", "Demand:UILabel",
            "Order/Login:UIButton", "Order/Double:UIButton", "Order/Goal:UIButton", "Order/Half:UIButton", "Order/Close:UIButton");
        UIPandaComponent panda = Ui.Add<UIPandaComponent>(root, "m_Quit=Quit", "m_Enter=Enter", "m_demand=Demand");
        UITianhuiSecretOrderComponent order = Ui.Add<UITianhuiSecretOrderComponent>(Ui.Path(root, "Order"), "m_btn_login=Login", "m_btn_double=Double",
            "m_btn_goal=Goal", "m_btn_half=Half", "m_Close=Close");
        root.SetActive(true);
        panda.Init(Calls("Quit", "Enter"));
        // The test expects only the first string in Demand.
        panda.SetStr(new List<string> { "Level 30 needed", "unused" });
        // The keys differ from the button names; the click order below maps each button to its
        // key.
        order.Init(Calls("LoginReward", "DoubleActivity", "WeeklyGoal", "HalfBuy", "Close"));

        Assert.Equal("Level 30 needed", Ui.Text(root, "Demand"));
        foreach (string b in new[] { "Enter", "Quit", "Order/Login", "Order/Goal", "Order/Half", "Order/Double", "Order/Close" }) Ui.Click(root, b);
        // Login, Goal, Half and Double log LoginReward, WeeklyGoal, HalfBuy and DoubleActivity in
        // click order, showing each button bound to its own key.
        Assert.Equal(new[] { "Enter", "Quit", "LoginReward", "WeeklyGoal", "HalfBuy", "DoubleActivity", "Close" }, log);
    }
}
