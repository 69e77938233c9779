// The start: plays the Unity engine's part for the game's first scene. It sets the player's data folder,
// puts the Launcher on a new object and runs frames until the Launcher has handed over to the logic DLL.
using System;
using System.IO;
using UnityEngine;

static class Program
{
    static int Main()
    {
        Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "data");
        GameObject launcher = new GameObject("Launcher");
        launcher.AddComponent<Launcher>();
        GameObject model = new GameObject("HeroModel");
        model.AddComponent<AnimationEventDispatcher>();

        for (int i = 0; i < 100 && launcher; i++) UnityEngine.Host.Frame();
        if (launcher)
        {
            Console.Error.WriteLine("Launcher is still there after 100 frames: it ended in its Error state.");
            return 1;
        }
        Console.WriteLine("Launcher handed over to " + Launcher.m_pLoopInterface.GetType().Name + " and removed itself.");
        UnityEngine.Host.RunSeconds(1f);
        model.SendMessage("OnAnimationEvent", new AnimationEvent { functionName = "OnAttackHit", stringParameter = "skill_1" });
        Console.WriteLine("Ran " + Time.frameCount + " frames (" + Time.time.ToString("0.00") + " s).");
        return UnityEngine.Host.Errors.Count == 0 ? 0 : 1;
    }
}
