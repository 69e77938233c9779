// Account, main screens, bag and items: each test builds the part of the screen's prefab
// that the test touches, drives it as the logic and the player do, and reads what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the account, main-menu, bag and item screens under xUnit, one screen per test. Each test
/// builds a small hierarchy with Ui.Make, Ui.Build or Ui.Add and wires the screen component's
/// callbacks to closures that append to a list. It then clicks, presses, steps frames or simulated
/// seconds through Ui and Host, and checks labels, sprites, active flags and the exact order of the
/// logged calls. Several tests overwrite static delegates on LogicHelper and UILogicHelper, such as
/// the UI-string and atlas lookups, so each test sets the ones it reads itself. Every test ends by
/// requiring Host.Errors to be empty, so anything Host records as an error during the run fails the
/// test.
/// </summary>
public class AccountAndItemsTests : LogicLookups
{
    // The paths dir/0 … dir/n-1, as Ui.Add takes them for an array field.
    static string Row(string dir, int n) { return string.Join(",", Enumerable.Range(0, n).Select(i => dir + "/" + i)); }

    // A Hashtable of EventDelegate.Callback by key, each logging its key.
    static Hashtable Callbacks(List<string> log, params string[] keys)
    {
        // Duplicate keys overwrite each other, leaving one callback per key.
        Hashtable table = new Hashtable();
        // Each lambda captures its own loop variable, since C# gives a foreach variable a fresh
        // copy per iteration. The log therefore records which key's handler ran, and tests compare
        // it with the expected key order.
        foreach (string key in keys) table[key] = (EventDelegate.Callback)(() => log.Add(key));
        return table;
    }


