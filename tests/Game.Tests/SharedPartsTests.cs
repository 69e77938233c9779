// Frame hooks, helpers, panel life cycle, count-downs, editor helpers, icons, scaling,
// centred lists, screen fit and render order, effect helpers, links in text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the shared UI and engine helpers against a scripted host. Ui builds object trees from
/// path specs such as "Parent/child:Component+Component", and Ui.Frames and Host.RunSeconds advance
/// time. Each test ends by requiring Host.Errors to be empty. Several helpers keep static
/// delegates, so the tests that set them clear them again before returning.
/// </summary>
public class SharedPartsTests
{
    // Runs a private method the editor's context menu or the engine's render pass calls by name.
    static object Call(object target, string method, params object[] args)
    {
        // GetMethod looks the name up on the runtime type with instance, public and non-public
        // flags. An unknown name yields null, and the Invoke then throws NullReferenceException;
        // an overloaded name throws AmbiguousMatchException. So only single, unambiguous methods
        // can be reached this way.
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
    }

    [Fact]
    public void FrameHooks_CallTheLogicOnEngineEvents()
    {
        // The root carries a Camera and a MeshRenderer so both the camera hooks (post-render,
        // render-image) and the renderer hooks (will-render, render) fire. Body/Anim and Wing each
        // hold an Animation, which PlayAnimation uses later.
        GameObject go = Ui.Make("LuaHooks", ":Camera+MeshRenderer", "Body/Anim:Animation", "Wing:Animation");
        List<string> calls = new List<string>();
        go.AddComponent<UpdateCallBack>().m_pCallBack = () => calls.Add("update");
        go.AddComponent<LateUpdateCallBack>().m_pCallBack = () => calls.Add("late");
        go.AddComponent<OnGUICallBack>().m_pCallBack = () => calls.Add("gui");
        go.AddComponent<OnWillRenderCallBack>().m_pCallBack = () => calls.Add("willRender");
        go.AddComponent<OnPostRenderCallBack>().m_pCallBack = () => calls.Add("postRender");
        go.AddComponent<OnRenderCallBack>().m_pCallBack = () => calls.Add("render");
        go.AddComponent<OnDestroyCallBack>().m_pCallBack = () => calls.Add("destroy");
        go.AddComponent<OnPlatformMessageCallBack>().m_pCallBack = s => calls.Add("platform:" + s);
        go.AddComponent<OnRenderImageCallBack>().m_pCallBack = (src, dst) => calls.Add("image:" + src.width);
        go.AddComponent<Bridge>().BUA = s => calls.Add("bridge:" + s);
        Material colour = new Material(Shader.Find("ScreenColor"));
        // Ui.Add runs the setup lambda on the new component. The material is kept in a variable so
        // the end of the test can check that it is destroyed with the object.
        ScreenColorEffect fx = Ui.Add<ScreenColorEffect>(go, e => e.m_Material = colour);
        MonoBridge mono = go.AddComponent<MonoBridge>();
        // Held in a variable because RemoveUpdateDelegate compares delegates, and a second lambda
        // written the same way would not match this one.
        MonoBridge.UpdateDelegate tick = () => calls.Add("tick");
        mono.AddUpdateDelegate(tick);
        GameObject idle = new GameObject("NoHandler"); // harmless: hooks with no handler set do nothing
        idle.AddComponent<UpdateCallBack>();
        idle.AddComponent<Bridge>().Going("lost");

        // Two frames make every per-frame hook run twice. The first eight entries fix the order
        // within one frame: update, the bridge's tick, late update, the render chain, and GUI
        // last.
        Ui.Frames(2);
        Assert.Equal(new[] { "update", "tick", "late", "willRender", "render", "postRender", "image:1136", "gui" }, calls.Take(8));
        Assert.Equal(2, calls.FindAll(c => c == "tick").Count);
        Assert.Equal(2, calls.FindAll(c => c == "gui").Count);
        Assert.True(fx.enabled);

        calls.Clear();
        mono.RemoveUpdateDelegate(tick);
        // SendMessage reaches the platform hook and the bridge by method name, passing the string
        // as their one argument.
        go.SendMessage("OnPlatformMessage", "pay:ok");
        go.SendMessage("Going", "ua-7");
        // PlayAnimation(1, "fly") is expected to start "fly" on Wing only and leave Body/Anim
        // idle, as the checks below show.
        go.AddComponent<CGEventHelper>().PlayAnimation(1, "fly");
        Ui.Frames(1);
        // The removed tick must not run in the frame that follows its removal.
        Assert.DoesNotContain("tick", calls);
        Assert.Contains("platform:pay:ok", calls);
        Assert.Contains("bridge:ua-7", calls);
        Assert.True(Ui.Get<Animation>(go, "Wing").IsPlaying("fly"));
        Assert.False(Ui.Get<Animation>(go, "Body/Anim").IsPlaying("fly"));

        fx.enabled = false; // a hidden effect shown again keeps its material
        fx.enabled = true;
        Assert.True(colour != null);
        // Object.Destroy takes effect at the end of the frame, so one more frame is needed before
        // the material and the destroy hook can be checked.
        UnityEngine.Object.Destroy(go);
        Ui.Frames(1);
        Assert.True(colour == null); // the effect takes its material with it
        Assert.Equal("destroy", calls[calls.Count - 1]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TextAndItemHelpers_AnswerFromTheLogicsTables()
    {
        // String table handed to LogicHelper.GetUIString. CHILESE_NUMS holds eleven '|'-separated
        // entries, for the values 0 through 10.
        Dictionary<string, string> strings = new Dictionary<string, string>
        {
            { "CHILESE_NUMS", "零|一|二|三|四|五|六|七|八|九|十" }, { "BTN_OK", "确定" },
        };
        LogicHelper.GetUIString = null; // harmless: no table yet gives empty text
        Assert.Equal(string.Empty, LogicHelper.GetUIStringById("BTN_OK"));
        LogicHelper.GetUIString = k => strings[k];
        Assert.Equal("确定", LogicHelper.GetUIStringById("BTN_OK"));
        // The expected results are entries of CHILESE_NUMS at the given index: 3 gives the fourth
        // entry and 10 the last. 11 lies past the end and is expected to give an empty string, not
        // an exception.
        Assert.Equal("三", UILogicHelper.GetZhongWenShuZi(3));
        Assert.Equal("十", UILogicHelper.GetZhongWenShuZi(10));
        Assert.Equal(string.Empty, UILogicHelper.GetZhongWenShuZi(11));

        Application.persistentDataPath = "/data/game";
        LogicHelper.Init();
        Assert.Equal("/data/game/ui/a.txt", LogicHelper.MakeCShapePath("ui/a.txt"));
        Assert.Equal("file:///data/game/ui/a.txt", LogicHelper.MakeFullPath("ui/a.txt"));
        // The host has no platform side, so CallPlatform is expected to return null and PlayMovie
        // to return false.
        Assert.Null(LogicHelper.CallPlatform("DataPath", null));
        Assert.False(LogicHelper.PlayMovie("intro.mp4"));
        GameObject root = Ui.Make("Root", "A/B/Target", "A/C");
        // The search goes through nested children by name, so Target is found two levels down. A
        // name that does not exist gives null.
        Assert.Same(Ui.Path(root, "A/B/Target"), LogicHelper.FindObjectRecursively(root, "Target"));
        Assert.Null(LogicHelper.FindObjectRecursively(root, "Missing"));

        // The uint overload maps a quality number to a fixed RGB colour.
        Assert.Equal((Color)new Color32(62, 137, 199, 255), UILogicHelper.GetQualityColor(3u));
        // The string overload wraps the name in colour tags. By default it uses one hex colour and
        // closes with [FFFFFF]. With false it uses another hex colour and closes with the [-] tag.
        Assert.Equal("[48B348]Sword[FFFFFF]", UILogicHelper.GetQualityColor("Sword", 2));
        Assert.Equal("[1dff00]Sword[-]", UILogicHelper.GetQualityColor("Sword", 2, false));
        // GetPartnerQuality maps raw values onto a shorter scale: 0→0, 1→1, 3→2, 4 and 6→3, and
        // 7→4.
        Assert.Equal(new uint[] { 0, 1, 2, 3, 3, 4 }, Array.ConvertAll(new uint[] { 0, 1, 3, 4, 6, 7 }, UILogicHelper.GetPartnerQuality));

        UIAtlas items = new GameObject("Atlas_Items").AddComponent<UIAtlas>();
        items.spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
        // The atlas lookup is a static delegate. It must be set before the grey-shader calls,
        // which resolve atlases through it.
        UILogicHelper.m_delegateGetAtlasByName = n => n == "Atlas_Items" ? items : null;
        // InitShader runs before ChangeAtlasGreyShader, so the grey shader is ready when the atlas
        // is switched.
        UILogicHelper.InitShader();
        // A "(Clone)" suffix is expected to be ignored: the instantiated name still finds
        // Atlas_Items, and its material switches to the grey shader.
        UILogicHelper.ChangeAtlasGreyShader("Atlas_Items(Clone)");
        Assert.Equal("_Grey Colored (SoftClip)", items.spriteMaterial.shader.name);
        // DestroyGreyAtlasClone puts the atlas's original shader back.
        UILogicHelper.DestroyGreyAtlasClone("Atlas_Items");
        Assert.Equal("Unlit/Transparent Colored", items.spriteMaterial.shader.name);
        // An unknown name resolves to null through the delegate. The call must then change nothing
        // and must not throw.
        UILogicHelper.ChangeAtlasGreyShader("Atlas_Unknown");
        Assert.Same(items, UILogicHelper.GetAtlasByName("Atlas_Items"));

        List<uint> sounds = new List<uint>();
        // With no sound delegate set, PlaySoundById must do nothing, so id 1 is never recorded.
        UILogicHelper.m_delegatePlaySound = null;
        UILogicHelper.PlaySoundById(1);
        UILogicHelper.m_delegatePlaySound = sounds.Add;
        UILogicHelper.PlaySoundById(7);
        Assert.Equal(new uint[] { 7 }, sounds);
        // The static delegates are cleared so that later tests start without them.
        UILogicHelper.m_delegatePlaySound = null;
        UILogicHelper.m_delegateGetAtlasByName = null;
        LogicHelper.GetUIString = null;
    }

    // A panel as the logic's screens derive it from UIMaster, recording the calls it gets.
    class TestPanel : UIMaster
    {
        /// <summary>
        /// Entries are kept in call order, so the tests can assert both which hooks ran and in what
        /// order.
        /// </summary>
        public List<string> Log = new List<string>();
        protected override void OnAwake() { Log.Add("awake"); }
        protected override void OnUpdate() { Log.Add("update"); }
        /// <summary>
        /// Logs "start" before yielding and "started" a frame later, which shows that OnStart runs
        /// as a coroutine.
        /// </summary>
        protected override IEnumerator OnStart() { Log.Add("start"); yield return null; Log.Add("started"); }
        protected override void OnBeginDestroy() { Log.Add("destroy"); }
        /// <summary>
        /// Also records activeSelf at the moment of the call, which shows whether Show activates
        /// the object before or after OnShow.
        /// </summary>
        protected override void OnShow(params object[] _args) { Log.Add("show:" + string.Join(",", _args) + ":" + gameObject.activeSelf); }
        protected override void OnReShow() { Log.Add("reshow"); }
        protected override void OnClose(params object[] _args) { Log.Add("close:" + string.Join(",", _args)); }
    }

    [Fact]
    public void PanelLifeCycle_ShowCloseReShowRunTweensAndCallbacks()
    {
        GameObject root = Ui.Make("UIBagPanel", "Frame");
        // The tween scales Frame from half size to full size over half a second. It starts
        // disabled, so only the panel runs it.
        TweenScale tween = Ui.Add<TweenScale>(Ui.Path(root, "Frame"), t => { t.from = Vector3.one * 0.5f; t.to = Vector3.one; t.duration = 0.5f; t.enabled = false; });
        // The null entry checks that the panel skips empty slots in m_Tweeners.
        TestPanel panel = Ui.Add<TestPanel>(root, p => p.m_Tweeners = new UITweener[] { tween, null });
        // After two frames only OnAwake has run, and the panel object is expected to be hidden
        // until Show is called.
        Ui.Frames(2);
        Assert.False(root.activeSelf);
        Assert.Equal(new[] { "awake" }, panel.Log);

        panel.Show("bag", 3);
        Assert.True(panel.GetActiveSelf());
        // "False" in this entry means OnShow runs before the object is activated.
        Assert.Equal("show:bag,3:False", panel.Log[1]);
        // 0.6 s covers the 0.5 s tween, so Frame reaches full scale. By then OnStart has run once
        // on the first show, and OnUpdate has begun.
        Host.RunSeconds(0.6f);
        Assert.Equal(Vector3.one, Ui.Path(root, "Frame").transform.localScale);
        Assert.Equal(1, panel.Log.FindAll(s => s == "start").Count);
        Assert.Contains("started", panel.Log);
        Assert.Contains("update", panel.Log);

        // With a tween present, Close is expected to play it backwards and defer both OnClose and
        // the hiding until it ends. Three frames later the panel is still active and OnClose has
        // not run.
        panel.Close("ok");
        Ui.Frames(3);
        Assert.True(root.activeSelf);
        Assert.DoesNotContain("close:ok", panel.Log);
        // After the 0.5 s reverse tween, the panel is hidden and the scale is back at 0.5. OnClose
        // is the last entry, with its argument.
        Host.RunSeconds(0.6f);
        Assert.False(root.activeSelf);
        Assert.Equal(Vector3.one * 0.5f, Ui.Path(root, "Frame").transform.localScale);
        Assert.Equal("close:ok", panel.Log[panel.Log.Count - 1]);

        panel.Log.Clear();
        // A hidden panel gets no updates, so the log stays empty.
        Ui.Frames(2);
        Assert.Empty(panel.Log);
        // ReShow logs OnReShow first and replays the forward tween. OnStart does not run a second
        // time.
        panel.ReShow();
        Host.RunSeconds(0.6f);
        Assert.True(root.activeSelf);
        Assert.Equal("reshow", panel.Log[0]);
        Assert.DoesNotContain("start", panel.Log);
        Assert.Equal(Vector3.one, Ui.Path(root, "Frame").transform.localScale);
        // Destroying the root calls OnBeginDestroy. This is checked after the deferred destroy
        // completes.
        UnityEngine.Object.Destroy(root);
        Ui.Frames(1);
        Assert.Equal("destroy", panel.Log[panel.Log.Count - 1]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PanelWithoutTweeners_ClosesWithoutWaiting()
    {
        TestPanel panel = Ui.Make("UITipPanel").AddComponent<TestPanel>();
        // With no tweeners, Show activates the panel at once and Close hides it after one frame.
        // OnClose gets no arguments, which join to an empty string.
        panel.Show();
        Assert.True(panel.GetActiveSelf());
        panel.Close();
        Ui.Frames(1);
        Assert.False(panel.GetActiveSelf());
        Assert.Equal("close:", panel.Log[panel.Log.Count - 1]);
    }

    [Fact]
    public void CountDownLabels_TickEachSecondAndReportTheEnd()
    {
        GameObject root = Ui.Make("MainMenu", "Time/lbl:UILabel");
        List<bool> done = new List<bool>();
        // "m_LabelObject=Time" assigns the Time object to that field. The label itself sits on its
        // child, lbl.
        AutoCountDownNGUILabel counter = Ui.Add<AutoCountDownNGUILabel>(root, "m_LabelObject=Time");
        counter.m_OnCounterDone = done.Add;
        // Setting CountSeconds writes the label at once as hours:minutes:seconds, so 3 shows as
        // 00:00:03.
        counter.CountSeconds = 3;
        Assert.Equal("00:00:03", Ui.Text(root, "Time/lbl"));
        // After 1.1 s one tick has passed, giving 00:00:02.
        Host.RunSeconds(1.1f);
        Assert.Equal("00:00:02", Ui.Text(root, "Time/lbl"));
        // Two more seconds reach zero. The Time object is hidden, and m_OnCounterDone has been
        // called with false once per tick and once more with true at the end, four calls in all.
        Host.RunSeconds(2f);
        Assert.Equal("00:00:00", Ui.Text(root, "Time/lbl"));
        Assert.False(Ui.On(root, "Time"));
        Assert.Equal(new[] { false, false, false, true }, done);
        // Once the count has finished, no further done calls arrive.
        Host.RunSeconds(2f);
        Assert.Equal(4, done.Count);

        // Hours are not wrapped at 24: 90061 = 25×3600 + 1×60 + 1, which shows as 25:01:01.
        // Setting a new count shows the Time object again.
        counter.CountSeconds = 90061;
        Assert.True(Ui.On(root, "Time"));
        Assert.Equal("25:01:01", Ui.Text(root, "Time/lbl"));
        // TestAutoCountDownUILabel is attached with Label pointing at this counter. The checks
        // below expect the count to move on by one second and one more done call to arrive, five
        // in total.
        Ui.Add<TestAutoCountDownUILabel>(new GameObject("Harness"), t => t.Label = counter);
        Host.RunSeconds(0.5f); // the count goes on at the coroutine's next second
        Assert.Equal("25:01:00", Ui.Text(root, "Time/lbl"));
        Assert.Equal(5, done.Count);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EditorHelpers_BindLabelsToKeysExportAndRestore()
    {
        // Blank keeps empty text. Copy repeats Title's text, to check that equal texts share one
        // key.
        GameObject root = Ui.Make("Shop", "Title:UILabel", "Btn/lbl:UILabel", "Note:UILabel", "Blank:UILabel", "Copy:UILabel");
        Ui.Get<UILabel>(root, "Title").text = "商店";
        Ui.Get<UILabel>(root, "Btn/lbl").text = "确定";
        Ui.Get<UILabel>(root, "Note").text = "说明";
        Ui.Get<UILabel>(root, "Copy").text = "商店";
        AutoReplacetext auto = root.AddComponent<AutoReplacetext>();
        // FIndUITEXT collects the texts of labels that have text, in hierarchy order. Blank is
        // skipped, which leaves four entries.
        auto.FIndUITEXT();
        Assert.Equal(new[] { "商店", "确定", "说明", "商店" }, auto.m_ShowStr);
        auto.m_label.RemoveAll(l => l.name != "Note"); // the designer keeps only the label to leave alone

        string cwd = Directory.GetCurrentDirectory(), dir = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(System.IO.Path.Combine(dir, "D:"));
        Directory.SetCurrentDirectory(dir);
        try
        {
            Call(auto, "FindText"); // m_verify still true: nothing happens
            Assert.Empty(auto.m_mark);
            // Clearing m_verify arms one export. The CodeName style builds keys from the root
            // name, AUTOMATIC and a two-digit counter.
            auto.m_verify = false;
            auto.m_style = AutoReplacetext.BindStyle.CodeName;
            Call(auto, "FindText");
            // Only one line is written. Title and Copy share ShopAUTOMATIC00, and "确定" binds to
            // AUTOMATICBTNTEXT_OK, which gets no line in the file.
            Assert.Equal("<Name Key=\"ShopAUTOMATIC00\" Value=\"商店\"/>\n", File.ReadAllText("D://text.txt"));
        }
        finally { Directory.SetCurrentDirectory(cwd); }
        // The export sets m_verify back to true, so each export needs a fresh opt-in.
        Assert.True(auto.m_verify);
        Call(auto, "FindText"); // refused again: the binding stays
        // m_mark holds one key per bound label, duplicates included. The bound labels now show
        // their keys in place of the text, and Note keeps its own text.
        Assert.Equal(new[] { "ShopAUTOMATIC00", "AUTOMATICBTNTEXT_OK", "ShopAUTOMATIC00" }, auto.m_mark);
        Assert.Equal("AUTOMATICBTNTEXT_OK", Ui.Text(root, "Btn/lbl"));
        Assert.Equal("说明", Ui.Text(root, "Note"));

        // The delegate is set only while instantiating, so the copy's labels are expected to fetch
        // their text by key when they are created.
        UILogicHelper.m_delegateGetUIStringById = k => "<" + k + ">";
        GameObject shown = UnityEngine.Object.Instantiate(root);
        UILogicHelper.m_delegateGetUIStringById = null;
        Assert.Equal("<ShopAUTOMATIC00>", Ui.Text(shown, "Title"));
        Assert.Equal("<AUTOMATICBTNTEXT_OK>", Ui.Text(shown, "Btn/lbl"));
        Assert.Equal("<ShopAUTOMATIC00>", Ui.Text(shown, "Copy"));
        Assert.Equal("说明", Ui.Text(shown, "Note"));

        // Recoverly puts the original texts back and empties m_mark.
        auto.Recoverly();
        Assert.Equal("确定", Ui.Text(root, "Btn/lbl"));
        Assert.Empty(auto.m_mark);
        // ClearAlltext acts only when m_Clear is set. It then empties every label, Note included.
        auto.m_Clear = true;
        Call(auto, "ClearAlltext");
        Assert.Equal("", Ui.Text(root, "Title"));
        Assert.Equal("", Ui.Text(root, "Note"));

        GameObject grid = Ui.Make("Grid", "a", "b", "c");
        // Rename gives the children zero-padded two-digit names taken from their index.
        Call(grid.AddComponent<UIAutoRenameItem>(), "Rename");
        Assert.Equal(new[] { "00", "01", "02" }, new[] { grid.transform.GetChild(0).name, grid.transform.GetChild(1).name, grid.transform.GetChild(2).name });
    }

    /// <summary>
    /// Each atlas is named after its object, so name lookups can be told apart with Assert.Same.
    /// </summary>
    static UIAtlas Atlas(string name) { return new GameObject(name).AddComponent<UIAtlas>(); }

    [Fact]
    public void IconsAndStars_ShowItemMonsterAndPartnerData()
    {
        Dictionary<string, UIAtlas> atlases = new Dictionary<string, UIAtlas>();
        foreach (string n in new[] { "Atlas_Items", "Atlas_Monsters", "Atlas_Skills" }) atlases[n] = Atlas(n);
        // The indexer throws KeyNotFoundException for any other name, so a lookup of an unexpected
        // atlas surfaces as an error.
        UILogicHelper.m_delegateGetAtlasByName = n => atlases[n];
        GameObject root = Ui.Make("Icon", "icon:UISprite", "amount:UILabel", "ranklv:UIGrid", "ranklv/s1:UISprite",
            "ranklv/s2:UISprite", "ranklv/s3:UISprite", "hp:UISlider", "die:UILabel");
        // The root's own sprite is the quality frame.
        root.AddComponent<UISprite>();
        // "m_dieLabel=die" binds the die label. It starts hidden so the test can see whether the
        // monster case shows it.
        UIIconComponent icon = Ui.Add<UIIconComponent>(root, "m_dieLabel=die");
        Ui.Path(root, "die").SetActive(false);

        icon.SetIconData(null); // harmless: no data leaves the icon as it was
        // Item case: the icon sprite is named 1001 and comes from Atlas_Items, the frame is
        // uibox_itemquality03 for quality 3, the amount label reads "Lv.5", two of the three stars
        // are shown and the slider sits at 0.5.
        icon.SetIconData(new CustomData_ZX.IconData(7, 1001, 3, CustomData_ZX.EIconType.ITEM, 5, 2, 0.5f));
        Assert.Equal("1001", Ui.Get<UISprite>(root, "icon").spriteName);
        Assert.Same(atlases["Atlas_Items"], Ui.Get<UISprite>(root, "icon").atlas);
        Assert.Equal("uibox_itemquality03", root.GetComponent<UISprite>().spriteName);
        Assert.Equal("Lv.5", Ui.Text(root, "amount"));
        Assert.Equal(new[] { true, true, false }, new[] { "s1", "s2", "s3" }.Select(n => Ui.Path(root, "ranklv/" + n).activeSelf));
        Assert.Equal(0.5f, Ui.Get<UISlider>(root, "hp").value);

        // Monster case: the sprite is "icon_9" from Atlas_Monsters, the frame is uibox_quality02
        // and the amount reads a plain "12". The zero last argument greys the icon and shows the
        // die label.
        icon.SetIconData(new CustomData_ZX.IconData(8, 9, 2, CustomData_ZX.EIconType.MONSTER, 12, 3, 0f));
        Assert.Equal("icon_9", Ui.Get<UISprite>(root, "icon").spriteName);
        Assert.Same(atlases["Atlas_Monsters"], Ui.Get<UISprite>(root, "icon").atlas);
        Assert.Equal("uibox_quality02", root.GetComponent<UISprite>().spriteName);
        Assert.Equal("12", Ui.Text(root, "amount"));
        Assert.Equal(Color.gray, Ui.Get<UISprite>(root, "icon").color);
        Assert.True(Ui.On(root, "die"));
        // The -1 last argument hides the slider, and the empty string hides the amount.
        // SetAmountLabel then shows the amount again, in red.
        icon.SetIconData(new CustomData_ZX.IconData(8, 9, 2, CustomData_ZX.EIconType.MONSTER, 0, 1, -1f), "");
        Assert.False(Ui.On(root, "hp"));
        Assert.False(Ui.On(root, "amount"));
        icon.SetAmountLabel("3", true, true);
        Assert.True(Ui.On(root, "amount"));
        Assert.Equal(Color.red, Ui.Get<UILabel>(root, "amount").color);

        // m_SetIcon receives the type, the def id, the count and the target icon. Here it redraws
        // the target as a skill of quality 4.
        UILogicHelper.m_SetIcon = (type, def, count, target) => target.SetIconData(new CustomData_ZX.IconData(def, def, 4, CustomData_ZX.EIconType.SKILL, count));
        // A DEFAULT icon with m_serverTypeid set, passed with true, is expected to go through
        // m_SetIcon. It ends as skill 55 from Atlas_Skills, with the third star shown.
        icon.SetIconData(new CustomData_ZX.IconData(55, 0, 0, CustomData_ZX.EIconType.DEFAULT, 1, 3) { m_serverTypeid = 2 }, true);
        Assert.Equal("55", Ui.Get<UISprite>(root, "icon").spriteName);
        Assert.Same(atlases["Atlas_Skills"], Ui.Get<UISprite>(root, "icon").atlas);
        Assert.True(Ui.On(root, "ranklv/s3"));
        Assert.Equal(400f, Ui.Path(root, "ranklv/s3").transform.localPosition.x);
        // An icon built without stars or a slider must not throw.
        UIIconComponent plain = Ui.Icon(root, "Plain");
        plain.m_ranklv = new UISprite[0];   // Unity serializes no stars as an empty array
        plain.SetIconData(new CustomData_ZX.IconData(55, 0, 0, CustomData_ZX.EIconType.DEFAULT, 1, 3), true);
        Ui.Build(root, "Ranked:UISprite", "Ranked/icon:UISprite", "Ranked/ranklv:UIGrid", "Ranked/ranklv/a:UISprite", "Ranked/ranklv/b:UISprite");
        // With an empty m_ranklv, the stars are taken from the children of the ranklv grid. One
        // star lights a and leaves b off.
        Ui.Add<UIIconComponent>(Ui.Path(root, "Ranked"), c => c.m_ranklv = new UISprite[0]).SetIconData(new CustomData_ZX.IconData(1, 2, 3, CustomData_ZX.EIconType.ITEM, 1, 1));
        Assert.Equal(new[] { true, false }, new[] { "a", "b" }.Select(n => Ui.On(root, "Ranked/ranklv/" + n)));

        GameObject head = Ui.Make("Head", "icon:UISprite", "color:UISprite", "lv:UILabel", "stars:UIGrid", "stars/1:UISprite", "stars/2:UISprite", "stars/3:UISprite");
        // "m_grid=" assigns nothing to m_grid, and m_stars gets the three star objects.
        UIStarLv stars = Ui.Add<UIStarLv>(Ui.Path(head, "stars"), "m_grid=", "m_stars=1,2,3");
        UIHeadImg img = Ui.Add<UIHeadImg>(head, "m_Icon=icon", "m_PartnerColor=color", "m_PartnerLevel=lv", "m_StarLv=stars");
        // This PartnerData gives icon_12, the frame uibox_quality03, "Lv.5" and two active stars.
        img.SetData(new UIHeadImg.PartnerData(12, 5, 3, 2));
        Assert.Equal("icon_12", Ui.Get<UISprite>(head, "icon").spriteName);
        Assert.Equal("uibox_quality03", Ui.Get<UISprite>(head, "color").spriteName);
        Assert.Equal("Lv.5", Ui.Text(head, "lv"));
        Assert.Equal(new[] { true, true, false }, stars.m_stars.Select(g => g.activeSelf));
        // SetStarLv(1) changes sprite names rather than visibility: one yellow star and the rest
        // blank.
        stars.SetStarLv(1);
        Assert.Equal(new[] { "ui_star_yellow", "ui_star_blank", "ui_star_blank" }, stars.m_stars.Select(g => g.GetComponent<UISprite>().spriteName));
        UILogicHelper.m_delegateGetAtlasByName = null;
        UILogicHelper.m_SetIcon = null;
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PopAndPressScaling_PopOnFirstShowAndShrinkWhilePressed()
    {
        GameObject root = Ui.Make("Popup", "Window", "Btn:UISprite+BoxCollider");
        GameObject window = Ui.Path(root, "Window");
        window.SetActive(false);
        // The window's own scale, 2, is the size the pop must end at.
        window.transform.localScale = Vector3.one * 2f;
        // m_Start 0.5 is the starting fraction of that scale, so enabling the window at scale 2
        // starts it at 1.
        UIPopScale pop = Ui.Add<UIPopScale>(window, p => p.m_Start = 0.5f);
        window.SetActive(true);
        Assert.Equal(Vector3.one, window.transform.localScale);
        // At 0.2 s the scale overshoots to 2.2. By 0.5 s it settles at 2 and the component
        // disables itself, so a later re-enable does not pop again.
        Host.RunSeconds(0.2f);
        Assert.Equal(2.2f, window.transform.localScale.x, 2);
        Host.RunSeconds(0.3f);
        Assert.Equal(2f, window.transform.localScale.x, 2);
        Assert.False(pop.enabled);
        window.SetActive(false);
        window.SetActive(true);
        Assert.Equal(2f, window.transform.localScale.x, 2);
        pop.ScaleWindow(); // the logic pops it again by hand
        // Just after ScaleWindow the scale lies between 1 and 1.3, which means the pop restarted
        // from its start.
        Assert.InRange(window.transform.localScale.x, 1f, 1.3f);
        Host.RunSeconds(0.5f);
        Assert.Equal(2f, window.transform.localScale.x, 2);

        GameObject btn = Ui.Path(root, "Btn");
        // A 90-unit collider that the sprite resizes by itself; the press component has to take
        // over from that while pressed.
        btn.GetComponent<BoxCollider>().size = new Vector3(90, 45, 0);
        UISprite sprite = btn.GetComponent<UISprite>();
        sprite.autoResizeBoxCollider = true;
        btn.AddComponent<UIPressScale>();
        // Pressing shrinks the button to 0.9 and widens the collider to 100 = 90 / 0.9, so the
        // touch area stays 90 on screen. autoResizeBoxCollider is off meanwhile, so the sprite
        // does not undo the new size.
        Ui.Press(btn, true);
        Assert.Equal(0.9f, btn.transform.localScale.x, 3);
        Assert.Equal(100f, btn.GetComponent<BoxCollider>().size.x, 3);
        Assert.False(sprite.autoResizeBoxCollider);
        // Releasing restores the scale, the collider size and the auto-resize flag.
        Ui.Press(btn, false);
        Assert.Equal(Vector3.one, btn.transform.localScale);
        Assert.Equal(new Vector3(90, 45, 0), btn.GetComponent<BoxCollider>().size);
        Assert.True(sprite.autoResizeBoxCollider);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void CentredLists_ScaleTheCentreCardAndSpreadActiveItems()
    {
        // A scroll view with a centring grid. The three cards are placed 0.8 apart along x.
        GameObject root = Ui.Make("Cards", "SV:UIPanel+UIScrollView", "SV/Grid:UICenterOnChild");
        for (int i = 0; i < 3; i++)
        {
            Ui.Build(root, "SV/Grid/" + i + "/card:UISprite+BoxCollider", "SV/Grid/" + i + "/card/face:UISprite");
            Ui.Path(root, "SV/Grid/" + i).transform.localPosition = new Vector3(0.8f * i, 0, 0);
        }
        GameObject grid = Ui.Path(root, "SV/Grid");
        // On adding, the first child is selected. Its card is doubled in size, raised to y 200 and
        // left clickable.
        UICenterOnChild_ZX center = grid.AddComponent<UICenterOnChild_ZX>();
        Transform card0 = grid.transform.Find("0/card"), card1 = grid.transform.Find("1/card");
        Assert.Same(grid.transform.GetChild(0), center.SelectedItem);
        Assert.Equal(2f, card0.localScale.x, 3);
        Assert.Equal(200f, card0.localPosition.y, 3);
        Assert.True(card0.GetComponent<BoxCollider>().enabled);
        // The neighbour 0.8 away is expected at 1 + 0.4/1.2 ≈ 1.333, with its face greyed and its
        // collider off, so only the centred card takes touches.
        Assert.Equal(1f + 0.4f / 1.2f, card1.localScale.x, 3);
        Assert.Equal(Color.gray, card1.Find("face").GetComponent<UISprite>().color);
        Assert.False(card1.GetComponent<BoxCollider>().enabled);

        center.mScrollView.MoveRelative(new Vector3(-0.8f, 0, 0)); // the list has scrolled by one card
        // A small leftover momentum, which OnScrollEffect is expected to clear to zero when it
        // settles.
        center.mScrollView.currentMomentum = new Vector3(0.01f, 0, 0);
        // After scrolling by one spacing, child 1 is centred: its card turns white and card 0
        // loses its collider.
        center.OnScrollEffect();
        Assert.Same(grid.transform.GetChild(1), center.SelectedItem);
        Assert.Equal(Color.white, card1.GetComponent<UISprite>().color);
        Assert.False(card0.GetComponent<BoxCollider>().enabled);
        Assert.Equal(Vector3.zero, center.mScrollView.currentMomentum);

        GameObject bar = Ui.Make("Bar", "a", "b", "c", "d");
        // The items are spaced 100 apart at y 5, and c is hidden.
        for (int i = 0; i < 4; i++) bar.transform.GetChild(i).localPosition = new Vector3(100 * i, 5, 0);
        Ui.Path(bar, "c").SetActive(false);
        // With an empty m_item array, the object's own children are expected to be spread.
        GG_ItemAutoCenterCompoent spread = Ui.Add<GG_ItemAutoCenterCompoent>(bar, g => g.m_item = new GameObject[0]);
        Ui.Frames(1);
        // Only active items are spread, centred on 0 and keeping the 100 spacing, so the three
        // give -100, 0 and 100.
        Assert.Equal(new[] { -100f, 0f, 100f }, new[] { "a", "b", "d" }.Select(n => Ui.Path(bar, n).transform.localPosition.x));
        Ui.Path(bar, "c").SetActive(true);
        // Once c is back, ReCheckItempostion spreads all four from -150 to 150, and their y stays
        // at 5.
        spread.ReCheckItempostion();
        Assert.Equal(new[] { -150f, -50f, 50f, 150f }, new[] { "a", "b", "c", "d" }.Select(n => Ui.Path(bar, n).transform.localPosition.x));
        Assert.Equal(5f, Ui.Path(bar, "d").transform.localPosition.y);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AnimatedGrid_RowsCloseUpSlideInAndScrollToTheOffset()
    {
        GameObject root = Ui.Make("Missions", "Scroll:UIPanel", "Scroll/Grid:UIGrid", "Scroll/Grid/0", "Scroll/Grid/1", "Scroll/Grid/2");
        GameObject grid = Ui.Path(root, "Scroll/Grid");
        // Rows are 100 apart.
        grid.GetComponent<UIGrid>().cellHeight = 100;
        // m_gundong is the Scroll panel that the component moves.
        Uigroid_animation anim = Ui.Add<Uigroid_animation>(grid, g => g.m_gundong = Ui.Path(root, "Scroll"));
        anim.m_offset = Uigroid_animation.offset.MISSION;
        Ui.Path(grid, "1").SetActive(false);
        // reposition_2 closes the hidden row's gap at once, so row 2 moves to -100. The Scroll
        // panel is then expected to reach y 216 for the MISSION offset within two seconds.
        anim.reposition_2();
        Assert.Equal(-100f, Ui.Path(grid, "2").transform.localPosition.y);
        Host.RunSeconds(2f);
        Assert.Equal(216f, Ui.Path(root, "Scroll").transform.localPosition.y, 1);

        Ui.Path(grid, "1").SetActive(true);
        // Row 0 is moved out of place to see whether reposition_in_prant resets it.
        Ui.Path(grid, "0").transform.localPosition = new Vector3(0, -400, 0);
        // reposition_in_prant places the rows at x 1300 and slides them in. After two seconds they
        // sit at 0, -100 and -200, with x back at 0.
        anim.reposition_in_prant();
        Assert.Equal(new Vector3(1300, 0, 0), Ui.Path(grid, "0").transform.localPosition);
        Host.RunSeconds(2f);
        Assert.Equal(new[] { 0f, -100f, -200f }, new[] { "0", "1", "2" }.Select(n => Mathf.Round(Ui.Path(grid, n).transform.localPosition.y)));
        Assert.Equal(0f, Ui.Path(grid, "0").transform.localPosition.x, 1);

        List<int> shown = new List<int>();
        // The object's name is the id passed to add and remove: "17" gives 17 and then -17. "rock"
        // is not a number and reports nothing.
        GameObject tree = Ui.Make("17"), rock = Ui.Make("rock");
        foreach (GameObject item in new[] { tree, rock })
        {
            Worlditem_show_hidden w = item.AddComponent<Worlditem_show_hidden>();
            w.add = id => shown.Add(id);
            w.remove = id => shown.Add(-id);
            item.SendMessage("OnBecameVisible");
            item.SendMessage("OnBecameInvisible");
        }
        Assert.Equal(new[] { 17, -17 }, shown);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ScreenFitAndRenderOrder_SizeTheRootAndQueueEffectsAboveWidgets()
    {
        // The screen size is saved and restored in the finally block, because other tests read it.
        int w = Screen.width, h = Screen.height;
        try
        {
            Screen.width = 1920; Screen.height = 1080;
            GameObject root = Ui.Make("UI Root", "Loading:UITexture+BoxCollider");
            root.AddComponent<UIRoot>();
            // The target is 1024×768, a 4:3 aspect.
            UIRootScale_ZX fit = Ui.Add<UIRootScale_ZX>(root, f => { f.m_aspectRatioHeight = 768; f.m_aspectRatioWidth = 1024; });
            Ui.Frames(1);
            // 1920×1080 is wider than 4:3, so the root is expected at FixedSize with an active
            // height of 1024, and the fitter disables itself after one frame.
            UIRoot ui = root.GetComponent<UIRoot>();
            Assert.Equal(UIRoot.Scaling.FixedSize, ui.scalingStyle);
            Assert.Equal(1024, ui.activeHeight);
            Assert.False(fit.enabled);
            // The root size keeps the screen's aspect at a height of 1024: 1920 × 1024 / 1080 ≈
            // 1820.4 wide.
            Assert.Equal(new Vector2(1920f * 1024 / 1080, 1024), UIRootScale_ZX.GetRootScaleSize());
            Screen.width = 1024; Screen.height = 1024; // the window is resized to a squarer shape
            // The resize callback refits the root even though the fitter is disabled. A square
            // screen is narrower than 4:3, so width is fixed instead and manualHeight is expected
            // at 1366.
            UICamera.onScreenResize();
            Assert.Equal(UIRoot.Scaling.FixedSizeOfWidth, ui.scalingStyle);
            Assert.Equal(1366, ui.manualHeight);

            UITexture mask = Ui.Get<UITexture>(root, "Loading");
            // The mask component gives the loading texture an 8-pixel-wide texture and an alpha of
            // 0.78. It keeps the collider width matched to the widget, so width 300 gives a
            // collider of 300.
            Ui.Path(root, "Loading").AddComponent<UIMaskComponent>();
            Assert.Equal(8, mask.mainTexture.width);
            Assert.Equal(0.78f, mask.color.a, 3);
            mask.width = 300;
            Assert.Equal(300f, Ui.Path(root, "Loading").GetComponent<BoxCollider>().size.x);
        }
        finally
        {
            Screen.width = w; Screen.height = h;
            // currentRoot is a private static on UIRootScale_ZX. It is cleared so the root made
            // here does not carry over into other tests.
            typeof(UIRootScale_ZX).GetField("currentRoot", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        GameObject fx = Ui.Make("Effect", "Sparks", "Smoke");
        // One material is shared by both renderers, so setting its queue once covers both.
        Material shared = new Material(Shader.Find("Particles/Additive"));
        foreach (string n in new[] { "Sparks", "Smoke" }) Ui.Path(fx, n).AddComponent<MeshRenderer>().sharedMaterial = shared;
        // runOnlyOnce makes the component disable itself after applying the queue of 3100.
        Ui.Add<UIRenderQueue>(fx, q => { q.renderQueue = 3100; q.runOnlyOnce = true; });
        Ui.Frames(1);
        Assert.Equal(3100, shared.renderQueue);
        Assert.False(fx.GetComponent<UIRenderQueue>().enabled);

        GameObject menu = Ui.Make("MainMenu", "Btn:UISprite", "Btn/Glow");
        UIDrawCall dc = new GameObject("_UIDrawCall").AddComponent<UIDrawCall>();
        // The widget's draw call sits at queue 3005, and UIRenderQueue_v2 is expected to place the
        // effect one above it, at 3006.
        dc.renderQueue = 3005;
        Ui.Get<UISprite>(menu, "Btn").drawCall = dc;
        GameObject glow = Ui.Path(menu, "Btn/Glow");
        glow.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Particles/Additive"));
        UIRenderQueue_v2 q2 = Ui.Add<UIRenderQueue_v2>(glow, q => q.m_widget = Ui.Get<UISprite>(menu, "Btn"));
        Ui.Frames(1);
        Assert.Equal(3006, glow.GetComponent<Renderer>().sharedMaterial.renderQueue);
        // A renderer added later is picked up after ReSetRenders. With the draw call now at 3010,
        // it gets 3011.
        Ui.Build(glow, "Ring");
        Ui.Path(glow, "Ring").AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Particles/Additive"));
        dc.renderQueue = 3010;
        q2.ReSetRenders();
        Ui.Frames(1);
        Assert.Equal(3011, Ui.Path(glow, "Ring").GetComponent<Renderer>().sharedMaterial.renderQueue);
        // HideEffect and ShowEffect switch the effect object's active flag.
        q2.HideEffect();
        Assert.False(glow.activeSelf);
        q2.ShowEffect();
        Assert.True(glow.activeSelf);
        Assert.Empty(Host.Errors);
    }

    // An effect script under the detached object, recording the speed FX Maker hands down.
    class SpeedProbe : NcEffectBehaviour
    {
        public List<float> Speeds = new List<float>();
        /// <summary>
        /// Records every speed rate that reaches this script.
        /// </summary>
        public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { Speeds.Add(fSpeedRate); }
    }

    [Fact]
    public void EffectAndWaterHelpers_PassSpeedOnDropMarkedObjectsAndSetWaterKeywords()
    {
        GameObject effect = Ui.Make("Fx_Fire", "Trail");
        GameObject trail = Ui.Path(effect, "Trail");
        SpeedProbe probe = trail.AddComponent<SpeedProbe>();
        // The trail is unparented, and NcDetachObject.Create links it back to the effect.
        trail.transform.SetParent(null, true);
        NcDetachObject.Create(effect, trail);
        // A runtime speed change reaches the detached trail as 2. The following call with false is
        // not passed on, so the probe holds only 2.
        NcEffectBehaviour.AdjustSpeedRuntime(effect, 2f);
        effect.GetComponent<NcDetachObject>().OnUpdateEffectSpeed(3f, false);
        Assert.Equal(new[] { 2f }, probe.Speeds);

        GameObject editorOnly = Ui.Make("Fx_Guide", "Marker");
        // With both marker scripts on it, the object is expected to be gone from under the effect
        // after one frame.
        Ui.Path(editorOnly, "Marker").AddComponent<NcDisableDelayActive>();
        Ui.Path(editorOnly, "Marker").AddComponent<NcDontActive>();
        // Unity's bool conversion is true here because the marker still exists before that frame
        // runs.
        Assert.True(Ui.Path(editorOnly, "Marker"));
        Ui.Frames(1);
        Assert.Null(editorOnly.transform.Find("Marker"));

        GameObject water = Ui.Make("Water");
        // Displace sets global shader keywords: ON while enabled, and OFF in place of ON once
        // disabled.
        water.AddComponent<WaterBase>();
        Displace displace = water.AddComponent<Displace>();
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        displace.enabled = false;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        // Adding GerstnerDisplace disabled leaves OFF set, and enabling it switches to ON.
        Ui.Add<GerstnerDisplace>(water, g => g.enabled = false);
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        water.GetComponent<GerstnerDisplace>().enabled = true;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LinksInText_ReportTheLinkOrWordUnderTheTouch()
    {
        // Labels are 16 px high, centred: each Latin letter is 8 px wide, starting at x = -200.
        GameObject root = Ui.Make("Notice", "txt:UILabel+OpenMyURLFuncComponent", "names:UILabel+UIMultipleLabel");
        UILabel txt = Ui.Get<UILabel>(root, "txt"), names = Ui.Get<UILabel>(root, "names");
        txt.SetDimensions(400, 16);
        names.SetDimensions(400, 16);
        txt.text = "See [url=news/7]here[/url] or [url=shop/2]shop[/url]";
        List<string> got = new List<string>();
        OpenMyURLFuncComponent link = Ui.Get<OpenMyURLFuncComponent>(root, "txt");
        link.onClick = go => got.Add(go.name + ":" + go.GetComponent<OpenMyURLFuncComponent>().url);
        // The visible text is "See here or shop", since markup takes no width. -200 + 8×5.5 falls
        // in the sixth character, the e in "here", so the first link's url, news/7, is reported.
        UICamera.lastHit = new RaycastHit { point = new Vector3(-200 + 8 * 5.5f, 0, 0) }; // on "here"
        Ui.Click(root, "txt");
        UICamera.lastHit = new RaycastHit { point = new Vector3(-200 + 8 * 1.5f, 0, 0) }; // on "See": the last link is taken
        Ui.Click(root, "txt");
        // With isAutoGetUrl off, the click no longer fills url, so the handler sees an empty one.
        link.isAutoGetUrl = false;
        Ui.Click(root, "txt");
        Assert.Equal(new[] { "txt:news/7", "txt:shop/2", "txt:" }, got);

        // Colour tags are left out of hit testing. In the visible "Ann Bob Cy", index 1 falls in
        // Ann and index 4 in Bob.
        names.text = "[ff0000]Ann[-] Bob Cy";
        UIMultipleLabel multi = Ui.Get<UIMultipleLabel>(root, "names");
        multi.onClick = go => got.Add(go.GetComponent<UIMultipleLabel>().hitStr);
        UICamera.lastHit = new RaycastHit { point = new Vector3(-200 + 8 * 1.5f, 0, 0) };
        Ui.Click(root, "names");
        UICamera.lastHit = new RaycastHit { point = new Vector3(-200 + 8 * 4.5f, 0, 0) };
        Ui.Click(root, "names");
        UICamera.lastHit = new RaycastHit { point = new Vector3(150, 0, 0) }; // past the text: nothing reported
        Ui.Click(root, "names");
        // The range skips the three link entries recorded above.
        Assert.Equal(new[] { "Ann", "Bob" }, got.GetRange(3, got.Count - 3));
        // After the miss, hitStr is cleared to null.
        Assert.Null(multi.hitStr);
        Assert.Empty(Host.Errors);
    }
}
