/*
 * Boots the Launcher component in two setups and checks the outcome. With a data folder next to
 * the test binaries, the launcher must load the game assembly, destroy itself and hand the loop to
 * an object whose type is named MainLoop. With an empty folder, it must stay alive in its Error
 * state. StartLauncher clears the static state that both tests share before each boot.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BootTests
{
    static GameObject StartLauncher(string dataFolder)
    {
        Host.Reset();
        // m_Assembly is private and static, so it is set to null by reflection; otherwise an
        // assembly kept from an earlier boot in the same process would carry over.
        typeof(Launcher).GetField("m_Assembly", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Launcher.m_pLoopInterface = null;
        Application.persistentDataPath = dataFolder;
        GameObject launcher = new GameObject("Launcher");
        launcher.AddComponent<Launcher>();
        return launcher;
    }

    [Fact]
    public void Boot_LoadsGameDllAndHandsOverToMainLoop()
    {
        GameObject launcher = StartLauncher(System.IO.Path.Combine(AppContext.BaseDirectory, "data"));
        GameObject model = new GameObject("Hero");
        model.AddComponent<AnimationEventDispatcher>();
        Ui.Frames(3);

        // Unity's bool conversion on a destroyed GameObject gives false, so this checks that the
        // launcher removed itself after handing over.
        Assert.False(launcher);
        Assert.Equal("MainLoop", Launcher.m_pLoopInterface.GetType().Name);
        FieldInfo frames = Launcher.m_pLoopInterface.GetType().GetField("m_Frames");
        int before = (int)frames.GetValue(Launcher.m_pLoopInterface);
        Ui.Frames(5);
        // The test has no compile-time reference to MainLoop, so m_Frames is read by reflection;
        // five more frames must add exactly five, e.g. 40 becomes 45.
        Assert.Equal(before + 5, (int)frames.GetValue(Launcher.m_pLoopInterface));

        // An OnHit event sent to the Hero model must reach the loop's m_LastEvent tagged with the
        // object's name, giving "Hero:OnHit".
        model.SendMessage("OnAnimationEvent", new AnimationEvent { functionName = "OnHit" });
        Assert.Equal("Hero:OnHit", Launcher.m_pLoopInterface.GetType().GetField("m_LastEvent").GetValue(Launcher.m_pLoopInterface));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Boot_WithoutGameDllStaysInErrorState()
    {
        // A fresh temporary folder holds no game assembly, so ten frames later the launcher must
        // still exist and m_pLoopInterface must stay null.
        string empty = Directory.CreateTempSubdirectory().FullName;
        GameObject launcher = StartLauncher(empty);
        Ui.Frames(10);

        Assert.True(launcher);
        Assert.Null(Launcher.m_pLoopInterface);
        Assert.Equal("Error", typeof(Launcher).GetField("m_eLauncherState", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(launcher.GetComponent<Launcher>()).ToString());
    }
}