    /// <summary>
    /// Checks both directions: texts and the server state passed into UILoginComponent land on
    /// their labels and sprite, and button clicks reach the three Init callbacks in click order.
    /// </summary>
    [Fact]
    public void Login_ButtonsReachTheLogicAndServerShows()
    {
        // A spec with an empty path before the colon puts the component on the root itself, which
        // is why GetComponent on root finds it next.
        GameObject root = Ui.Make("UILogin",
            "Login/btn_Accout Management:UIButton", "Login/btn_Accout Management/Label:UILabel",
            "Login/btn_Login:UIButton", "Login/btn_Logout:UIButton", "Login/btn_Select Server:UIButton",
            "Login/btn_Select Server/State:UISprite", "Login/btn_Select Server/Label:UILabel",
            "Login/btn_Select Server/Label_Enter:UILabel", "Register:UIRegisterComponent", ":UILoginComponent");
        UILoginComponent login = root.GetComponent<UILoginComponent>();
        var calls = new List<string>();
        // The Init arguments are ordered login, server list, logout; the final assertion relies on
        // the Select Server click logging "servers".
        login.Init(() => calls.Add("login"), () => calls.Add("servers"), () => calls.Add("logout"));
        login.SetStr("Enter", "Change server", "Account");
        // The second argument 1 is the state expected to show the sprite named server_packed.
        login.SetServerLabel("S2 Harbor", 1);

        Assert.Equal("Change server", Ui.Text(root, "Login/btn_Select Server/Label_Enter"));
        Assert.Equal("Account", Ui.Text(root, "Login/btn_Accout Management/Label"));
        Assert.Equal("S2 Harbor", Ui.Text(root, "Login/btn_Select Server/Label"));
        Assert.Equal("server_packed", Ui.Get<UISprite>(root, "Login/btn_Select Server/State").spriteName);

        Ui.Click(root, "Login/btn_Select Server");
        Ui.Click(root, "Login/btn_Login");
        Ui.Click(root, "Login/btn_Logout");
        // While the buttons are disabled the login click logs nothing and the UIButton reports
        // Disabled. Re-enabling lets the last click through, so the log holds exactly two "login"
        // entries.
        login.SetButtonEnable(false);
        Ui.Click(root, "Login/btn_Login");
        Assert.Equal(UIButtonColor.State.Disabled, Ui.Get<UIButton>(root, "Login/btn_Login").state);
        login.SetButtonEnable(true);
        Ui.Click(root, "Login/btn_Login");

        Assert.Equal(new[] { "servers", "login", "logout", "login" }, calls);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The register screen reads the id and password at click time and hands them to whichever
    /// callback matches the button.
    /// </summary>
    [Fact]
    public void Register_HandsIdAndPasswordToTheLogic()
    {
        GameObject root = Ui.Make("Register", "BG/Title/Label:UILabel", "BG/id:UILabel", "BG/id/Input:UIInput",
            "BG/id/Label:UILabel", "BG/pass:UILabel", "BG/pass/Input:UIInput", "BG/pass/Label:UILabel",
            "BG/Register:UIButton", "BG/Register/Label:UILabel", "BG/LoginBtn:UIButton", "BG/Close:UIButton",
            ":UIRegisterComponent");
        UIRegisterComponent reg = root.GetComponent<UIRegisterComponent>();
        var got = new List<string>();
        // The same login delegate goes to both Init calls, so only the register callback changes
        // between them.
        UIRegisterComponent.RegisterDelegate onLogin = (id, pass) => got.Add("login " + id + "/" + pass);
        reg.Init(null, onLogin);
        Ui.Click(root, "BG/Register");          // no register callback yet: the click is ignored
        // The second Init supplies the register callback that the earlier click lacked.
        reg.Init((id, pass) => got.Add("register " + id + "/" + pass), onLogin);
        // The strings fill labels by index: "Password" goes to BG/pass, "6-16 letters" to the id
        // hint, and "Sign up" to the Register button label, as the assertions below check.
        reg.SetStr(new List<string> { "Account", "ID", "Password", "6-16 letters", "Sign up" });
        // The login click that follows reports exactly this account and password.
        reg.SetAccount("mira", "pw1");
        Ui.Click(root, "BG/LoginBtn");
        // Register picks up whatever the two UIInput values hold when it is clicked, so these
        // writes decide the "register tomas/pw2" entry.
        Ui.Get<UIInput>(root, "BG/id/Input").value = "tomas";
        Ui.Get<UIInput>(root, "BG/pass/Input").value = "pw2";
        Ui.Click(root, "BG/Register");

        Assert.Equal(new[] { "login mira/pw1", "register tomas/pw2" }, got);
        Assert.Equal("Password", Ui.Text(root, "BG/pass"));
        Assert.Equal("6-16 letters", Ui.Text(root, "BG/id/Label"));
        Assert.Equal("Sign up", Ui.Text(root, "BG/Register/Label"));
        // Close deactivates the root and also empties the id input, as the last checks show.
        Ui.Click(root, "BG/Close");
        Assert.False(root.activeSelf);
        Assert.Equal("", Ui.Get<UIInput>(root, "BG/id/Input").value);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Two server rows must each show their own data, with no values leaking between instances.
    /// </summary>
    [Fact]
    public void ServerList_RecentServerRowsShowTheirData()
    {
        GameObject root = Ui.Make("ServerList", "Recent/Row/ServerName:UILabel", "Recent/Row/State:UILabel",
            "Recent/Row/RoleName:UILabel", "Recent/Row/RoleHead:UISprite", "Recent/Row:UIServerItem");
        // NGUITools.AddChild clones the existing Row under Recent, giving a second UIServerItem
        // with the same child layout.
        GameObject second = NGUITools.AddChild(Ui.Path(root, "Recent"), Ui.Path(root, "Recent/Row"));
        // The ItemData arguments are server name, state, role name and head id. The head id
        // appears as the sprite name in decimal text, for example 1001 becomes "1001".
        Ui.Get<UIServerItem>(root, "Recent/Row").SetData(new UIServerItem.ItemData("S1 Dawn", "Busy", "Kora", 1001));
        second.GetComponent<UIServerItem>().SetData(new UIServerItem.ItemData("S7 Ember", "New", "Ilse", 1002));

        Assert.Equal("S1 Dawn", Ui.Text(root, "Recent/Row/ServerName"));
        Assert.Equal("Busy", Ui.Text(root, "Recent/Row/State"));
        Assert.Equal("Kora", Ui.Text(root, "Recent/Row/RoleName"));
        Assert.Equal("1001", Ui.Get<UISprite>(root, "Recent/Row/RoleHead").spriteName);
        Assert.Equal("Ilse", Ui.Text(second, "RoleName"));
        Assert.Equal("1002", Ui.Get<UISprite>(second, "RoleHead").spriteName);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Loading_CurtainClosesThenOpensAndHides()
    {
        // The root carries UIRoot and UIRootScale_ZX; the two curtain halves are UITextures under
        // Loading.
        GameObject uiRoot = Ui.Make("UI Root", ":UIRoot+UIRootScale_ZX", "Loading/left:UITexture", "Loading/right:UITexture");
        Ui.Frames(1);   // the root's Start fixes the UI size the curtain reads: 1024 high, 1817 wide on 1136x640
        GameObject panel = Ui.Path(uiRoot, "Loading");
        UITexture left = Ui.Get<UITexture>(uiRoot, "Loading/left"), right = Ui.Get<UITexture>(uiRoot, "Loading/right");
        // Ui.Add sets m_w1 to the left half and m_w2 to the right, resolving the paths relative to
        // the panel.
        UILoadingComponent loading = Ui.Add<UILoadingComponent>(panel, "m_w1=left", "m_w2=right");

        // Once the component is added the panel is hidden. Each half is 908 wide and 1024 high,
        // parked at (-908,-200) and (908,200).
        Assert.False(panel.activeSelf);
        Assert.Equal(908, left.width);
        Assert.Equal(1024, right.height);
        Assert.Equal(new Vector3(-908, -200, 0), left.transform.localPosition);
        Assert.Equal(new Vector3(908, 200, 0), right.transform.localPosition);

        // The first SetCurtain shows the panel and draws the halves in. After 0.6 s the left half
        // is part way, between -600 and -300, and by 1.4 s both sit at zero.
        loading.SetCurtain();
        Assert.True(panel.activeSelf);
        Host.RunSeconds(0.6f);
        Assert.InRange(left.transform.localPosition.x, -600f, -300f);
        Host.RunSeconds(0.8f);
        Assert.Equal(Vector3.zero, left.transform.localPosition);
        Assert.Equal(Vector3.zero, right.transform.localPosition);

        // Called again while the curtain is closed, SetCurtain runs the opposite way. After 1.5 s
        // the left half is back at its start position and the panel is hidden.
        loading.SetCurtain();
        Host.RunSeconds(1.5f);
        Assert.Equal(new Vector3(-908, -200, 0), left.transform.localPosition);
        Assert.False(panel.activeSelf);       // hidden as soon as the left half, which reports, is open
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The banner fires m_delegateShow two seconds in, scrolls the text across the clip and calls
    /// the Show callback once the scroll ends.
    /// </summary>
    [Fact]
    public void Announcement_TextScrollsAcrossAndReportsBack()
    {
        GameObject root = Ui.Make("Announcement", "Frame:UISprite", "Frame/Clip:UIPanel", "Frame/Clip/Text:UILabel+TweenPosition");
        UILabel text = Ui.Get<UILabel>(root, "Frame/Clip/Text");
        // The tween starts disabled so that only the banner sets it up and starts it.
        text.GetComponent<TweenPosition>().enabled = false;
        // These two widths, text 200 and frame 400, give the 370 to -370 range checked against the
        // tween duration.
        text.width = 200;
        Ui.Get<UISprite>(root, "Frame").width = 400;
        UIAnnouncementComponent banner = Ui.Add<UIAnnouncementComponent>(root, "m_Text=Frame/Clip/Text");
        var calls = new List<string>();
        // m_delegateShow logs "show"; the callback passed to Show logs "scrolled".
        banner.m_delegateShow = () => calls.Add("show");
        banner.Show((EventDelegate.Callback)(() => calls.Add("scrolled")));
        banner.ShowInfo("Maintenance tonight");

        Assert.Equal("Maintenance tonight", text.text);
        Assert.Equal(740f / 90f, text.GetComponent<TweenPosition>().duration, 3);   // from 370 to -370 at 90 px/s
        Host.RunSeconds(2.5f);
        Assert.Equal(new[] { "show" }, calls);   // two seconds after the banner starts
        // The text moves from the start: 370 - 90 x 2.5 = 145, which falls inside the 130 to 160
        // window.
        Assert.InRange(text.transform.localPosition.x, 130f, 160f);
        // At 9 s in total the 740 / 90 ≈ 8.22 s tween has finished, so "scrolled" has been logged
        // and the text rests at -370.
        Host.RunSeconds(6.5f);
        Assert.Equal(new[] { "show", "scrolled" }, calls);
        Assert.Equal(-370f, text.transform.localPosition.x);

        // Ui.Closed gives a close callback that appends "closed" and its argument to the list;
        // within two frames the banner is hidden and the argument is False.
        banner.Close(Ui.Closed(calls));
        Ui.Frames(2);
        Assert.False(root.activeSelf);
        Assert.Equal("closed False", calls.Last());
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The notice clones a template line per text, stacks the copies downward and routes url clicks
    /// to a link handler.
    /// </summary>
    [Fact]
    public void Notice_StacksLinesDownwardAndHandsLinksBack()
    {
        GameObject root = Ui.Make("Notice", "Title:UILabel", "Close:UIButton", "Scroll View:UIScrollView+UIPanel",
            "Scroll View/Content/line:UILabel+OpenMyURLFuncComponent");
        GameObject line = Ui.Path(root, "Scroll View/Content/line");
        line.GetComponent<UILabel>().height = 40;
        // The template is deactivated, so counting the active children of Content yields only the
        // shown lines.
        line.SetActive(false);
        UINoticeCompoent notice = Ui.Add<UINoticeCompoent>(root, "m_item=Scroll View/Content/line", "m_close=Close", "m_Title=Title", "m_scrollview=Scroll View");
        var calls = new List<string>();
        // Show takes the close callback, the title, the lines, then the link handler, which
        // receives the clicked line's game object.
        notice.Show((EventDelegate.Callback)(() => calls.Add("close")), "News",
            new List<string> { "Version 1.2 is out", "See [url=notice/42]the patch notes[/url]" },
            (OpenMyURLFuncComponent.VoidDelegate)(go => calls.Add("link " + go.GetComponent<OpenMyURLFuncComponent>().url)));

        List<Transform> rows = Ui.Path(root, "Scroll View/Content").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
        Assert.Equal(2, rows.Count);
        Assert.Equal("Version 1.2 is out", rows[0].GetComponent<UILabel>().text);
        // The first line starts at (-543, 5), and each following line sits under the previous one.
        Assert.Equal(new Vector3(-543, 5, 0), rows[0].localPosition);
        Assert.Equal(new Vector3(-543, -65, 0), rows[1].localPosition);   // 30 below the first line's 40
        // Clicking the second line, whose text carries a url tag, calls the link handler with that
        // line. The handler reads the OpenMyURLFuncComponent url "notice/42".
        Ui.Click(rows[1].gameObject);
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "link notice/42", "close" }, calls);

        // A second Show with one line and a null link handler leaves exactly one active row, so
        // rows from the earlier call are no longer active.
        notice.Show((EventDelegate.Callback)(() => { }), "News", new List<string> { "Maintenance" }, null);
        rows = Ui.Path(root, "Scroll View/Content").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
        Assert.Equal("Maintenance", rows.Single().GetComponent<UILabel>().text);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Buttons, money presses and the reward countdown of the main menu reach the logic through the
    /// Init table and the menu's own delegates.
    /// </summary>
    [Fact]
    public void MainMenu_ButtonsCallTheLogicAndTheCountdownShowsTheReward()
    {
        var specs = new List<string> { "Cam:Camera", "Tex:UITexture", "Models:UIRenderQueue_v2", "Mult:UILabel" };
        // Twenty-eight function buttons are built. Numbers 14, 17 and 19 also carry a
        // UIEventListener, and clicking them logs reward, recharge and multcharge in that order.
        for (int i = 0; i < 28; i++) specs.Add("func/" + i + ":UIButton" + (i == 14 || i == 17 || i == 19 ? "+UIEventListener" : ""));
        for (int i = 0; i < 8; i++) specs.Add("bottom/" + i + ":UIButton");
        // The four money labels get listeners because the menu reports presses on them, not
        // clicks.
        for (int i = 0; i < 4; i++) specs.AddRange(new[] { "right/" + i + ":UIButton", "money/" + i + ":UILabel+UIEventListener" });
        for (int i = 0; i < 3; i++) specs.Add("hide/" + i + ":UIButton");
        for (int i = 0; i < 6; i++) specs.Add("txt/" + i + ":UILabel");
        // The countdown label sits inside function button 24 and is hidden once the countdown
        // ends.
        specs.Add("func/24/Time:UILabel+AutoCountDownUILabel");
        GameObject root = Ui.Make("MainMenu", specs.ToArray());
        Ui.Get<AutoCountDownUILabel>(root, "func/24/Time").m_LabelObject = Ui.Path(root, "func/24/Time");
        // Row expands each array field into its numbered paths, for example "func/0,…,func/27".
        // The lambda sets the text that the countdown shows when it ends.
        UIMainMenuComponent menu = Ui.Add<UIMainMenuComponent>(root, m => m.m_strCanGot = "Reward ready",
            "funcBtns=" + Row("func", 28), "bottomBtns=" + Row("bottom", 8), "rightBtns=" + Row("right", 4), "hideBtns=" + Row("hide", 3),
            "moneyLab=" + Row("money", 4), "uiTxt=" + Row("txt", 6), "m_modelCamera=Cam", "m_renderTexture=Tex",
            "m_objEffect=Models", "m_modelRoot=Models", "text_multcharge=Mult");
        // Setup links the model camera to the render texture: the camera's target is the very
        // texture the UITexture shows.
        Assert.Same(menu.m_modelCamera.targetTexture, menu.m_renderTexture.mainTexture);
        var calls = new List<string>();
        // With this lookup any string the menu fetches shows its key, so "ui:MULTCHARGE" proves
        // which key was requested.
        LogicHelper.GetUIString = key => "ui:" + key;
        string[] keys = { "Show", "Hero", "Friend", "Mail", "Bag", "Xunzhang", "HeroRecord", "Faction", "MiLing", "treasure",
            "Task", "Paihangbang", "Diamond", "Money", "Power", "Energy", "Head", "Vip", "Gift", "Activity", "Tiro",
            "UnderGround", "Fight", "JingPai", "MeiRiBang", "BCGift", "LimitHero", "WorldBoss", "Auto", "Chat", "Daliy",
            "VipShop", "Online", "TianHuiSecret", "ThRoundTurner", "SecondRecharge" };
        // Callbacks maps each name in keys to a logging handler. The press delegate logs the
        // object name and the down flag, and the fourth string of the list lands on txt/4.
        menu.Init(Callbacks(calls, keys), (go, down) => calls.Add("press " + go.name + " " + down), new List<string> { "a", "b", "c", "Week online" });
        menu.m_rewardDelegate = () => calls.Add("reward");
        menu.m_rechargeDelegate = () => calls.Add("recharge");
        menu.m_multchargeDelegate = () => calls.Add("multcharge");
        menu.m_delegate = () => calls.Add("check");
        menu.Show();
        menu.SetGifBtn(new LevelGifItem.LevelGifStruct(1, 2, "Gift", "7", "3"));   // no LevelGifItem on the button: nothing happens

        // The click order maps bottom/4 to Bag, hide/2 to Hero and func/23 to VipShop, and the
        // next three buttons to the menu's own delegates. Pressing money/2 then logs "press 2
        // True".
        foreach (string path in new[] { "bottom/4", "hide/2", "func/23", "func/14", "func/17", "func/19" }) Ui.Click(root, path);
        Ui.Press(Ui.Path(root, "money/2"), true);
        Assert.Equal(new[] { "Bag", "Hero", "VipShop", "reward", "recharge", "multcharge", "press 2 True" }, calls);
        Assert.Equal("ui:MULTCHARGE", menu.text_multcharge.text);
        Assert.Equal("Week online", Ui.Text(root, "txt/4"));

        GameObject model = new GameObject("Hero");
        // AddModel reparents the model under m_modelRoot.
        menu.AddModel(model);
        Assert.Same(menu.m_modelRoot.transform, model.transform.parent);
        calls.Clear();
        // CheckDataChange repeats on a one-second interval and calls m_delegate, which logs
        // "check".
        menu.CInvokeRepeating("CheckDataChange", 1f);
        // With two seconds on the counter, txt/5 is still empty. At 2.5 s it shows m_strCanGot and
        // the Time label is inactive.
        menu.m_countDownLabel.CountSeconds = 2;
        Assert.Equal("", Ui.Text(root, "txt/5"));
        Host.RunSeconds(2.5f);
        Assert.Equal("Reward ready", Ui.Text(root, "txt/5"));
        Assert.False(Ui.On(root, "func/24/Time"));
        // After the cancel, two more seconds add no checks: the count stays at the three logged
        // while the repeat was running.
        menu.CCanelInvoke("CheckDataChange");
        Host.RunSeconds(2f);
        Assert.Equal(3, calls.Count(c => c == "check"));
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The chat input's hint follows the selected channel, and the hint list comes from Init or,
    /// when Init gets none, from m_uiListStr.
    /// </summary>
    [Fact]
    public void Chat_SendsAndSwitchesTheHintWithTheChannel()
    {
        GameObject root = Ui.Make("Chat", "Send:UIButton", "Close:UIButton", "Channel:UIPopupList", "Input:UIInput");
        UIPopupList channel = Ui.Get<UIPopupList>(root, "Channel");
        channel.items = new List<string> { "All", "World", "Private" };
        UIChatComponent chat = root.AddComponent<UIChatComponent>();
        chat.btn_Send = Ui.Get<UIButton>(root, "Send"); chat.btn_Close = Ui.Get<UIButton>(root, "Close");
        chat.m_listType = channel; chat.m_inputField = Ui.Get<UIInput>(root, "Input");
        // OnChangeSelect only runs when it is on the popup's onChange, so without this line the
        // hint would never follow the channel.
        EventDelegate.Add(channel.onChange, chat.OnChangeSelect);   // as the prefab's popup list calls it
        var calls = new List<string>();
        // With hints given, "Private" selects the second hint and "World" the first.
        chat.Init(Callbacks(calls, "SendMessage", "Close"), new List<string> { "Say something", "Whisper to a friend" });

        channel.value = "Private";
        Assert.Equal("Whisper to a friend", chat.m_inputField.defaultText);
        channel.value = "World";
        Assert.Equal("Say something", chat.m_inputField.defaultText);
        Ui.Click(root, "Send");
        Ui.Click(root, "Close");
        Assert.Equal(new[] { "SendMessage", "Close" }, calls);
        // The second Init passes no hints, so the list set here is used, and "Private" shows its
        // second entry, "Secret".
        chat.m_uiListStr = new List<string> { "Hint", "Secret" };   // the prefab's own hints, kept when Init gets none
        chat.Init(Callbacks(calls, "SendMessage", "Close"));
        channel.value = "Private";
        Assert.Equal("Secret", chat.m_inputField.defaultText);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Profile buttons, the two masks and the rename buttons each reach their own callback, in
    /// click order.
    /// </summary>
    [Fact]
    public void RoleInformation_ButtonsAndMasksReachTheLogic()
    {
        string[] keys = { "ExChange", "Resetname", "Notice", "VIP", "Instal", "Association", "Service", "Close" };
        // Mask and Settings/Mask have no component spec. They are plain objects, yet clicks on
        // them still reach the close delegates.
        GameObject root = Ui.Make("Profile", keys.Select(k => k + ":UIButton").Concat(new[] { "Mask", "Settings/Mask",
            "Rename/Quit:UIButton", "Rename/Sure:UIButton", "Rename/Shaizi:UIButton" }).ToArray());
        var calls = new List<string>();
        UIRoleInformationComponent info = root.AddComponent<UIRoleInformationComponent>();
        Func<string, UIButton> b = p => Ui.Get<UIButton>(root, p);
        info.m_btn_ExChange = b("ExChange"); info.m_btn_ResetName = b("Resetname"); info.m_btn_Notice = b("Notice");
        info.m_btn_VIP = b("VIP"); info.m_btn_Instal = b("Instal"); info.m_btn_Association = b("Association");
        info.m_btn_Service = b("Service"); info.m_close = b("Close"); info.m_Mask = Ui.Path(root, "Mask");
        info.m_delegateClose = () => calls.Add("mask");
        // Init binds each key of the table to the button of the same role; clicking in key order
        // logs the keys in that order.
        info.Init(Callbacks(calls, keys));
        // The settings component gets its own mask through m_MaskClose, resolved under Settings.
        UIRoleInstalComponent settings = Ui.Add<UIRoleInstalComponent>(Ui.Path(root, "Settings"), "m_MaskClose=Mask");
        settings.m_delegateClose = () => calls.Add("settings mask");
        UIResetNameComponent rename = root.transform.Find("Rename").gameObject.AddComponent<UIResetNameComponent>();
        rename.btn_quit = b("Rename/Quit"); rename.btn_sure = b("Rename/Sure"); rename.btn_shaizi = b("Rename/Shaizi");
        // The rename buttons are bound by the keys Quit, Sure and Shaizi.
        rename.Init(Callbacks(calls, "Quit", "Sure", "Shaizi"));

        foreach (string key in keys) Ui.Click(root, key);
        Ui.Click(root, "Mask");
        Ui.Click(root, "Settings/Mask");
        foreach (string p in new[] { "Rename/Shaizi", "Rename/Sure", "Rename/Quit" }) Ui.Click(root, p);
        Assert.Equal(keys.Concat(new[] { "mask", "settings mask", "Shaizi", "Sure", "Quit" }), calls);
        // SetVisible deactivates the object it is given, here the Rename child.
        rename.SetVisible(Ui.Path(root, "Rename"), false);
        Assert.False(Ui.On(root, "Rename"));
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// UIInstalComponent binds nine buttons by key and fills twenty-one labels from one string
    /// list.
    /// </summary>
    [Fact]
    public void Settings_ButtonsReachTheLogicAndTextsFillTheirLabels()
    {
        // SetStr fills these labels by index in this exact order: s0 goes to the title, s10 to the
        // frame-rate number and s20 to the Quit title.
        string[] paths = { "BG/Title/Label", "BG/Sound setting", "BG/Sound setting/effect/title1", "BG/Sound setting/music/title2",
            "BG/Display setting", "BG/Display setting/performance/title", "BG/Display setting/performance/check_1/title",
            "BG/Display setting/performance/check_2/title", "BG/Display setting/performance/check_3/title",
            "BG/Display setting/playernum/p_number", "BG/Display setting/framenum/f_number",
            "BG/Display setting/show/show2/title2", "BG/Display setting/show/show1/title1", "BG/Display setting/show/show4/title4",
            "BG/Display setting/show/show3/title3", "BG/Display setting/show/show6/title6", "BG/Display setting/show/show5/title5",
            "BG/Save/title", "BG/Download/title", "BG/Relogin/title", "BG/Quit/title" };
        string[] keys = { "Close", "Addplayer", "Reduceplayer", "Addfps", "Reducefps", "Save", "Download", "Relogin", "Quit" };
        // Labels come first and the nine buttons live under BG, matching the b helper's "BG/"
        // prefix.
        GameObject root = Ui.Make("Instal", paths.Select(p => p + ":UILabel").Concat(keys.Select(k => "BG/" + k + ":UIButton")).ToArray());
        UIInstalComponent instal = root.AddComponent<UIInstalComponent>();
        Func<string, UIButton> b = k => Ui.Get<UIButton>(root, "BG/" + k);
        instal.m_close = b("Close"); instal.m_addplayer = b("Addplayer"); instal.m_reduceplayer = b("Reduceplayer");
        instal.m_addfps = b("Addfps"); instal.m_reducefps = b("Reducefps"); instal.m_save = b("Save");
        instal.m_download = b("Download"); instal.m_relogin = b("Relogin"); instal.m_quit = b("Quit");
        var calls = new List<string>();
        instal.Init(Callbacks(calls, keys));
        instal.SetStr(Enumerable.Range(0, 21).Select(i => "s" + i).ToList());

        foreach (string key in keys) Ui.Click(root, "BG/" + key);
        Assert.Equal(keys, calls);
        Assert.Equal("s0", Ui.Text(root, "BG/Title/Label"));
        Assert.Equal("s10", Ui.Text(root, "BG/Display setting/framenum/f_number"));
        Assert.Equal("s20", Ui.Text(root, "BG/Quit/title"));
        // SetVisible(false) deactivates the component's own root.
        instal.SetVisible(false);
        Assert.False(root.activeSelf);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Partner details, four equipment slots, a red dot and a notice label all come from one
    /// RoleInfo value.
    /// </summary>
    [Fact]
    public void RoleInfo_PartnerDetailsEquipsAndAttributes()
    {
        var specs = new List<string> { "Model:UITexture", "Name:UILabel", "Job:UILabel", "Lv:UILabel", "Badge:UILabel",
            "Notice:UISprite", "Notice/Label:UILabel", "Red" };
        for (int i = 0; i < 4; i++) specs.AddRange(new[] { "Equip" + i + ":UIEquipItem", "Equip" + i + "/Icon:UISprite", "Equip" + i + "/Quality:UISprite", "Equip" + i + "/Can:UISprite", "Equip" + i + "/Lv:UILabel" });
        GameObject root = Ui.Make("RoleInfo", specs.ToArray());
        UIRoleInfo view = root.AddComponent<UIRoleInfo>();
        view.m_model = Ui.Get<UITexture>(root, "Model"); view.m_partnerName = Ui.Get<UILabel>(root, "Name");
        view.m_partnerJob = Ui.Get<UILabel>(root, "Job"); view.m_partnerLv = Ui.Get<UILabel>(root, "Lv");
        view.m_badgeName = Ui.Get<UILabel>(root, "Badge"); view.m_Noticebg = Ui.Get<UISprite>(root, "Notice");
        // The red dot is the first element of points; a true b_RedPoint turns it on.
        view.m_Noticelab = Ui.Get<UILabel>(root, "Notice/Label"); view.points[0] = Ui.Path(root, "Red");
        for (int i = 0; i < 4; i++)
        {
            UIEquipItem e = view.m_equipItems[i] = Ui.Get<UIEquipItem>(root, "Equip" + i);
            e.m_itemIcon = Ui.Get<UISprite>(root, "Equip" + i + "/Icon"); e.m_quality = Ui.Get<UISprite>(root, "Equip" + i + "/Quality");
            e.m_canEquip = Ui.Get<UISprite>(root, "Equip" + i + "/Can"); e.m_QhLevel = Ui.Get<UILabel>(root, "Equip" + i + "/Lv");
        }
        UILogicHelper.m_delegateGetUIStringById = key => "ui:" + key;
        // Slots 0 and 1 get icon ids 2101 and 2102, and slots 2 and 3 get 0. Only slot 3 can be
        // equipped, and every slot has quality 3.
        var equips = Enumerable.Range(0, 4).Select(i => new UIRoleInfo.EquipData { m_uIconId = i < 2 ? 2101u + (uint)i : 0, m_uQuality = 3, m_strEquipName = "+" + i + " Blade", m_bCanEquip = i == 3 }).ToArray();
        // The arguments are texture, name, job, level, badge, name quality 4, then the equipment.
        // The name label takes the colour that GetQualityColor(4) returns.
        var role = new UIRoleInfo.RoleInfo(new Texture2D(2, 2), "Ayla", "Mage", 32, "Falcon", 4, equips) { b_RedPoint = true, m_shownotice = 3 };
        // SetTexture puts the role's texture on the model UITexture; SetInfo fills the rest.
        view.SetTexture(role);
        view.SetInfo(role);

        Assert.Same(role.m_model, view.m_model.mainTexture);
        Assert.Equal(new[] { "Ayla", "Mage", "32", "Falcon" }, new[] { "Name", "Job", "Lv", "Badge" }.Select(p => Ui.Text(root, p)));
        Assert.Equal(UILogicHelper.GetQualityColor(4), view.m_partnerName.color);
        Assert.Equal("2102", Ui.Get<UISprite>(root, "Equip1/Icon").spriteName);
        Assert.Equal("uibox_itemquality03", Ui.Get<UISprite>(root, "Equip1/Quality").spriteName);
        Assert.Equal("+1 Blade", Ui.Text(root, "Equip1/Lv"));
        // Icon id 0 hides the icon and leaves the level text empty, even though the data names "+3
        // Blade".
        Assert.False(Ui.On(root, "Equip3/Icon"));
        Assert.Equal("", Ui.Text(root, "Equip3/Lv"));
        Assert.True(Ui.On(root, "Equip3/Can"));
        Assert.True(Ui.On(root, "Red"));
        // m_shownotice 3 shows the notice with the ROLELIST_BLESS string; setting it to 0 and
        // calling SetInfo again hides it.
        Assert.Equal("ui:ROLELIST_BLESS", Ui.Text(root, "Notice/Label"));
        Assert.True(Ui.On(root, "Notice"));
        role.m_shownotice = 0;
        view.SetInfo(role);
        Assert.False(Ui.On(root, "Notice"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RoleAttribute_ShowsTextsAndTheRoleIcon()
    {
        const string c = "Frame/Scroll View/Grid/Container/";
        // Atlas lookups return null here, and the run must still record no errors.
        UILogicHelper.m_delegateGetAtlasByName = name => null;
        // Frame/RoleIcon is listed twice, so UISprite and UIIconComponent end up on the same
        // object.
        GameObject root = Ui.Make("RoleAttribute", "Frame/RoleIcon:UISprite", "Frame/RoleIcon/icon:UISprite", "Frame/RoleIcon:UIIconComponent",
            "Frame/Scroll View:UIPanel", c + "introduct:UILabel", c + "introduct/partner:UILabel", c + "attribute:UILabel",
            c + "attribute/1:UILabel", c + "recordAttr:UILabel", c + "recordAttr/1:UILabel", c + "Leader:UILabel",
            c + "Leader/Lable:UILabel", ":RoleAttributeComponent");
        RoleAttributeComponent attr = root.GetComponent<RoleAttributeComponent>();
        // The first SetStr argument fills the attribute heading, as the first assertion checks.
        attr.SetStr("Attributes", "About", "Leader skill", "Soul");
        attr.SetRole("A wandering mage.");
        attr.SetRecordStr("+120 HP");
        attr.SetLeaderSkill("Team attack +10%");
        var data = new RoleAttributeComponent.CData { m_iconid = 12, m_quality = 4, m_ranklv = 3 };
        // Init takes the attribute text, the icon data and a flag. It shows icon_12 and
        // uibox_quality04, and it writes back into data, changing m_ranklv from 3 to 0.
        attr.Init("HP 900", data, true);

        Assert.Equal("Attributes", Ui.Text(root, c + "attribute"));
        Assert.Equal("A wandering mage.", Ui.Text(root, c + "introduct/partner"));
        Assert.Equal("Team attack +10%", Ui.Text(root, c + "Leader/Lable"));
        Assert.Equal("+120 HP", Ui.Text(root, c + "recordAttr/1"));
        Assert.Equal("HP 900", Ui.Text(root, c + "attribute/1"));
        Assert.Equal("icon_12", Ui.Get<UISprite>(root, "Frame/RoleIcon/icon").spriteName);
        Assert.Equal("uibox_quality04", Ui.Get<UISprite>(root, "Frame/RoleIcon").spriteName);
        Assert.Equal(0u, data.m_ranklv);
        // AdjustForLimitTimeHeroModle hides the attribute heading.
        attr.AdjustForLimitTimeHeroModle();
        Assert.False(Ui.On(root, c + "attribute"));
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// After startCorotine_animation, the cloud animation waits: it is not playing after one frame,
    /// but is after 0.2 s.
    /// </summary>
    [Fact]
    public void WorldMap_OpensTheCloudsAfterAShortDelay()
    {
        GameObject root = Ui.Make("WorldMap", "Clouds:Animation", "Page:UILabel");
        UIWorldMapComponent map = Ui.Add<UIWorldMapComponent>(root, "ani=Clouds", "m_pageName=Page");
        // Adding the component leaves the map hidden until Show.
        Assert.False(root.activeSelf);
        map.Show();
        map.SetPageName("Chapter 2");
        map.startCorotine_animation();
        Ui.Frames(1);
        Assert.False(map.ani.IsPlaying("qhcj_cloud_kai"));
        Host.RunSeconds(0.2f);
        Assert.True(map.ani.IsPlaying("qhcj_cloud_kai"));
        Assert.Equal("Chapter 2", Ui.Text(root, "Page"));
        // The close finishes within two frames and deactivates the root.
        map.Close(Ui.Closed(new List<string>()));
        Ui.Frames(2);
        Assert.False(root.activeSelf);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Show plays the guide's tweens forward; Close plays them back and only then hides and
    /// reports.
    /// </summary>
    [Fact]
    public void Guide_ShowsAndClosesAfterItsTweenWithCallbacks()
    {
        GameObject root = Ui.Make("Guide", "Tip:UILabel", "Arrow");
        TweenScale pop = root.AddComponent<TweenScale>();
        // The tween scales from zero over 0.5 s and starts disabled so that Show starts it.
        pop.from = Vector3.zero; pop.duration = 0.5f; pop.enabled = false;
        GuideComponent guide = Ui.Add<GuideComponent>(root, g => g.m_Tweeners = new UITweener[] { pop }, "m_Tip=Tip", "m_Arrow=Arrow");
        var calls = new List<string>();
        guide.Show();
        guide.m_Tip.text = "Tap the hero";
        // After 0.6 s the 0.5 s tween has ended at full scale.
        Host.RunSeconds(0.6f);
        Assert.Equal(Vector3.one, root.transform.localScale);
        guide.Close(Ui.Closed(calls));
        // Halfway through the reversed 0.5 s tween the guide is still active; by 0.7 s it is
        // hidden and "closed False" is logged once.
        Host.RunSeconds(0.3f);
        Assert.True(root.activeSelf);       // the close waits for the tween in reverse
        Host.RunSeconds(0.4f);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "closed False" }, calls);

        GameObject lead = Ui.Build(new GameObject("Leadp"), "Close:UIButton");
        UILeadpCompoent leadp = Ui.Add<UILeadpCompoent>(lead, "m_close=Close");
        // The callback passed to Show runs when the Close button is clicked; Close itself then
        // reports through Ui.Closed.
        leadp.Show((EventDelegate.Callback)(() => calls.Add("leadp close")));
        Ui.Click(lead, "Close");
        leadp.Close(Ui.Closed(calls));
        Ui.Frames(2);
        Assert.False(lead.activeSelf);
        Assert.Equal(new[] { "closed False", "leadp close", "closed False" }, calls);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The dialog fills reward icons, amounts and item boxes from SetRewards, and any tap on the
    /// background or mask calls the Show callback.
    /// </summary>
    [Fact]
    public void Dialog_ShowsRewardsAndClosesOnTap()
    {
        GameObject root = Ui.Make("Dialog", "Bg:UIButton", "Mask:UIButton", "R1:UILabel", "R2:UILabel", "R3:UILabel", "R4:UILabel",
            "Icon0:UISprite", "Icon1:UISprite", "Item0/Icon:UISprite", "Item0/Quality:UISprite", "Item1/Icon:UISprite", "Item1/Quality:UISprite");
        // Each UITreasureBoxItem takes its Icon and Quality from its own Item child.
        UITreasureBoxItem[] items = Enumerable.Range(0, 2).Select(i => Ui.Add<UITreasureBoxItem>(Ui.Path(root, "Item" + i), "m_Icon=Icon", "m_Quality=Quality")).ToArray();
        // The items and reward icons start hidden, so the later checks show that SetRewards turns
        // on the ones it fills.
        foreach (UITreasureBoxItem item in items) item.gameObject.SetActive(false);
        Ui.Path(root, "Icon0").SetActive(false); Ui.Path(root, "Icon1").SetActive(false);
        DialogComponent dialog = Ui.Add<DialogComponent>(root, d => d.m_items = items, "m_DialogBg=Bg", "m_Mask=Mask",
            "m_TextTaskResult1=R1", "m_TextTaskResult2=R2", "m_TextTaskResult3=R3", "m_TextTaskResult4=R4", "m_rewardIcons=Icon0,Icon1");
        UILogicHelper.m_delegateGetAtlasByName = name => null;
        var calls = new List<string>();
        dialog.Show((EventDelegate.Callback)(() => calls.Add("tap")));
        // "Gold:500" becomes sprite ui_golds at height 50 with text 500, and "Exp:120" becomes exp
        // with 120. The counts 3 and 12 show as x3 and x12, and the first box's last argument 4
        // shows as uibox_itemquality04.
        dialog.SetRewards(new List<string> { "Gold:500", "Exp:120" }, null, new List<uint> { 3, 12 }, null,
            new List<UITreasureBoxItem.TreasureBoxItemData> { new UITreasureBoxItem.TreasureBoxItemData(2101, 1, 3, 2101, 4), new UITreasureBoxItem.TreasureBoxItemData(2205, 1, 12, 2205, 2) });

        Assert.Equal("ui_golds", Ui.Get<UISprite>(root, "Icon0").spriteName);
        Assert.Equal(50, Ui.Get<UISprite>(root, "Icon0").height);
        Assert.Equal("exp", Ui.Get<UISprite>(root, "Icon1").spriteName);
        Assert.Equal(new[] { "500", "120", "x3", "x12" }, new[] { "R1", "R2", "R3", "R4" }.Select(p => Ui.Text(root, p)));
        Assert.True(items[1].gameObject.activeSelf);
        Assert.Equal("2205", Ui.Get<UISprite>(root, "Item1/Icon").spriteName);
        Assert.Equal("uibox_itemquality04", Ui.Get<UISprite>(root, "Item0/Quality").spriteName);
        // Both the background and the mask call the tap callback, giving two "tap" entries.
        Ui.Click(root, "Bg");
        Ui.Click(root, "Mask");
        dialog.Close(Ui.Closed(calls));
        Ui.Frames(2);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "tap", "tap", "closed False" }, calls);
        Assert.Empty(Host.Errors);
    }

    // The bag's prefab part: filters, gold and diamond, and the item container whose scroll grid holds a
    // pool of 7 rows of 5 slots.
    static GameObject MakeBag()
    {
        // The filter grid starts with one template, filtertype, that the bag copies per item type.
        GameObject root = Ui.Make("Bag", "FilterGrid:UIGrid");
        // Ui.Add here also creates the Label child with its UILabel and assigns it to
        // m_bFilterName.
        Ui.Add<UITypeFilter>(Ui.Path(root, "FilterGrid/filtertype"), "m_bFilterName=Label:UILabel");
        Ui.Build(root, "FilterGrid/filtertype:UIToggle+UIEventListener", "FilterGrid/filtertype/redpoint", "gold/Label:UILabel", "diamond/Label:UILabel",
            "ItemContainer/Scroll View:UIPanel+UIScrollView", "ItemContainer/Scroll View/Grid:UIGrid+LoopScrollView_ZX");
        // A clip 300 high over cells 100 high shows three lines at a time.
        Ui.Get<UIPanel>(root, "ItemContainer/Scroll View").baseClipRegion = new Vector4(0, 0, 500, 300);
        Ui.Get<UIGrid>(root, "ItemContainer/Scroll View/Grid").cellHeight = 100;
        GameObject row = Ui.Path(root, "ItemContainer/Scroll View/Grid/row");
        for (int i = 0; i < 5; i++)
        {
            string s = "ItemContainer/Scroll View/Grid/row/" + i;
            // Each of the five slots gets quality and icon sprites wired to UIBagItem, a listener
            // for taps, a count label and a red dot.
            Ui.Add<UIBagItem>(Ui.Path(root, s), "m_quality=quality:UISprite", "m_item=icon:UISprite");
            Ui.Build(root, s + ":UIEventListener", s + "/Container/num:UILabel", s + "/redpoint");
        }
        // Six clones of the template row make a pool of seven rows.
        for (int i = 1; i < 7; i++) NGUITools.AddChild(row.transform.parent.gameObject, row);
        Ui.Add<UIItemContainer>(Ui.Path(root, "ItemContainer"), "m_scroll=Scroll View/Grid");
        UILogicHelper.m_delegateGetAtlasByName = name => null;
        return root;
    }

    static List<UIBagItem.ItemData> Items(int count, uint quality, uint icon)
    {
        // Item i has name "eq" + i, both ids equal to icon + i, the given quality and count text i
        // + 1, and only item 2 can be composed. For example, Items(7, 3, 300) gives ids 300 to 306
        // with counts "1" to "7".
        return Enumerable.Range(0, count).Select(i => new UIBagItem.ItemData("eq" + i, icon + (uint)i, icon + (uint)i, quality, (i + 1).ToString(), 0, canCompose: i == 2)).ToList();
    }

    /// <summary>
    /// The bag picks the first non-empty filter, lays out five items per row, and sends taps and
    /// filter changes to its delegates.
    /// </summary>
    [Fact]
    public void Bag_FiltersListItemsInRowsOfFiveAndTapsPopTheTip()
    {
        GameObject root = MakeBag();
        // Type 4 has no items, type 1 has 7, type 3 has 3 and type 5 has 1.
        var byType = new Dictionary<uint, List<UIBagItem.ItemData>> { { 4, Items(0, 1, 100) }, { 1, Items(7, 3, 300) }, { 3, Items(3, 5, 500) }, { 5, Items(1, 2, 700) } };
        UIBagPanel bag = root.AddComponent<UIBagPanel>();
        var calls = new List<string>();
        bag.m_delegateGetItemsByType = type => byType[type];
        bag.m_delegatePlaySound = () => calls.Add("sound");
        root.GetComponentInChildren<UIItemContainer>().m_delegatePopTip = (id, eq) => calls.Add("tip " + id + " " + eq);
        // The filters are labelled in table order as FilterGrid/0 to 3; the assertion below
        // expects Gems, Equip, Shards, Stones.
        bag.Init(new Hashtable { { 4, "Gems" }, { 1, "Equip" }, { 3, "Shards" }, { 5, "Stones" } });
        bag.SetGold(1200);
        bag.SetDiamond(35);
        // Two frames let the grid lay out and rename the rows by line index, which the paths below
        // rely on.
        Ui.Frames(2);

        Assert.Equal(1u, bag.GetCurType());   // "Gems" (type 4) is empty, so the first filter with items is chosen
        Assert.Equal(new[] { "Gems", "Equip", "Shards", "Stones" }, Enumerable.Range(0, 4).Select(i => Ui.Text(root, "FilterGrid/" + i + "/Label")));
        Assert.Equal("1200", Ui.Text(root, "gold/Label"));
        Assert.Equal("35", Ui.Text(root, "diamond/Label"));
        const string grid = "ItemContainer/Scroll View/Grid/";
        Assert.True(Ui.On(root, grid + "0/4"));
        Assert.Equal(new[] { true, true, false, false, false }, Enumerable.Range(0, 5).Select(i => Ui.On(root, grid + "1/" + i)));
        Assert.False(Ui.On(root, grid + "2"));
        Assert.Equal("uibox_itemquality03", Ui.Get<UISprite>(root, grid + "0/0/quality").spriteName);
        Assert.Equal("306", Ui.Get<UISprite>(root, grid + "1/1/icon").spriteName);
        Assert.Equal("", Ui.Text(root, grid + "0/0/Container/num"));     // a count of 1 shows no number
        Assert.Equal("7", Ui.Text(root, grid + "1/1/Container/num"));
        // Only item 2 can be composed, so only its red dot is on.
        Assert.True(Ui.On(root, grid + "0/2/redpoint"));
        Assert.False(Ui.On(root, grid + "0/1/redpoint"));

        Ui.Click(root, grid + "1/0");
        Ui.Click(root, "FilterGrid/1");      // the current filter: nothing changes
        Ui.Click(root, "FilterGrid/2");
        Assert.Equal(3u, bag.GetCurType());
        Assert.False(Ui.On(root, grid + "1"));
        Assert.Equal("502", Ui.Get<UISprite>(root, grid + "0/2/icon").spriteName);
        Assert.False(Ui.On(root, grid + "0/3"));
        Ui.Click(root, grid + "0/1");
        Assert.Equal(new[] { "tip 305 eq5", "sound", "tip 501 eq1" }, calls);

        // UpdateCompose(true) turns on the red dot of the current filter, Shards.
        bag.UpdateCompose(true);
        Assert.True(Ui.On(root, "FilterGrid/2/redpoint"));
        byType[3] = Items(6, 5, 500);
        bag.RefreshData();
        Assert.True(Ui.On(root, grid + "1/0"));
        var atlases = new List<string>();
        // The recording lookup shows which atlases a Stone item asks for, in order.
        UILogicHelper.m_delegateGetAtlasByName = n => { atlases.Add(n); return null; };
        Ui.Get<UIBagItem>(root, grid + "0/0").SetItemData(new UIBagItem.ItemData("", 7, 7, 2, "1", 0, UIBagItem.EItemFalgType.Stone));
        Assert.Equal("icon_7", Ui.Get<UISprite>(root, grid + "0/0/icon").spriteName);   // no flag sprite wired: still a monster icon
        Assert.Equal(new[] { "Atlas_Items", "Atlas_Monsters" }, atlases);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// With 42 items and a pool of 7 rows, scrolling reassigns rows to new line indexes and refills
    /// their slots.
    /// </summary>
    [Fact]
    public void Bag_ScrollingRefillsTheRecycledRows()
    {
        GameObject root = MakeBag();
        UIBagPanel bag = root.AddComponent<UIBagPanel>();
        // Only type 1 has items, so it is the filter chosen, with 42 items.
        bag.m_delegateGetItemsByType = type => Items(type == 1 ? 42 : 0, 3, 300);
        bag.Init(new Hashtable { { 4, "Gems" }, { 1, "Equip" }, { 3, "Shards" }, { 5, "Stones" } });
        Ui.Frames(2);
        Ui.Get<UIPanel>(root, "ItemContainer/Scroll View").clipOffset = new Vector2(0, -250);   // lines 2 to 8 in the pool of 7
        Ui.Frames(1);

        const string grid = "ItemContainer/Scroll View/Grid/";
        Assert.Equal("335", Ui.Get<UISprite>(root, grid + "7/0/icon").spriteName);
        Assert.Equal("341", Ui.Get<UISprite>(root, grid + "8/1/icon").spriteName);
        Assert.False(Ui.On(root, grid + "8/2"));      // 42 items: the last line holds two
        // No row is named 0 any more, because its pool row was reused for a line further down.
        Assert.Null(root.transform.Find(grid + "0"));
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The tip shows an item's icon, flag, quality, description, owned count, price, stars and
    /// detail caption, and hides the attribute background when there is no attribute text.
    /// </summary>
    [Fact]
    public void ItemTip_ShowsTheItemAndHidesAnEmptyAttributeBlock()
    {
        GameObject root = Ui.Make("ItemTip", "Quality:UISprite", "Item:UISprite", "Flag:UISprite", "Attr:UILabel", "AttrBg", "Desc:UILabel",
            "Name:UILabel", "Price:UILabel", "possess/num:UILabel", "Detail/Label:UILabel", "Sell", "Stars:UIStarLv+UIGrid", "Stars/0", "Stars/1", "Stars/2");
        UIItemTip tip = Ui.Add<UIItemTip>(root, "m_Quality=Quality", "m_Item=Item", "m_iconFlag=Flag", "m_Attr=Attr", "m_attrBg=AttrBg",
            "m_Desc=Desc", "m_ItemName=Name", "m_SellPrice=Price", "m_BtnDetail=Detail", "m_BtnSell=Sell", "m_Star=Stars");
        // The three stars are wired by hand; the star level sets how many are active.
        tip.m_Star.m_stars = new[] { "Stars/0", "Stars/1", "Stars/2" }.Select(p => Ui.Path(root, p)).ToArray();
        tip.m_Star.m_grid = Ui.Get<UIGrid>(root, "Stars");
        UILogicHelper.m_delegateGetAtlasByName = name => null;
        LogicHelper.GetUIString = key => "ui:" + key;
        var calls = new List<string>();
        // The sell handler reads GetDefineID, which must return the id from the last SetItemData.
        UIEventListener.Get(tip.m_BtnSell).onClick = go => calls.Add("sell " + tip.GetDefineID());

        // A Stone item with icon 71 shows icon_71 and the flag piece3, and the second argument is
        // appended to the description. Quality 4, owned "12", price 250 and star level 2 follow,
        // and the detail button reads TITLE_HECHENG.
        tip.SetItemData(new UIItemTip.ItemData(Guid.NewGuid(), 7001, "Frost Shard", "", "Cold to the touch.", 71, 4, 250, "12", 2, _flag: UIBagItem.EItemFalgType.Stone), " Merge 10 into one.");
        Ui.Click(root, "Sell");
        Assert.Equal("icon_71", tip.m_Item.spriteName);
        Assert.Equal("piece3", tip.m_iconFlag.spriteName);
        Assert.Equal("uibox_itemquality04", tip.m_Quality.spriteName);
        Assert.Equal("Cold to the touch. Merge 10 into one.", tip.m_Desc.text);
        Assert.False(Ui.On(root, "AttrBg"));
        Assert.Equal(new[] { "12", "250", "ui:TITLE_HECHENG" }, new[] { "possess/num", "Price", "Detail/Label" }.Select(p => Ui.Text(root, p)));
        Assert.Equal(new[] { true, true, false }, tip.m_Star.m_stars.Select(s => s.activeSelf));
        Assert.Equal(new[] { "sell 7001" }, calls);

        // Without the Stone flag the icon is the bare "72", the attribute text shows with its
        // background, and the detail button reads TITLE_XIANGQING.
        tip.SetItemData(new UIItemTip.ItemData(Guid.NewGuid(), 7002, "Iron Sword", "Attack +40", "A plain blade.", 72, 2, 90, "1", 3));
        Assert.Equal("72", tip.m_Item.spriteName);
        Assert.Equal("Attack +40", tip.m_Attr.text);
        Assert.True(Ui.On(root, "AttrBg"));
        Assert.Equal("ui:TITLE_XIANGQING", Ui.Text(root, "Detail/Label"));
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The sell count moves by taps, by Max and by holding a button, is capped at 10 for type 1,
    /// and is what the sell request sends.
    /// </summary>
    [Fact]
    public void ItemSell_CountsByTapAndHoldAndSells()
    {
        GameObject root = Ui.Make("ItemSell", "Quality:UISprite", "Item:UISprite", "Flag:UISprite", "Name:UILabel", "Price:UILabel",
            "Container/possess/num:UILabel", "Count:UILabel", "Money:UILabel", "Sell", "Close", "Sub", "Add", "Max");
        UIItemSell sell = Ui.Add<UIItemSell>(root, "m_Quality=Quality", "m_Item=Item", "m_ItemFlag=Flag", "m_ItemName=Name", "m_SellPrice=Price",
            "m_SellCount=Count", "m_GetMoney=Money", "m_BtnSell=Sell", "m_BtnClose=Close", "m_BtnSub=Sub", "m_BtnAdd=Add", "m_BtnMax=Max");
        UILogicHelper.m_delegateGetAtlasByName = name => null;
        var calls = new List<string>();
        sell.m_delegateSendSellReq = (id, n) => calls.Add("sell " + id + " x" + n);
        sell.m_delegatePlayClick = () => calls.Add("click");
        sell.m_ShowMessge = () => calls.Add("at most 10");
        sell.SetUIType(1);
        // The arguments are id 7001, name, icon 71, quality 3, unit price 120 and owned 12, so the
        // count starts at 1/12 and earns 120.
        sell.SetItemData(new UIItemSell.ItemData(Guid.NewGuid(), 7001, "Frost Shard", 71, 3, 120, 12));

        Assert.Equal(new[] { "Frost Shard", "120", "12", "1/12", "120" }, new[] { "Name", "Price", "Container/possess/num", "Count", "Money" }.Select(p => Ui.Text(root, p)));
        // Two adds give 3/12, earning 3 x 120 = 360.
        Ui.Click(root, "Add");
        Ui.Click(root, "Add");
        Assert.Equal("3/12", Ui.Text(root, "Count"));
        Assert.Equal("360", Ui.Text(root, "Money"));
        Ui.Click(root, "Max");
        Assert.Equal("10/12", Ui.Text(root, "Count"));   // type 1 caps at 10
        // Adding at the cap of 10 calls m_ShowMessge instead of raising the count.
        Ui.Click(root, "Add");
        // Holding Sub from 10 takes two steps of 5, which would reach 0, but the count stops at 1.
        Ui.Press(Ui.Path(root, "Sub"), true);
        Host.RunSeconds(1.2f);                              // steps of 5 at 0.8 s and 1.1 s
        Ui.Press(Ui.Path(root, "Sub"), false);
        Host.RunSeconds(1f);
        Assert.Equal("1/12", Ui.Text(root, "Count"));
        // One more add makes the count 2, so the sell request goes out for 2 of item 7001.
        Ui.Click(root, "Add");
        Ui.Click(root, "Sell");
        Ui.Click(root, "Close");
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "click", "at most 10", "sell 7001 x2", "click", "click" }, calls);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The merge screen shows the source progress, the target and its cost, marks a shortfall in
    /// red and hands both buttons to the Show handlers.
    /// </summary>
    [Fact]
    public void ItemMerge_ShowsCostAndShortfallAndCallsBack()
    {
        GameObject root = Ui.Make("ItemMerge", "From:UISprite", "FromQuality:UISprite", "FromCount:UILabel", "FromFlag:UISprite", "Target:UISprite",
            "TargetQuality:UISprite", "TargetName:UILabel", "TargetFlag:UISprite", "Cost:UILabel", "Merge", "Close", "Title:UILabel", "Tip:UILabel");
        UIItemMergeComponent merge = Ui.Add<UIItemMergeComponent>(root, "m_ItemFrom=From", "m_QualityFrom=FromQuality", "m_ProcessFrom=FromCount",
            "m_FlagFrom=FromFlag", "m_ItemTarget=Target", "m_QualityTarget=TargetQuality", "m_NameTarget=TargetName", "m_FlagTarget=TargetFlag",
            "m_Cost=Cost", "m_btnMerge=Merge", "m_btnClose=Close", "m_Title=Title", "m_Tip=Tip");
        UILogicHelper.m_delegateGetAtlasByName = name => null;
        LogicHelper.GetUIString = key => "ui:" + key;
        var calls = new List<string>();
        // Show takes the close handler first and then the merge handler.
        merge.Show((UIEventListener.VoidDelegate)(go => calls.Add("close")), (UIEventListener.VoidDelegate)(go => calls.Add("merge")));
        // For the target, 300 is the cost and 120 is m_myUnbind, the amount held; the cost shows
        // red because 120 is less than 300.
        var target = new UIItemMergeComponent.ItemData(8001, "Frost Blade", 81, 5, 300, 120, "", "0");
        // Progress "3/10" is short, so it turns red and the tip shows HECHENG_UNSUCCESS; the title
        // is TITLE_HECHENG followed by the target name.
        merge.ShowData(new UIItemMergeComponent.ItemData(7001, "Frost Shard", 71, 3, 0, 0, "3/10", "piece"), target);

        Assert.Equal(new[] { "3/10", "Frost Blade", "ui:TITLE_HECHENGFrost Blade", "[ff0000]300[-]", "ui:HECHENG_UNSUCCESS" },
            new[] { "FromCount", "TargetName", "Title", "Cost", "Tip" }.Select(p => Ui.Text(root, p)));
        Assert.Equal(Color.red, merge.m_ProcessFrom.color);
        Assert.Equal("piece", merge.m_FlagFrom.spriteName);

        // With 300 held and progress 10/10, the cost turns green and the tip is hidden.
        target.m_myUnbind = 300;
        merge.ShowData(new UIItemMergeComponent.ItemData(7001, "Frost Shard", 71, 3, 0, 0, "10/10", "piece"), target);
        Assert.False(Ui.On(root, "Tip"));
        Assert.Equal("[38dd41]300[-]", merge.m_Cost.text);
        Ui.Click(root, "Merge");
        Ui.Click(root, "Close");
        merge.Close(Ui.Closed(calls));
        Ui.Frames(2);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "merge", "close", "closed False" }, calls);
        Assert.Empty(Host.Errors);
    }
}
