// Battle, results, head bars, dungeons, sweep, trial tower, badge boss, temple, TBC,
// lost canyon, wing of sky and level tips.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static CustomData_ZX;
using VoidDelegate = UIEventListener.VoidDelegate;
using Callback = EventDelegate.Callback;

public class BattleTests : LogicLookups
{
    /// <summary>
    /// Returns the component of type T on the object that Ui.Path gives for path. It adds a new
    /// component only when GetComponent finds none there, so a second call on the same object
    /// returns the first component instead of stacking another one.
    /// </summary>
    static T At<T>(GameObject root, string path) where T : Component
    {
        GameObject go = Ui.Path(root, path);
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }

    /// <summary>
    /// Calls make for each index from 0 to n-1, in that order, and stores each result at its index.
    /// The order matters because most factories here build children named after the index as a side
    /// effect. An n of 0 gives an empty array and never calls make.
    /// </summary>
    static T[] Many<T>(int n, Func<int, T> make) { T[] a = new T[n]; for (int i = 0; i < n; i++) a[i] = make(i); return a; }

    /// <summary>Ui.Add specs for fields held by children named after them: "m_title m_bar=Bar" gives "m_title=m_title", "m_bar=Bar".</summary>
    static string[] Named(string fields) { return Array.ConvertAll(fields.Split(' '), f => f.Contains('=') ? f : f + "=" + f); }


    /// <summary>
    /// Sets up the static lookups that every test reading localized text relies on. The atlas
    /// lookup always returns null, and the UI-string lookup returns its key unchanged. GetUIString
    /// also returns the key, with two exceptions: CHILESE_NUMS, a '|'-separated numeral list
    /// indexed from zero, and BATTLEREWARDTIPS, a "Wave {0}" format. These are static delegates, so
    /// each test that checks text calls this itself rather than depending on test order.
    /// </summary>
    static void Strings()
    {
        UILogicHelper.m_delegateGetAtlasByName = n => null;
        UILogicHelper.m_delegateGetUIStringById = k => k;
        // Because unknown keys come back unchanged, several asserts expect a raw key. Examples are
        // "UIDUPLICATE_STARTDUP" on the start button and "30LVL_OPEN", which is a level of 30
        // followed by the LVL_OPEN key.
        LogicHelper.GetUIString = k => k == "CHILESE_NUMS" ? "零|一|二|三|四|五|六|七|八|九|十" : k == "BATTLEREWARDTIPS" ? "Wave {0}" : k;
    }


    /// <summary>
    /// Holds the fields shared by both in-battle tests, and each name maps to a child of the same
    /// name through Named. The first test appends "sldsAngry=angry" and the second plain
    /// "sldsAngry", so the angry slider lives under a different child in each.
    /// </summary>
    const string InBattle = "m_FlyEffect m_baozha auto m_dialog text_dialog m_Skilldialog skilltext_dialog m_money_hurt m_moeny_txt m_hurt_txt QTEDes "
        + "BadgeBossIcon m_bossicon fg_hp m_slider m_ItemRewaredStart m_battlerewardtips m_skillEffectTexture m_skillBigEffectTexture";

    [Fact]
    public void InBattle_ButtonsCountersBarsAndLoot()
    {
        var root = Ui.Make("InBattle");
        var log = new List<string>();
        // The setup lambda fills the array fields that Named cannot express: enable buttons, skill
        // buttons, big-skill buttons, seven labels, four hp sliders, masks, sprites and five
        // effect anchors. These must exist before Show binds listeners to them.
        UIInBattleComponent c = Ui.Add<UIInBattleComponent>(root, p =>
        {
            p.enableBtns = Many(4, i => At<UIEventListener>(root, "enable" + i));
            // Each skill button also gets a BoxCollider, because SetAlive(2) is later expected to
            // disable the collider of the third skill button.
            p.btnSkill = Many(4, i => { At<BoxCollider>(root, "skill" + i); return At<UIEventListener>(root, "skill" + i); });
            p.skillBtns = Many(2, i => At<UIEventListener>(root, "big" + i));
            p.btns = new[] { At<UIButton>(root, "btn_fight") };
            p.labs = Many(7, i => At<UILabel>(root, "lab" + i));
            p.slds = Many(4, i => At<UISlider>(root, "hp" + i));
            // The angry slider starts at 0, so the later check of at least 0.3 can only pass if
            // PlayAngryChangeAnim moved it.
            p.sldsAngry.value = 0f;
            p.sptMask = Many(4, i => At<UISprite>(root, "mask" + i));
            // The second sprite is the Loot/drop object. The lines below give it a listener and a
            // TweenTransform aimed at bag, with a duration of 0.2 s, and then leave the object
            // inactive. The dropped entries "0" and "1" under Loot are checked later.
            p.spts = new[] { At<UISprite>(root, "spt0"), At<UISprite>(root, "Loot/drop") };
            p.transEffect = Many(5, i => Ui.Path(root, "fx" + i).transform);
            At<UIWidget>(root, "Loot");
            At<UIEventListener>(root, "Loot/drop");
            TweenTransform tween = At<TweenTransform>(root, "Loot/drop");
            // The tween lasts 0.2 s, which is shorter than the 0.3 s RunSeconds waits after a loot
            // click. The collected entry is therefore expected to be gone by the time the assert
            // runs.
            tween.to = Ui.Path(root, "bag").transform; tween.duration = 0.2f; tween.enabled = false;
            Ui.Path(root, "Loot/drop").SetActive(false);
            // The burst particle under fx4 is the effect that must be playing once a loot entry
            // has been collected.
            At<ParticleSystem>(root, "fx4/burst");
            // Every hp slider starts full, so PlayBloodAnim(1, 0.5f) has to bring the second
            // slider down to about 0.5.
            foreach (UISlider s in p.slds) s.value = 1f;
            // mask2 starts hidden, so the later assert that it is on proves that SetAlive(2)
            // showed it.
            Ui.Path(root, "mask2").SetActive(false);
        }, Named(InBattle + " sldsAngry=angry"));
        // Builds a listener that logs its tag together with the clicked object's name. The log
        // then shows both which delegate fired and which button raised it.
        VoidDelegate Note(string what) { return go => log.Add(what + ":" + go.name); }
        // Show receives four distinct skill delegates, one per skill button, followed by the fight
        // Callback, auto, enable and big. The asserts below depend on skill2 reaching s2, which
        // would not be visible if the four skill delegates were the same.
        c.Show(Note("s0"), Note("s1"), Note("s2"), Note("s3"), (Callback)(() => log.Add("fight")), Note("auto"), Note("enable"), Note("big"));

        foreach (string b in new[] { "skill2", "enable1", "big0", "btn_fight", "auto" }) Ui.Click(root, b);
        // The log order matches the click order. The fight entry has no object name because its
        // delegate is a plain Callback.
        Assert.Equal(new[] { "s2:skill2", "enable:enable1", "big:big0", "fight", "auto:auto" }, log);

        // The label starts with the older text "A9A8". After PlayAtrChangeAnim(101) and the 30
        // frames, the expected "A1A0A1" has one "A" in front of each digit of 101.
        c.labs[5].text = "A9A8";
        c.PlayAtrChangeAnim(101);
        // Only a lower bound is checked for the angry slider: at least 0.3 after the frames,
        // starting from 0.
        c.SetAngry(20);
        c.PlayAngryChangeAnim(0.3f, 100f);
        c.PlayBloodAnim(1, 0.5f);
        // SetAlive(2) has three effects checked below: mask2 shows, the hp2 slider hides, and the
        // third skill button's collider is disabled.
        c.SetAlive(2);
        Ui.Frames(30);
        Assert.Equal("A1A0A1", c.labs[5].text);
        Assert.True(c.sldsAngry.value >= 0.3f);
        // The range 0.49 to 0.51 leaves room for the animated value to settle near the 0.5 passed
        // to PlayBloodAnim for slider 1.
        Assert.InRange(c.slds[1].value, 0.49f, 0.51f);
        Assert.True(Ui.On(root, "mask2"));
        Assert.False(Ui.On(root, "hp2"));
        Assert.False(c.btnSkill[2].GetComponent<BoxCollider>().enabled);

        // Two drags are expected to create entries named "0" and "1" under Loot, in drop order, at
        // x 10 and x 20.
        c.DragLoot(new Vector3(10, 0, 0));
        c.DragLoot(new Vector3(20, 0, 0));
        Transform loot = root.transform.Find("Loot");
        Assert.True(Ui.On(loot.gameObject, "0") && Ui.On(loot.gameObject, "1"));
        // After Move(0.5f), the entry dropped at x 20 must sit beyond 20, so Move shifts existing
        // loot forward.
        c.Move(0.5f);
        Assert.True(loot.Find("1").localPosition.x > 20);
        // Clicking entry 0 and waiting 0.3 s removes it, sets the counter label labs[3] to "1" and
        // starts the fx4 burst.
        Ui.Click(loot.Find("0").gameObject);
        Host.RunSeconds(0.3f);
        Assert.Null(loot.Find("0"));
        Assert.Equal("1", c.labs[3].text);
        Assert.True(Ui.Get<ParticleSystem>(root, "fx4/burst").isPlaying);
        // CollectionItems collects the entry that remains without a click. It removes entry 1 and
        // raises the counter to "2".
        c.CollectionItems();
        Host.RunSeconds(0.3f);
        Assert.Null(loot.Find("1"));
        Assert.Equal("2", c.labs[3].text);
        // Each test ends by requiring that Host.Errors stayed empty for the whole run.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void InBattle_RewardTipsShareTwoSeconds()
    {
        Strings();
        var root = Ui.Make("InBattle");
        UIInBattleComponent c = Ui.Add<UIInBattleComponent>(root, Named(InBattle + " sldsAngry"));
        // The component is activated before the tips play, because PlayAtrLostTempleTime is then
        // expected to change the label over time.
        c.SetActive(true);
        // Four tips are played. The checks fit the four sharing two seconds at 0.5 s each: 0.6 s
        // falls in the second slot ("Wave 2"), and 2.1 s is past the end, so the last tip, "Wave
        // 4", stays.
        c.PlayAtrLostTempleTime(4);
        Assert.Equal("Wave 1", c.m_battlerewardtips.text);
        Host.RunSeconds(0.6f);
        Assert.Equal("Wave 2", c.m_battlerewardtips.text);
        Host.RunSeconds(1.5f);
        Assert.Equal("Wave 4", c.m_battlerewardtips.text);
        // A count of 0 must clear the tip text to an empty string rather than leave the last wave
        // showing.
        c.PlayAtrLostTempleTime(0);
        Assert.Equal("", c.m_battlerewardtips.text);
    }

    /// <summary>
    /// Builds a treasure-box slot at path with an "icon" sprite child. m_Quality and
    /// m_EventListener are given with nothing after '=', unlike m_Icon, which maps to the icon
    /// child.
    /// </summary>
    static UITreasureBoxItem Reward(GameObject root, string path)
    {
        return Ui.Add<UITreasureBoxItem>(Ui.Path(Ui.Build(root, path + "/icon:UISprite"), path), "m_Quality=", "m_Icon=icon", "m_EventListener=");
    }

    /// <summary>
    /// Builds a battle result component with six normal and six skill reward slots and three number
    /// labels, each with an icon sprite. It also adds three inactive star objects beside a blank
    /// one, a boss icon and slider, and one result row per hero. The defeat test passes 0 heroes,
    /// so m_icons is empty there.
    /// </summary>
    static UIBattleResultComponent Result(GameObject root, int heroes)
    {
        return Ui.Add<UIBattleResultComponent>(root, p =>
        {
            At<BoxCollider>(root, "m_mask");
            At<TweenScale>(root, "m_btn_quit").enabled = false;
            p.m_normalitems = Many(6, i => Reward(root, "m_normalitem/" + i));
            p.m_skillitems = Many(6, i => Reward(root, "m_skillitem/" + i));
            p.number = new List<UILabel>(Many(3, i => At<UILabel>(root, "num" + i)));
            p.icon = new List<UISprite>(Many(3, i => At<UISprite>(root, "num" + i + "/icon")));
            Ui.Path(root, "m_stars/blank");
            // The coloured stars start inactive, so after Show the star count can be read from
            // which of them are active.
            p.m_coloredStars = Many(3, i => { GameObject s = Ui.Path(root, "m_stars/" + i); s.SetActive(false); return s; });
            p.m_tween = At<TweenScale>(root, "frame");
            foreach (string b in new[] { "icon", "Slider/progress" }) Ui.Path(root, "m_Boss/" + b);
            At<UISprite>(root, "m_Boss/icon"); At<UISlider>(root, "m_Boss/Slider");
            p.m_icons = Many(heroes, i =>
            {
                GameObject h = Ui.Path(root, "hero" + i);
                Ui.Icon(h, "icon");
                return Ui.Add<UIBattleResultItemComponent>(h, item =>
                {
                    // Each row's exp text and level-up marker start hidden, so the later asserts
                    // show that the result animation turned them on.
                    item.m_expBarStr.gameObject.SetActive(false);
                    item.m_levelup.gameObject.SetActive(false);
                }, "m_icon=icon", "_lv=lv", "m_expLabel=exp", "m_expBar=bar", "m_expBarStr=bar/text", "m_levelup=up");
            });
        }, Named("m_Boss m_DPS m_dps m_Reward m_number m_objWorldBossTip m_labKillBossPlayer m_sprLastKill m_labZhanGongNumber "
                + "m_stars m_winText m_Flag m_normalitem m_skillitem m_mask m_gold m_otherIcon m_other m_btn_next m_btn_again "
                + "m_btn_share m_btn_quit"));
    }

    [Fact]
    public void BattleResult_RewardsHeroesStarsAndButtons()
    {
        Strings();
        var root = Ui.Make("BattleResult");
        var log = new List<string>();
        UIBattleResultComponent c = Result(root, 2);
        // The tip delegate receives an item id and the press state. Pressing the second normal
        // slot logs "tip:12:True", where 12 is that item's first constructor argument.
        c.m_delegateShowTips = (id, show) => log.Add("tip:" + id + ":" + show);
        // The callbacks are listed in the order quit, next, retry and share. Clicking m_mask logs
        // "quit", so the mask acts as the quit action.
        var calls = new List<Callback> { () => log.Add("quit"), () => log.Add("next"), () => log.Add("retry"), () => log.Add("share") };
        // Two items fill only the first two of the six normal slots. The fourth argument, 501,
        // becomes the first slot's icon sprite name.
        var items = new List<UITreasureBoxItem.TreasureBoxItemData> { new(11, 1, 2, 501, 3), new(12, 1, 1, 502, 4) };
        var skills = new List<UITreasureBoxItem.TreasureBoxItemData> { new(21, 1, 1, 601, 2) };
        // The last two numbers are the current and next experience. Hero(5, 50, 100) starts its
        // bar at 50/100 = 0.5, and Hero(3, 10, 100) starts at 0.1.
        FormationItemData Hero(uint lv, uint cur, uint next) { return new FormationItemData(Guid.NewGuid(), "h", 100, lv, new IconData(1, 7, 2, EIconType.DEFAULT), 1, 0, cur, next); }
        var before = new List<FormationItemData> { Hero(5, 50, 100), Hero(3, 10, 100) };
        // These are the values after the battle. After 4 s the first hero shows "lv.6", the
        // level-up marker, the text "30/200" and a bar near 30/200 = 0.15. The second hero stays
        // at level 3 with 40/100, which is about 0.4.
        var after = new List<UIBattleResultComponent.CTarData> { new(6, 30, 200), new(3, 40, 100) };
        Callback none = () => { };
        // The labels "+100", "+5" and "+7" match the 100, 5u and 7u arguments. Two of the three
        // stars light, and the victory banner shows; the defeat test swaps the byte pair to 0 and
        // 1 and gets no banner.
        c.Show(calls, items, 100, 25u, 2u, before, after, (byte)1, (byte)0, none, skills, none, none,
            0u, 5u, 0u, 0u, 0u, 0u, 7u, 0u);

        Assert.Equal("501", c.m_normalitems[0].m_Icon.spriteName);
        Assert.Equal(new[] { true, true, false, false, false, false }, Array.ConvertAll(c.m_normalitems, i => Ui.On(i.gameObject, "")));
        Assert.Equal(new[] { "+100", "+5", "+7" }, c.number.ConvertAll(l => l.text));
        Assert.Equal(new[] { "ui_golds", "ui_gem", "ui_zhangong" }, c.icon.ConvertAll(s => s.spriteName));
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(c.m_coloredStars, s => s.activeSelf));
        Assert.True(Ui.On(c.m_winText.gameObject, ""));
        Assert.Equal("ui_victory", c.m_winText.spriteName);
        Assert.Equal(0.5f, c.m_icons[0].m_expBar.value, 3);
        Assert.Equal(0.1f, c.m_icons[1].m_expBar.value, 3);
        // The mask collider is off right after Show and on after 4 s, so the mask cannot quit
        // while the result is animating. The clicks below therefore happen only after that wait.
        Assert.False(c.m_mask.GetComponent<BoxCollider>().enabled);

        Host.RunSeconds(4f);
        Assert.True(c.m_mask.GetComponent<BoxCollider>().enabled);
        Assert.Equal("lv.6", c.m_icons[0]._lv.text);
        Assert.True(Ui.On(c.m_icons[0].m_levelup.gameObject, ""));
        // The range 0.14 to 0.17 brackets 30/200 = 0.15, the bar value after levelling from 5 to
        // 6.
        Assert.InRange(c.m_icons[0].m_expBar.value, 0.14f, 0.17f);
        Assert.Equal("30/200", c.m_icons[0].m_expBarStr.text);
        Assert.True(Ui.On(c.m_icons[0].m_expBarStr.gameObject, ""));
        Assert.InRange(c.m_icons[1].m_expBar.value, 0.39f, 0.42f);

        foreach (string b in new[] { "m_mask", "m_btn_next", "m_btn_share" }) Ui.Click(root, b);
        Ui.Press(c.m_normalitems[1].gameObject, true);
        Assert.Equal(new[] { "quit", "next", "share", "tip:12:True" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BattleResult_NoStarsDefeatBannerAndSingleMode()
    {
        Strings();
        var root = Ui.Make("BattleResult");
        // Zero heroes, empty reward lists and null callbacks must all be accepted. The asserts
        // then require no banner, a hidden normal-item row, and hidden next and again buttons.
        UIBattleResultComponent c = Result(root, 0);
        var calls = new List<Callback> { () => { }, () => { }, () => { }, () => { } };
        var none = new List<UITreasureBoxItem.TreasureBoxItemData>();
        c.Show(calls, none, 0, 0u, 0u, new List<FormationItemData>(), new List<UIBattleResultComponent.CTarData>(),
            (byte)0, (byte)1, (Callback)(() => { }), none, null, null, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u);
        Assert.False(Ui.On(c.m_winText.gameObject, ""));
        Assert.False(c.m_normalitem.activeSelf);
        Assert.False(Ui.On(c.m_btn_next.gameObject, ""));
        Assert.False(Ui.On(c.m_btn_again.gameObject, ""));
        c.PlayStarSound();
        // SetBossData(9, 0f) names the boss sprite "icon_9". An hp value of 0 hides the slider's
        // progress child.
        c.SetBossData(9, 0f);
        Assert.Equal("icon_9", Ui.Get<UISprite>(root, "m_Boss/icon").spriteName);
        Assert.False(Ui.On(root, "m_Boss/Slider/progress"));
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Builds one defeat bar from a front sprite, a title, a text label and a slider. Its target is
    /// the value the bar fills to, and the text ends as target over 100.
    /// </summary>
    static UIBattleResultBadComponent.BtnInfo BadBar(GameObject root, string path, float target)
    {
        At<UISprite>(root, path + "/front");
        At<UISprite>(root, path);
        return new UIBattleResultBadComponent.BtnInfo(target, At<UILabel>(root, path + "/title"), At<UILabel>(root, path + "/text"), At<UISlider>(root, path));
    }

    [Fact]
    public void DefeatAndPowerShortage_BarsAndButtons()
    {
        var root = Ui.Make("Bad");
        var log = new List<string>();
        UIBattleResultBadComponent bad = Ui.Add<UIBattleResultBadComponent>(root, p =>
        {
            p.m_titles = Many(2, i => At<UILabel>(root, "title" + i));
            p.m_tips = Many(2, i => At<UILabel>(root, "tip" + i));
        }, Named("m_mask m_again m_quit m_Title m_title_des m_forcestart"));
        // A null entry sits between the real bars, and Show must skip it without recording an
        // error. The targets 60, 30 and 0 give a front sprite of uibox_collect, uibox_collect_red,
        // and no visible front, in that order.
        bad.m_timelate = new List<UIBattleResultBadComponent.BtnInfo> { BadBar(root, "bar0", 60), null, BadBar(root, "bar1", 30), BadBar(root, "bar2", 0) };
        // The fourth string, "Equip", ends up in the second tip label.
        bad.Show(new List<Callback> { () => log.Add("quit"), () => log.Add("retry") }, new List<string> { "Lost", "Try", "Train", "Equip" });
        Assert.Equal("Equip", bad.m_tips[1].text);
        Assert.Equal("uibox_collect", Ui.Get<UISprite>(root, "bar0/front").spriteName);
        Assert.Equal("uibox_collect_red", Ui.Get<UISprite>(root, "bar1/front").spriteName);
        Assert.False(Ui.On(root, "bar2/front"));
        // At 0.75 s the first bar, heading for 0.6, is expected between 0.25 and 0.35. After 2 s
        // in total, every text shows its final value.
        Host.RunSeconds(0.75f);
        Assert.InRange(Ui.Get<UISlider>(root, "bar0").value, 0.25f, 0.35f);
        Host.RunSeconds(1.25f);
        Assert.Equal("60/100", Ui.Text(root, "bar0/text"));
        Assert.Equal("30/100", Ui.Text(root, "bar1/text"));
        Assert.Equal("0/100", Ui.Text(root, "bar2/text"));
        // Both the mask and the quit button log "quit", and only m_again logs "retry".
        foreach (string b in new[] { "m_mask", "m_quit", "m_again" }) Ui.Click(root, b);
        Assert.Equal(new[] { "quit", "quit", "retry" }, log);

        GameObject zroot = Ui.Path(root, "Zdl");
        UIZdlshortageCompoent zdl = Ui.Add<UIZdlshortageCompoent>(zroot, Named("m_mask m_Title m_title_des m_forcestart"));
        At<UISprite>(zroot, "bar/front"); At<UISprite>(zroot, "bar");
        // The power-shortage panel reuses the same bar scheme with a single target of 45. That bar
        // gets the red front sprite and ends as "45/100".
        zdl.m_timelate = new List<UIZdlshortageCompoent.BtnInfo> { new(45, At<UILabel>(zroot, "bar/title"), At<UILabel>(zroot, "bar/text"), At<UISlider>(zroot, "bar")) };
        zdl.Show(new List<Callback> { () => log.Add("zdl") });
        Host.RunSeconds(2f);
        Assert.Equal("45/100", Ui.Text(zroot, "bar/text"));
        Assert.Equal("uibox_collect_red", Ui.Get<UISprite>(zroot, "bar/front").spriteName);
        Ui.Click(zroot, "m_mask");
        // After the mask click logs "zdl", Close is expected to add "closed False" and to
        // deactivate the panel within two frames.
        zdl.Close(Ui.Closed(log));
        Ui.Frames(2);
        Assert.False(zroot.activeSelf);
        Assert.Equal(new[] { "quit", "quit", "retry", "zdl", "closed False" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HeadBarsAndFloatingText()
    {
        var root = Ui.Make("Head");
        int hidden = 0;
        UIHeadInfoComponent info = Ui.Add<UIHeadInfoComponent>(root, Named("m_hpbar m_hpbarOverlay m_name"));
        info.m_onHideHp = () => hidden++;
        // With a one-second display, the hp bar is still on at 0.9 s and off by 1.1 s. m_onHideHp
        // fires exactly once when it hides.
        info.ShowHpbar(1f);
        Assert.True(Ui.On(root, "m_hpbar"));
        Host.RunSeconds(0.9f);
        Assert.True(Ui.On(root, "m_hpbar"));
        Host.RunSeconds(0.2f);
        Assert.False(Ui.On(root, "m_hpbar"));
        Assert.Equal(1, hidden);

        UIHeadShowComponet show = Ui.Add<UIHeadShowComponet>(root, "hudtext=hud");
        Font font = new Font("Battle");
        show.SetFont(font);
        // A number and a string with the true flag are shown. Each becomes a UILabel under hud in
        // call order: "-120" uses the font set above with an outline, and the flagged one is drawn
        // at a larger scale.
        show.Show(-120, new Vector2(5, 10));
        show.Show("Crit 300", new Vector2(0, 0), true);
        Transform hud = root.transform.Find("hud");
        Assert.Equal(2, hud.childCount);
        UILabel first = hud.GetChild(0).GetComponent<UILabel>(), second = hud.GetChild(1).GetComponent<UILabel>();
        Assert.Equal("-120", first.text);
        Assert.Equal(font, first.trueTypeFont);
        Assert.Equal(UILabel.Effect.Outline, first.effectStyle);
        Assert.Equal("Crit 300", second.text);
        Assert.True(second.transform.localScale.x > first.transform.localScale.x);
        // Both floating labels must be gone after 1.2 s, leaving hud with no children.
        Host.RunSeconds(1.2f);
        Assert.Equal(0, hud.childCount);

        // Hiding the head info deactivates the component's own object, not just the bar.
        info.SetHeadInfoVisible(false);
        Assert.False(root.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ChallengeResultAndRockBar()
    {
        var root = Ui.Make("Challenge");
        var log = new List<string>();
        UIChallengeResult c = Ui.Add<UIChallengeResult>(root, Named("m_btnOK notmax preBadge newBadge endBadge unlockSkill preName newName endName skillName skillDemand"));
        c.m_delegateBtnOK = () => log.Add("ok");
        c.LoadImg = path => log.Add("img:" + path);
        // The badge numbers 3 and 4 become the sprite names "3" and "4". LoadImg receives the
        // image id as "1203", and the false flag keeps notmax shown and endBadge hidden.
        c.SetUIData(new UIChallengeResult.UIData(3, 4, 1203, "Bronze", "Silver", "Slash", "Badge 4", false));
        Assert.Equal(new[] { "3", "4" }, new[] { c.preBadge.spriteName, c.newBadge.spriteName });
        Assert.Equal("Badge 4", c.skillDemand.text);
        Assert.True(c.notmax.activeSelf);
        Assert.False(Ui.On(c.endBadge.gameObject, ""));
        Ui.Click(root, "m_btnOK");
        // With LoadImg set to null, the second SetUIData must still run without error and must not
        // add an "img" entry. The log shows the image entry only once.
        c.LoadImg = null;
        // The true flag switches to the end view. endBadge shows the new badge number 10, endName
        // becomes "King", and notmax is hidden.
        c.SetUIData(new UIChallengeResult.UIData(9, 10, 1300, "Gold", "King", "Storm", "Max", true));
        Assert.True(Ui.On(c.endBadge.gameObject, ""));
        Assert.False(c.notmax.activeSelf);
        Assert.Equal("10", c.endBadge.spriteName);
        Assert.Equal("King", c.endName.text);
        Assert.Equal(new[] { "img:1203", "ok" }, log);

        GameObject rock = Ui.Path(root, "Rock");
        UIRockBarComponent bar = Ui.Add<UIRockBarComponent>(rock, Named("m_Under m_ClickSprite m_RockBar"));
        // The under sprite must already have an alpha of 0.01 right after the component is added,
        // before any call.
        Assert.Equal(0.01f, bar.m_Under.alpha, 4);
        bar.SetVisible(bar.m_RockBar.gameObject, false);
        Assert.False(Ui.On(bar.m_RockBar.gameObject, ""));
        Assert.Empty(Host.Errors);
    }
    static UIDuplicateIcon Stage(GameObject root, string path)
    {
        // Builds a stage icon on a sprite object. It has a friend icon child, and its three stars
        // are given as a comma-separated list of children.
        return Ui.Add<UIDuplicateIcon>(Ui.Path(Ui.Build(root, path + ":UISprite"), path), "m_button=", "m_friendIcon=friend", "m_stars=star0,star1,star2");
    }

    [Fact]
    public void Dungeons_MapStagesAndArrow()
    {
        var root = Ui.Make("Dup");
        var log = new List<string>();
        UIDuplicateMain main = Ui.Add<UIDuplicateMain>(root, p =>
        {
            At<UIButton>(root, "Frame/btn_Close");
            // The arrow's sprite height of 40 is what SetArrowPos later adds above an icon's y
            // position.
            At<UISprite>(root, "m_arrow").height = 40;
            Ui.Path(root, "m_arrow").SetActive(false);
            p.m_mapItem = Ui.Add<UIDuplicateMapItemComponent>(Ui.Path(root, "Map"), m => m.m_icons = Many(2, i => Stage(root, "Map/Duplicate/0" + i)));
        }, Named("m_titleLabel m_arrow"));
        UIAtlas atlas = At<UIAtlas>(root, "atlas");
        // The atlas gets a material so Show can change its shader. Afterward the assert expects
        // the shader named "Unlit/_Grey Colored".
        atlas.spriteMaterial = new Material((Shader)null);
        main.m_mapItem.m_icons[0].GetComponent<UISprite>().atlas = atlas;
        main.Show("Chapter 1", (Callback)(() => log.Add("close")));
        Assert.Equal("Chapter 1", main.m_titleLabel.text);
        Assert.Equal("Unlit/_Grey Colored", atlas.spriteMaterial.shader.name);

        UIDuplicateIcon[] page = main.GetCurPage();
        // The arguments are a star count, friend data, an enabled flag, a sprite, a position and a
        // scale. Two stars colour the second star and hide the third; friend data shows the friend
        // icon; and the false flag on the second icon disables its button.
        page[0].SetData(2, new UIDuplicateIcon.FriendData(1, "Ann", "12"), true, "stage_a", new Vector2(100, 50), Vector2.one);
        page[1].SetData(0, null, false, "stage_b", new Vector2(300, 80), Vector2.one);
        Assert.Equal("stage_a", page[0].m_button.normalSprite);
        Assert.Equal("ui_star_yellow", page[0].m_stars[1].spriteName);
        Assert.False(Ui.On(page[0].m_stars[2].gameObject, ""));
        Assert.True(Ui.On(page[0].m_friendIcon.gameObject, ""));
        Assert.False(Ui.On(page[1].m_friendIcon.gameObject, ""));
        Assert.False(page[1].m_button.isEnabled);
        // Setting three stars must show the third star again, so SetData has to undo the hidden
        // state left by the earlier call.
        page[1].SetData(3, null, true, "stage_b", new Vector2(300, 80), Vector2.one); // the page's icons are reused
        Assert.True(Ui.On(page[1].m_stars[2].gameObject, ""));
        // The arrow goes over icon 1, which sits at (300, 80). Adding the arrow height of 40 gives
        // (300, 120, 0).
        main.SetArrowPos(1);
        Assert.True(main.m_arrow.activeSelf);
        Assert.Equal(new Vector3(300, 120, 0), main.m_arrow.transform.localPosition);

        Ui.Click(root, "Frame/btn_Close");
        // The close button logs "close" first, and Close then adds "closed False" and deactivates
        // the map within two frames.
        main.Close(Ui.Closed(log));
        Ui.Frames(2);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "close", "closed False" }, log);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Builds the stage info box from labels at fixed BG paths, three stars, six listening reward
    /// slots and a titan icon with a tag child. m_btnStart is mapped straight to the start button's
    /// path instead of a same-named child.
    /// </summary>
    static UIDuplicateInfoBox InfoBox(GameObject root)
    {
        return Ui.Add<UIDuplicateInfoBox>(root, p =>
        {
            foreach (string path in new[] { "BG/normaldup/btn_Start/Label", "BG/Info/power", "BG/Info/monster/Label", "BG/Info/item/Label", "BG/normaldup/Clear/btn_Clear_1/Label" })
                At<UILabel>(root, path);
            p.m_stars = Many(3, i => At<UISprite>(root, "BG/star" + i));
            p.m_items = Many(6, i => { At<UIEventListener>(root, "BG/items/" + i); return Reward(root, "BG/items/" + i); });
            Ui.Path(root, "BG/titan/tag");
            p.m_titanBossIcon = Ui.Icon(root, "BG/titan");
        }, Named("m_bossinfo m_bossIcon m_normalDupBtn m_factionDupBtn m_labPlayerInfo m_labFactionTip m_labBtnQuanli "
                + "m_labBtnNormal m_btnQuanLi m_btnNormal m_description m_title m_Boss_hp m_Boss_hp_text m_tishi m_power m_count "
                + "m_countLabel m_ClearOnce m_Clear m_ClearBtn_Text m_btnBack m_monsterStr m_titanName m_titanState "
                + "m_RcommendZdl_labl m_btnStart=BG/normaldup/btn_Start"));
    }

    [Fact]
    public void Dungeons_StageInfoBox()
    {
        Strings();
        var root = Ui.Make("InfoBox");
        var log = new List<string>();
        UIDuplicateInfoBox box = InfoBox(root);
        // Init takes a press handler and ten strings. The third string becomes the count label,
        // "Sweep ? times" is a template whose '?' becomes a numeral, and "Unlimited" is the
        // faction count. Before any stage is shown, the sweep text uses the numeral at index 10,
        // which is 十.
        box.Init((go, down) => log.Add("press:" + go.name + ":" + down),
            new List<string> { "Start", "Power", "Tries", "Monsters", "Drops", "Sweep once", "Sweep ? times", "Fight", "Wait", "Unlimited" });
        Assert.Equal("Tries", box.m_countLabel.text);
        Assert.Equal("Sweep 十 times", box.m_ClearBtn_Text.text);

        var items = new List<UITreasureBoxItem.TreasureBoxItemData> { new(31, 1, 2, 701, 3), new(32, 1, 5, 702, 2) };
        // In DUP mode the count reads "7/10", which is 10 less the following 3. The sweep button
        // takes the same 7, so its text uses the numeral at index 7, 七.
        var dup = new UIDuplicateInfoBox.DuplicateData("1-3", "Caves", 3, 6, 10, 3, true, items, new List<IconData>(), "Orcs");
        box.Show(dup, UIDuplicateInfoBox.EInfoBoxType.DUP, "Need 3 stars", "Locked", true);
        Assert.Equal("1-3", box.m_title.text);
        Assert.Equal("7/10", box.m_count.text);
        Assert.Equal("Sweep 七 times", box.m_ClearBtn_Text.text);
        Assert.Equal("Orcs", box.m_monsterStr.text);
        Assert.True(Ui.On(box.m_ClearOnce.gameObject, "") && Ui.On(box.m_Clear.gameObject, ""));
        // The start label shows the echoed key because Strings makes GetUIString return unknown
        // keys unchanged.
        Assert.Equal("UIDUPLICATE_STARTDUP", Ui.Text(root, "BG/normaldup/btn_Start/Label"));
        Assert.Equal(new[] { "ui_star_yellow", "ui_star_yellow", "ui_star_yellow" }, Array.ConvertAll(box.m_stars, s => s.spriteName));
        Assert.Equal(new[] { true, true, false, false, false, false }, Array.ConvertAll(box.m_items, i => Ui.On(i.gameObject, "")));
        // The press handler receives the slot object, so the log carries its name, "1".
        Ui.Press(box.m_items[1].gameObject, true);
        Assert.Equal(new[] { "press:1:True" }, log);

        // SetCountNum(0, 5) shows "0/5". The sweep text is expected to change to 三, which is not
        // the number shown in the count.
        box.SetCountNum(0, 5);
        Assert.Equal("0/5", box.m_count.text);
        Assert.Equal("Sweep 三 times", box.m_ClearBtn_Text.text);
        // A fraction of 0.456 is expected to read "45%" rather than 46, so the percentage is cut,
        // not rounded. State 1 picks "Fight", the eighth Init string, and disables the start
        // button.
        box.UpdateTitan(0.456f, "Titan", new IconData(5, 55, 4), 1);
        Assert.Equal("45%", box.m_Boss_hp_text.text);
        Assert.Equal("Fight", box.m_titanState.text);
        Assert.False(box.m_btnStart.isEnabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Dungeons_InfoBoxModes()
    {
        Strings();
        var root = Ui.Make("InfoBox");
        UIDuplicateInfoBox box = InfoBox(root);
        // Only the sweep template and "Unlimited" matter here, so the other strings are left
        // empty.
        box.Init((go, down) => { }, new List<string> { "", "", "", "", "", "", "?", "", "", "Unlimited" });
        var none = new List<UITreasureBoxItem.TreasureBoxItemData>();
        // In titan-friend mode the numbers 5 and 2 show as "2/5" with nothing subtracted. The
        // monster line and sweep button are hidden, and a null icon list is accepted.
        box.Show(new UIDuplicateInfoBox.DuplicateData("Titan", "", 0, 0, 5, 2, true, none, null, ""), UIDuplicateInfoBox.EInfoBoxType.LOSTTITANFRIEND);
        Assert.Equal("2/5", box.m_count.text);
        Assert.False(Ui.On(box.m_monsterStr.gameObject, ""));
        Assert.False(Ui.On(box.m_Clear.gameObject, ""));

        // Faction mode shows "Unlimited" for the count and swaps the normal button group for the
        // faction group.
        box.Show(new UIDuplicateInfoBox.DuplicateData("Guild", "", 0, 0, 0, 0, true, none, null, "Boss"), UIDuplicateInfoBox.EInfoBoxType.FACTIONDUPLICATE);
        Assert.Equal("Unlimited", box.m_count.text);
        Assert.True(box.m_factionDupBtn.activeSelf);
        Assert.False(box.m_normalDupBtn.activeSelf);

        // With two stars and 3 of 3 used, sweeping is hidden and the start label becomes the
        // buy-count key. The tip shows, and the third star uses the blank sprite.
        box.Show(new UIDuplicateInfoBox.DuplicateData("1-1", "", 2, 0, 3, 3, true, none, null, "Boss"), UIDuplicateInfoBox.EInfoBoxType.DUP, "Need 3 stars", "Locked", true);
        Assert.True(box.m_normalDupBtn.activeSelf);
        Assert.False(Ui.On(box.m_Clear.gameObject, ""));
        Assert.Equal("UIDUPLICATE_BUYCOUNT", Ui.Text(root, "BG/normaldup/btn_Start/Label"));
        Assert.Equal("Need 3 stars", box.m_tishi.text);
        Assert.Equal("ui_star_blank", box.m_stars[2].spriteName);
        box.Show(new UIDuplicateInfoBox.DuplicateData("1-2", "", 3, 0, 3, 1, true, none, null, "Boss"), UIDuplicateInfoBox.EInfoBoxType.DUP, "Need 3 stars", "Locked", true);
        // Hiding the tip for three stars is required even though the previous Show displayed it.
        Assert.False(Ui.On(box.m_tishi.gameObject, "")); // three stars: no stale tip
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Dungeons_ChooseDifficulty()
    {
        Strings();
        var root = Ui.Make("Difficulty");
        var log = new List<string>();
        UIChoseDifficultyComponent c = Ui.Add<UIChoseDifficultyComponent>(root, p =>
        {
            p.m_btnSel = Many(3, i => At<UIButton>(root, "sel" + i));
            p.m_btnSelStr = Many(3, i => At<UILabel>(root, "sel" + i + "/Label"));
        }, Named("m_title m_content m_count m_buyTxt m_buy m_mask"));
        // UIButton.current names the clicked button, so one select delegate serves all three level
        // buttons.
        Callback select = () => log.Add("select:" + UIButton.current.name);
        // The strings are a title, the "Left: " and "Level " prefixes, the empty-count text, the
        // buy label and a mode label. Two levels are open, the count is 0, and the level
        // requirements are 10, 20 and 30.
        c.Show((Callback)(() => log.Add("mask")), new List<string> { "Pick", "Left: ", "Level ", "No tries", "Buy", "Hard mode" },
            select, 2, (Callback)(() => log.Add("buy")), 0, new uint[] { 10, 20, 30 });
        Assert.Equal("No tries", c.m_count.text);
        Assert.True(Ui.On(c.m_buy.gameObject, ""));
        // Open levels show the prefix with a 1-based index. The locked third level shows its
        // requirement, 30, followed by the echoed LVL_OPEN key, and its button is disabled.
        Assert.Equal(new[] { "Level 1", "Level 2", "30LVL_OPEN" }, Array.ConvertAll(c.m_btnSelStr, l => l.text));
        Assert.False(c.m_btnSel[2].isEnabled);
        // Clicking the disabled third button logs nothing, so only "select:sel1", "buy" and "mask"
        // appear.
        foreach (string b in new[] { "sel1", "sel2", "m_buy", "m_mask" }) Ui.Click(root, b);
        // After a purchase of 5, the buy button hides and the count becomes the "Left: " prefix
        // followed by 5.
        c.UpdateUIAfterBuy(5);
        Assert.False(Ui.On(c.m_buy.gameObject, ""));
        Assert.Equal("Left: 5", c.m_count.text);
        Assert.Equal(new[] { "select:sel1", "buy", "mask" }, log);
        Assert.Empty(Host.Errors);
    }

    static UIDuplicateClearItemComponent SweepRow(GameObject root, string path)
    {
        GameObject go = Ui.Path(root, path);
        // Each sweep row has ten icon slots, and each slot has a tag and a BG sprite. m_item2
        // points at the second line, "line2".
        return Ui.Add<UIDuplicateClearItemComponent>(go, row => row.m_icon = Many(10, i =>
        {
            string p = "icon" + i; At<UISprite>(go, p + "/tag"); At<UISprite>(go, p + "/BG"); return Ui.Icon(go, p);
        }), "m_label=label", "m_exp=exp", "m_gold=gold", "m_item2=line2");
    }

    [Fact]
    public void Sweep_RevealsRowsOneByOne()
    {
        Strings();
        var root = Ui.Make("Sweep");
        var log = new List<string>();
        UIDuplicateClearComponent c = Ui.Add<UIDuplicateClearComponent>(root, p =>
        {
            p.m_scroll = At<UIScrollView>(root, "Scroll");
            p.m_table = At<UITable>(root, "Scroll/Table");
            p.m_cleardupitems = new List<UIDuplicateClearItemComponent>(Many(3, i => SweepRow(root, "Scroll/Table/row" + i)));
        }, Named("m_title m_mask"));
        List<IconData> Icons(int n) { var l = new List<IconData>(); for (int i = 0; i < n; i++) l.Add(new IconData((uint)i, 800 + (uint)i, 2, EIconType.DEFAULT, 1)); return l; }
        List<string> Names(int n, string first) { var l = new List<string> { first }; while (l.Count < n) l.Add("x"); return l; }
        var rows = c.m_cleardupitems;
        // The first row gets two icons. The first icon's sprite is "800" from its second
        // constructor argument, a tag of "new" shows its tag sprite, and an empty tag hides the
        // second tag. Slot 2 and beyond are hidden.
        rows[0].SetItemData(Icons(2), 100, 30, "1st", new List<string> { "new", "" }, new List<string> { "bg_a", "bg_b" });
        // Six icons are expected to turn on the second line, m_item2.
        rows[1].SetItemData(Icons(6), 200, 60, "2nd", Names(6, "x"), Names(6, "bg"));
        rows[2].SetItemData(Icons(1), 300, 90, "3rd", Names(1, "x"), Names(1, "bg"));
        // The second and third rows start hidden, so Show has rows to reveal; the first row stays
        // visible throughout.
        rows[1].gameObject.SetActive(false);
        rows[2].gameObject.SetActive(false);
        Assert.Equal("800", rows[0].m_icon[0].m_icon.spriteName);
        Assert.Equal("new", Ui.Get<UISprite>(rows[0].gameObject, "icon0/tag").spriteName);
        Assert.False(Ui.On(rows[0].gameObject, "icon1/tag"));
        Assert.False(Ui.On(rows[0].m_icon[2].gameObject, ""));
        Assert.True(rows[1].m_item2.activeSelf);

        // Three rows are shown, with one extra row revealed every 0.45 s. After the first interval
        // the second row shows, the SpringPanel target y is 350 and the third row is still hidden.
        // After the second interval the third row shows and the title changes to "Done".
        c.Show((VoidDelegate)(go => log.Add("mask")), 3, "Sweeping", "Done");
        Assert.Equal("Sweeping", c.m_title.text);
        Host.RunSeconds(0.45f);
        Assert.True(Ui.On(rows[1].gameObject, ""));
        Assert.False(Ui.On(rows[2].gameObject, ""));
        Assert.Equal(350f, c.m_scroll.GetComponent<SpringPanel>().target.y);
        Host.RunSeconds(0.45f);
        Assert.True(Ui.On(rows[2].gameObject, ""));
        Assert.Equal("Done", c.m_title.text);
        Ui.Click(root, "m_mask");
        Assert.Equal(new[] { "mask" }, log);

        rows[1].gameObject.SetActive(false); // the next sweep starts from its second row again
        // With a count of 2, only the second row is revealed, and the done title appears after the
        // first interval.
        c.Show((VoidDelegate)(go => log.Add("mask")), 2, "Sweeping", "Done again");
        Host.RunSeconds(0.45f);
        Assert.True(Ui.On(rows[1].gameObject, ""));
        Assert.Equal("Done again", c.m_title.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TrialTower_ShowsAndCloses()
    {
        var root = Ui.Make("Trial");
        var log = new List<string>();
        UITrialTowerComponent c = Ui.Add<UITrialTowerComponent>(root,
            Named("m_btnRank m_btnRefresh m_btnClose m_textCurFloorNum m_textMaxPassNum m_Floors m_HeadIcon m_btnStart m_btnClear "
                + "m_btnResetBlood m_btnOnekeyClear m_btnReceve m_btnCancel m_textPrice m_textTalk UIText_RewardsMaybe "
                + "UIText_RewardsFirst UIText_btnRank UIText_btnRefresh UIText_CurFloorNum UIText_Title UIText_btnClear "
                + "UIText_btnResetBlood UIText_btnStart UIText_BoxItemsTitle UIText_MaxPassNum UIText_btnCancel"));
        // Adding the component leaves the panel inactive, and only Show activates it.
        Assert.False(root.activeSelf);
        c.Show();
        Assert.True(c.GetActiveSelf());
        // Close is expected to add "closed False" and deactivate the panel within two frames.
        c.Close(Ui.Closed(log));
        Ui.Frames(2);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "closed False" }, log);
    }

    [Fact]
    public void BadgeBoss_ActivateChallengeAndTips()
    {
        var root = Ui.Make("Badge");
        var log = new List<string>();
        UIBadgePanel c = Ui.Add<UIBadgePanel>(root, p =>
        {
            p.m_BadgeItem = Ui.Add<UIBadgeItem>(Ui.Path(root, "item"), "m_badgeName=name", "m_nextbadgeName=next", "m_badgeIcon=icon",
                "m_dots=" + string.Join(",", Many(10, i => "dot" + i)));
            At<UISprite>(root, "m_btnReset"); At<BoxCollider>(root, "m_btnReset");
            At<UISprite>(root, "m_BossFrame/icon"); At<UISlider>(root, "m_BossFrame/Slider");
        }, Named("m_Actived m_canActive m_HonourFrame m_HonourTips m_CurHonor m_activeConsume m_lvRequire m_btnReset m_btnActive "
                + "m_btnChallenge m_btnClose m_BossFrame m_canActiveFrame m_Frame m_badgetx m_ActiveFrame m_BossIcon m_Stage "
                + "m_BossHpSlider m_NextPointFrame m_BossModle m_SkillIcon m_SkillTips m_SkillFrame m_Flag m_BadegeNameTitle"));
        c.m_delegateActive = () => log.Add("active");
        c.m_delegateChallenge = () => log.Add("challenge");
        c.m_delegateReset = () => log.Add("reset");
        c.m_delegateClose = () => log.Add("close");
        c.m_delegateShowBattle = () => log.Add("battle");
        Assert.False(c.m_badgetx.activeSelf);

        // The badge's second number, 3, lights exactly the first three dots. "50" and "120" form
        // the "50/120" consume text, with 120 also shown as current honour. This badge shows the
        // activate button and hides the challenge button.
        c.ResetData(new UIBadgePanel.badgeData(new UIBadgeItem.badge("Iron", 3, 4, "Bronze"), "Atk 10", "Atk 12", "50", "Lv 20", "120", 0));
        Assert.Equal("50/120", c.m_activeConsume.text);
        Assert.Equal("120", c.m_CurHonor.text);
        Assert.Equal(new[] { true, true, true, false }, Array.ConvertAll(c.m_BadgeItem.m_dots[..4], s => Ui.On(s.gameObject, "")));
        Assert.True(c.m_btnActive.activeSelf);
        Assert.False(c.m_btnChallenge.activeSelf);

        // A badge with 0 as its third number uses the shorter data form and switches the panel to
        // challenge mode. Activate hides, while challenge, reset and stage show.
        c.ResetData(new UIBadgePanel.badgeData(new UIBadgeItem.badge("Iron", 3, 0, "Bronze"), "Atk 12", "Lv 20"));
        Assert.False(c.m_btnActive.activeSelf);
        Assert.True(c.m_btnChallenge.activeSelf && c.m_btnReset.activeSelf && c.m_Stage.activeSelf);
        // Full boss hp gives the reset button the disabled sprite and turns its collider off. At
        // 0.4 the normal sprite returns.
        c.SetBossData(7, 1f);
        Assert.Equal("icon_7", Ui.Get<UISprite>(root, "m_BossFrame/icon").spriteName);
        Assert.Equal("uibtn2_disabled", c.m_btnReset.GetComponent<UISprite>().spriteName);
        Assert.False(c.m_btnReset.GetComponent<BoxCollider>().enabled);
        c.SetBossData(7, 0.4f);
        Assert.Equal("uibtn3_normal", c.m_btnReset.GetComponent<UISprite>().spriteName);
        foreach (string b in new[] { "m_btnChallenge", "m_btnReset", "m_btnClose" }) Ui.Click(root, b);

        // A badge with third number 1 shows the activate button again. Clicking it logs "active",
        // and "battle" from m_delegateShowBattle follows it at the end of the log.
        c.ResetData(new UIBadgePanel.badgeData(new UIBadgeItem.badge("Bronze", 4, 1, "Silver"), "Atk 12", "Atk 15", "60", "Lv 25", "80", 0));
        Assert.True(c.m_btnActive.activeSelf);
        Ui.Click(root, "m_btnActive");

        // The honour tips appear only after the frame has been held for 0.2 s, and they hide again
        // as soon as the press is released.
        Ui.Press(c.m_HonourFrame, true);
        Host.RunSeconds(0.2f);
        Assert.True(c.m_HonourTips.activeSelf);
        Ui.Press(c.m_HonourFrame, false);
        Assert.False(c.m_HonourTips.activeSelf);

        // Each entry holds a label and a from and to value. After 1.2 s every entry is one white
        // NGUI colour-tagged line ending in a newline; an entry whose target is 0 shows only its
        // label.
        c.PlayAtrChangeAnim(new List<UIBadgePanel.XunZhangAtr> { new("Atk ", 0, 3), new("Def ", 0, 0) });
        Host.RunSeconds(1.2f);
        Assert.Equal("[ffffff]Atk 3\n[ffffff]Def \n", c.m_Actived.text);
        Assert.Equal(new[] { "challenge", "reset", "close", "active", "battle" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Temple_CountdownStatesAndButtons()
    {
        var root = Ui.Make("Temple");
        var log = new List<string>();
        UITempleComponent c = Ui.Add<UITempleComponent>(root, p =>
        {
            At<UIButton>(root, "Frame/BG/btn_Close");
            p.m_templeIcon = Many(4, i => Ui.Add<UITempleItemComponent>(Ui.Path(root, "temple" + i), "m_temple=", "m_index=index", "m_name=name"));
        }, Named("m_title m_timer m_timerBG"));
        // One temple delegate serves all four icons and reads the clicked name from
        // UIButton.current. The strings are a title, three state texts, a countdown label and four
        // temple names.
        c.Init(() => log.Add("temple:" + UIButton.current.name), () => log.Add("close"),
            new List<string> { "Temples", "Locked", "Cleared", "Closed", "Ends in", "Fire", "Water", "Wind", "Earth" });
        DateTime now = new DateTime(2026, 5, 1, 12, 0, 0);
        // A 65-second window is 00:01:05. The timer reads 00:01:04 after the first frame and
        // 00:01:03 one second later.
        c.Show(now, now.AddSeconds(65));
        Ui.Frames(1);
        Assert.Equal("00:01:04", c.m_timer.text);
        Host.RunSeconds(1f);
        Assert.Equal("00:01:03", c.m_timer.text);

        // The temple index is 1-based, so temple 1 fills the first icon. Its numbers 2 and 5 show
        // as "(2/5)", state 0 shows "Locked" with a disabled button, and state 2 shows "Cleared".
        c.SetTempleState(1, 1, 2, 5);
        c.SetTempleState(2, 0, 0, 5);
        c.SetTempleState(3, 2, 5, 5);
        Assert.Equal(new[] { "(2/5)", "Locked", "Cleared" }, new[] { c.m_templeIcon[0].m_index.text, c.m_templeIcon[1].m_index.text, c.m_templeIcon[2].m_index.text });
        Assert.False(c.m_templeIcon[1].m_temple.isEnabled);
        // The locked temple1 does not log a click, so the log gets only temple0 and then close.
        foreach (string b in new[] { "temple0", "temple1", "Frame/BG/btn_Close" }) Ui.Click(root, b);
        c.Close((Callback)(() => log.Add("closed")));
        Ui.Frames(2);
        // After Close, two more seconds must leave the timer at 00:01:03, so closing stops the
        // countdown.
        Host.RunSeconds(2f);
        Assert.Equal("00:01:03", c.m_timer.text);
        Assert.Equal(new[] { "temple:temple0", "close", "closed" }, log);

        // A one-second window runs out within the two seconds, which hides both the timer and its
        // background.
        c.Show(now, now.AddSeconds(1));
        Host.RunSeconds(2f);
        Assert.False(Ui.On(c.m_timer.gameObject, ""));
        Assert.False(Ui.On(c.m_timerBG.gameObject, ""));
        c.Show(now, now.AddSeconds(30)); // a new end time: the count-down shows again
        Ui.Frames(1);
        Assert.True(Ui.On(c.m_timer.gameObject, "") && Ui.On(c.m_timerBG.gameObject, ""));

        GameObject ch = Ui.Path(root, "Challenge");
        // The challenge panel logs its own close callback on m_close. Close then adds "closed
        // False", just as the other panels do.
        UiTempleChallengeComponent challenge = Ui.Add<UiTempleChallengeComponent>(ch, Named("m_item m_close"));
        challenge.Show((Callback)(() => log.Add("challenge close")));
        Ui.Click(ch, "m_close");
        challenge.Close(Ui.Closed(log));
        Ui.Frames(2);
        Assert.Equal(new[] { "temple:temple0", "close", "closed", "challenge close", "closed False" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Tbc_MainAndEnemyInfo()
    {
        Strings();
        var root = Ui.Make("Tbc");
        var log = new List<string>();
        UITbcMainComponent main = Ui.Add<UITbcMainComponent>(root, Named("m_button m_label m_Times m_Count m_Addcout m_ShowF"));
        main.Show((Callback)(() => log.Add("go")), (Callback)(() => log.Add("ready")));
        Ui.Click(root, "m_button");
        // Unity's SendMessage calls ShowAnimReady on the components of root, which is expected to
        // fire the "ready" callback given to Show.
        root.SendMessage("ShowAnimReady");

        GameObject box = Ui.Path(root, "Enemy");
        UITbcEnemyInfoBoxComponent info = Ui.Add<UITbcEnemyInfoBoxComponent>(box, p =>
        {
            p.m_monsters = Many(4, i => { At<UISlider>(box, "m" + i + "/hp"); return Ui.Icon(box, "m" + i); });
        }, Named("m_monsterLv m_name m_level m_zdl m_challenge m_close m_clear"));
        // The monster level label takes its level, 12, from the first icon. The second icon's
        // sprite is expected as "icon_42". Only two of the four monster slots show, and the first
        // slot's hp bar is hidden.
        var enemy = new TBCEnemyInfo { m_name = "Raider", m_zdl = 5400, m_level = "Stage 3", m_iconList = new List<IconData> { new(1, 41, 3, EIconType.MONSTER, 12), new(2, 42, 2, EIconType.MONSTER, 11) } };
        info.Show(enemy, (Callback)(() => log.Add("fight")), (Callback)(() => log.Add("close")));
        Assert.Equal("Raider", info.m_name.text);
        Assert.Equal("Lv.12", info.m_monsterLv.text);
        Assert.Equal("icon_42", info.m_monsters[1].m_icon.spriteName);
        Assert.Equal(new[] { true, true, false, false }, Array.ConvertAll(info.m_monsters, m => Ui.On(m.gameObject, "")));
        Assert.False(Ui.On(info.m_monsters[0].m_hpbar.gameObject, ""));
        Ui.Click(box, "m_challenge");
        Ui.Click(box, "m_close");
        Assert.Equal(new[] { "go", "ready", "fight", "close" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Tbc_RewardBoxList()
    {
        Strings();
        var root = Ui.Make("TbcReward");
        var log = new List<string>();
        UITbcRewardBoxComponent c = Ui.Add<UITbcRewardBoxComponent>(root, p =>
        {
            At<UIScrollView>(root, "Scroll");
            At<UIGrid>(root, "Scroll/Grid");
            for (int i = 0; i < 3; i++)
            {
                string r = "Scroll/Grid/r" + i;
                Ui.Icon(root, r + "/icon");
                // Three pooled rows are prepared under the grid for LoopScrollView_ZX to fill.
                // Each row has an icon, a counter and a picture.
                Ui.Add<UITbcRewardBoxItemComponent>(Ui.Path(root, r), "m_icon=icon", "m_counter=count", "m_pic=pic");
            }
            p.m_scroll = At<LoopScrollView_ZX>(root, "Scroll/Grid");
        }, Named("m_title m_btnGetReward m_btnLabel"));
        var rewards = new List<CReward> { new(ERewardType.GOLD, 500), new(ERewardType.ITEM, 3, new IconData(9, 901, 4, EIconType.ITEM)) };
        c.Show("Day 2", "", rewards, (Callback)(() => log.Add("claim")), "Claim");
        Assert.Equal("Day 2", c.m_title.text);
        // The rows are expected renamed "0", "1" and "2" in order. The two rewards fill the first
        // two rows and the spare third row is hidden.
        var rows = c.m_scroll.GetItemList<UITbcRewardBoxItemComponent>();
        Assert.Equal(new[] { "0", "1", "2" }, rows.ConvertAll(r => r.name));
        // The gold reward shows its amount "500" with the picture and no icon. The item reward
        // shows "X3" with icon "901" and no picture.
        Assert.Equal("500", rows[0].m_counter.text);
        Assert.True(Ui.On(rows[0].m_pic.gameObject, ""));
        Assert.False(Ui.On(rows[0].m_icon.gameObject, ""));
        Assert.Equal("X3", rows[1].m_counter.text);
        Assert.Equal("901", rows[1].m_icon.m_icon.spriteName);
        Assert.False(Ui.On(rows[1].m_pic.gameObject, ""));
        Assert.False(Ui.On(rows[2].gameObject, ""));
        Ui.Click(root, "m_btnGetReward");

        GameObject list = Ui.Path(root, "List");
        UITbcRewardComponent panel = Ui.Add<UITbcRewardComponent>(list, Named("m_close"));
        panel.Show((Callback)(() => log.Add("close")));
        Ui.Click(list, "m_close");
        Assert.Equal(new[] { "claim", "close" }, log);
        Assert.Empty(Host.Errors);
    }
    /// <summary>
    /// Builds the lost canyon view with three event buttons, each with a title and a timer; only
    /// the first two have content. The textures named closed, titan and gift let asserts tell which
    /// face m_three shows. The tips tween lasts 0.2 s, there are three tip items, and several
    /// children start inactive so Show has to turn them on.
    /// </summary>
    static UILostCanyonComponent Canyon(GameObject root)
    {
        return Ui.Add<UILostCanyonComponent>(root, p =>
        {
            p.m_btns = Many(3, i => At<UIButton>(root, "btn" + i));
            p.m_titles = Many(3, i => At<UILabel>(root, "btn" + i + "/title"));
            p.m_timers = Many(3, i => At<UILabel>(root, "btn" + i + "/time/label"));
            p.m_eventContent = Many(2, i => At<UILabel>(root, "btn" + i + "/content"));
            At<UITexture>(root, "m_three");
            p.weikaiqi = new Texture { name = "closed" }; p.taitan = new Texture { name = "titan" }; p.gift = new Texture { name = "gift" };
            p.m_tween = At<TweenScale>(root, "m_tips");
            p.m_tween.duration = 0.2f; p.m_tween.enabled = false;
            p.m_tipsitems = Many(3, i => Ui.Icon(root, "m_tips/item" + i));
            foreach (string o in new[] { "btn0/time/label", "btn0/content", "btn1/content", "m_bossBg", "m_invite" }) Ui.Path(root, o).SetActive(false);
        }, Named("m_btnClose m_three m_three_copy m_title m_bossName m_bossBg m_invite m_inviteStr m_tips m_tipstitle m_tipsContent m_tipsContentEX m_des m_rank"));
    }

    [Fact]
    public void LostCanyon_EventsBossCardAndTips()
    {
        Strings();
        var root = Ui.Make("Canyon");
        var log = new List<string>();
        UILostCanyonComponent c = Canyon(root);
        // The strings fill these slots: entries 0 to 2 are event titles, 3 is the gift title, 6 to
        // 8 are tip texts, 9 is the invite text and 11 is the closed title.
        var strs = new List<string> { "Pirates", "Temple", "Titan up", "Gift", "Canyon", "", "Tips1", "Tips2", "Tips3", "Invite", "", "Closed" };
        var items1 = new List<IconData> { new(1, 11, 2, EIconType.DEFAULT), new(2, 12, 3, EIconType.DEFAULT) };
        // The states are 1, 0 and 1 for the three slots, and the times are 100, 0, 0.5 and 80. The
        // first timer reads 00:01:39 after one frame, one second under 100. The third timer, with
        // 0.5 s, reads 00:00:00.
        c.Show((Callback)(() => log.Add("close")), strs, (Callback)(() => log.Add("slot:" + UIButton.current.name)), (VoidDelegate)(go => log.Add("tips")),
            new List<byte> { 1, 0, 1 }, new List<float> { 100f, 0f, 0.5f, 80f }, null, (Callback)(() => log.Add("invite")), Color.red, (byte)1,
            items1, new List<IconData>(), "Titan", 1, new List<int> { 0, 0, 0 });
        Assert.Equal(new[] { "Pirates", "Temple", "Titan up" }, Array.ConvertAll(c.m_titles, l => l.text));
        Assert.Equal("Titan", c.m_bossName.text);
        Assert.True(Ui.On(c.m_bossBg.gameObject, "") && Ui.On(c.m_invite.gameObject, ""));
        Assert.True(Ui.On(c.m_timers[0].gameObject, ""));
        Assert.False(Ui.On(c.m_eventContent[0].gameObject, ""));
        Assert.True(Ui.On(c.m_eventContent[1].gameObject, ""));
        Assert.Equal("titan", c.m_three.GetComponent<UITexture>().mainTexture.name);
        Assert.Equal(new Vector3(25, 35, 0), c.m_timers[2].transform.localPosition);
        Ui.Frames(1);
        Assert.Equal("00:01:39", c.m_timers[0].text);
        Assert.Equal("00:00:00", c.m_timers[2].text);
        // Both slot buttons log through UIButton.current. m_tips logs "tips" through the
        // VoidDelegate and m_btnClose logs "close".
        foreach (string b in new[] { "btn0", "btn2", "m_invite", "m_tips", "m_btnClose" }) Ui.Click(root, b);
        Assert.Equal(new[] { "slot:btn0", "slot:btn2", "invite", "tips", "close" }, log);

        // Tip index 1 is 1-based: it uses the first title, "Pirates", and the first tip text,
        // "Tips1". The two items in items1 show two of the three tip items, and the second carries
        // sprite "12".
        c.ShowTips(true, 1);
        Host.RunSeconds(0.3f);
        Assert.Equal("Tips1", c.m_tipsContent.text);
        Assert.Equal("Pirates", c.m_tipstitle.text);
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(c.m_tipsitems, i => Ui.On(i.gameObject, "")));
        Assert.Equal("12", c.m_tipsitems[1].m_icon.spriteName);
        c.ShowTips(false);
        // Two seconds later the third event's 0.5 s has run out. Its title becomes "Closed", the
        // boss background and timer row hide, and the card shows the closed texture.
        Host.RunSeconds(2f);
        Assert.False(Ui.On(c.m_tips.gameObject, ""));
        Assert.Equal("Closed", c.m_titles[2].text);
        Assert.False(Ui.On(c.m_bossBg.gameObject, ""));
        Assert.False(Ui.On(c.m_timers[2].transform.parent.gameObject, ""));
        Assert.Equal("closed", c.m_three.GetComponent<UITexture>().mainTexture.name);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LostCanyon_ChangedBossStateFlipsTheCard()
    {
        Strings();
        var root = Ui.Make("Canyon");
        UILostCanyonComponent c = Canyon(root);
        var strs = new List<string> { "Pirates", "Temple", "Titan up", "Gift", "Canyon", "", "", "", "", "Invite", "", "Closed" };
        // State 2 for the third slot gives it the "Gift" title and shows the first event's
        // content.
        c.Show((Callback)(() => { }), strs, (Callback)(() => { }), (VoidDelegate)(go => { }), new List<byte> { 0, 0, 2 }, new List<float> { 0f, 0f, 0f, 100f },
            null, (Callback)(() => { }), Color.red, (byte)1, new List<IconData>(), new List<IconData>(), "Titan", 1, new List<int> { 0, 0, 0 });
        Assert.Equal("Gift", c.m_titles[2].text);
        Assert.True(Ui.On(c.m_eventContent[0].gameObject, ""));
        // At 0.5 s m_three has no texture. By 3.2 s it shows the gift texture, and old_state has
        // recorded 2, the third slot's state.
        Host.RunSeconds(0.5f);
        Assert.Null(c.m_three.GetComponent<UITexture>().mainTexture);
        Host.RunSeconds(2.7f);
        Assert.Equal("gift", c.m_three.GetComponent<UITexture>().mainTexture.name);
        Assert.Equal(2, c.old_state);
        Assert.False(Ui.On(c.m_invite.gameObject, ""));
        Assert.True(Ui.On(c.m_timers[2].transform.parent.gameObject, ""));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void WingOfSky_StagesCountdownAndButtons()
    {
        Strings();
        var root = Ui.Make("Wing");
        var log = new List<string>();
        UIWingOfSkyComponent c = Ui.Add<UIWingOfSkyComponent>(root, p =>
        {
            At<UIScrollView>(root, "Scroll"); At<UIPanel>(root, "Scroll");
            for (int i = 0; i < 5; i++) { Ui.Icon(root, "Scroll/Grid/s" + i + "/0"); At<UIEventListener>(root, "Scroll/Grid/s" + i + "/0"); }
            At<UIGrid>(root, "Scroll/Grid"); At<UICenterOnChild>(root, "Scroll/Grid");
            p.m_scroll = At<LoopScrollView_ZX>(root, "Scroll/Grid");
            At<UIEventListener>(root, "m_model");
            p.labs = Many(7, i => At<UILabel>(root, "lab" + i));
            p.btns = Many(4, i => At<UIButton>(root, "btn" + i));
        }, Named("m_model"));
        Callback Note(string s) { return () => log.Add(s); }
        // The item delegate logs the parent name of the clicked object. The strings are a join
        // label, a title, the " s" suffix, a ready text, the "Attack " prefix, the "Raid %d"
        // template and the "Wait " prefix.
        c.Init((VoidDelegate)(go => log.Add("item:" + go.transform.parent.name)), Note("join"), Note("rank"),
            new List<string> { "Join", "Wing of sky", " s", "Ready", "Attack ", "Raid %d", "Wait " }, Note("left"), Note("right"));
        // Binding an empty list must leave the selection at 0 without error.
        c.BindData(new List<UIWingOfSkyComponent.CData>(), 5);
        Assert.Equal(0, c.selectedItemNum);

        var stages = new List<UIWingOfSkyComponent.CData>();
        // There are seven stages with icons 300 to 306. Stage 3 has a time of "3600" and the
        // others "60".
        for (uint i = 0; i < 7; i++) stages.Add(new UIWingOfSkyComponent.CData(new IconData(i, 300 + i, 2, EIconType.DEFAULT), "Stage " + i, i == 3 ? "3600" : "60", i));
        // Binding fills the five pooled rows, renaming them by data index, so row "4" shows icon
        // 304. The selection lands on stage 3.
        c.BindData(stages, 120);
        Assert.Equal("304", root.transform.Find("Scroll/Grid/4/0").GetComponent<UIIconComponent>().m_icon.spriteName);
        Assert.Equal(3, c.selectedItemNum);
        c.Show();
        Ui.Frames(2);
        // Stage 3's 3600 s is one second shorter after two frames. The time is written as 00:59:59
        // in place of %d.
        Assert.Equal("Raid 00:59:59", c.labs[3].text);
        // Scrolling to the end reuses the pooled rows for the last stages, so a row named "6" now
        // shows icon 306. The 120 passed to BindData reads "Wait 01:59", again one second under.
        root.transform.Find("Scroll").GetComponent<UIPanel>().clipOffset = new Vector2(0, -1000); // 7 stages over 5 rows: to the end
        Ui.Frames(1);
        Assert.Equal("306", root.transform.Find("Scroll/Grid/6/0").GetComponent<UIIconComponent>().m_icon.spriteName);
        Assert.Equal("Wait 01:59", c.labs[6].text);

        // Selecting stage 1 shows its "60" with the " s" suffix and hides the wait label.
        c.SetItem(1);
        Assert.Equal("60 s", c.labs[3].text);
        Assert.False(Ui.On(c.labs[6].gameObject, ""));
        // The first stage hides the third button, while the last stage shows it and hides the
        // fourth.
        c.SetItem(0);
        Assert.False(Ui.On(c.btns[2].gameObject, ""));
        c.SetItem(6);
        Assert.True(Ui.On(c.btns[2].gameObject, ""));
        Assert.False(Ui.On(c.btns[3].gameObject, ""));
        // One attempt reads "Attack 1/2" and hides the first button. Zero attempts show "Ready"
        // and bring the button back.
        c.SetTimes(1);
        Assert.Equal("Attack 1/2", c.labs[2].text);
        Assert.False(Ui.On(c.btns[0].gameObject, ""));
        c.SetTimes(0);
        Assert.Equal("Ready", c.labs[2].text);
        Assert.True(Ui.On(c.btns[0].gameObject, ""));

        // The stage click logs "2", the renamed row. The m_model click logs "Wing" because the
        // model's parent is the root named "Wing".
        Ui.Click(root, "Scroll/Grid/2/0");
        Ui.Click(root, "m_model");
        foreach (string b in new[] { "btn0", "btn1", "btn2" }) Ui.Click(root, b);
        Assert.Equal(new[] { "item:2", "item:Wing", "join", "rank", "left" }, log);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LevelTips_ButtonsAndDelayedNotice()
    {
        var root = Ui.Make("LevelTips");
        var log = new List<string>();
        UILEVEL_TISHIComponent c = Ui.Add<UILEVEL_TISHIComponent>(root, Named("m_saodang m_messge m_mission m_mask"));
        // Show takes the mask, mission and sweep callbacks in that order. Clicking the buttons in
        // a different order yields "sweep", "mission" and "mask".
        c.Show((Callback)(() => log.Add("mask")), (Callback)(() => log.Add("mission")), (Callback)(() => log.Add("sweep")));
        foreach (string b in new[] { "m_saodang", "m_mission", "m_mask" }) Ui.Click(root, b);
        c.Close(Ui.Closed(log));
        Ui.Frames(2);
        Assert.False(root.activeSelf);

        GameObject box = Ui.Path(Ui.Make("Notice"), "box");
        TishikuangComponent t = Ui.Add<TishikuangComponent>(box, Named("m_Text"));
        t.m_delegateShow = () => log.Add("shown");
        // m_delegateShow has not fired at 1.9 s but has fired by 2.1 s. It runs on its own timer,
        // since no Show call is made.
        Host.RunSeconds(1.9f);
        Assert.DoesNotContain("shown", log);
        Host.RunSeconds(0.2f);
        // SetVisible deactivates the object passed to it, here the notice box itself.
        t.SetVisible(box, false);
        Assert.False(box.activeSelf);
        Assert.Equal(new[] { "sweep", "mission", "mask", "closed False", "shown" }, log);
        Assert.Empty(Host.Errors);
    }
}
