// Stand-in for the game's logic DLL (GameDll.dll): the Launcher loads it from the data folder and creates
// its MainLoop. The real logic drives the screens; this one only hooks its per-frame work and logs events.
using UnityEngine;

public class MainLoop : ILoopInterface
{
    public int m_Frames;
    public string m_LastEvent;

    public override bool InitUpdate()
    {
        GameObject logic = new GameObject("GameLogic");
        logic.AddComponent<MonoBridge>().AddUpdateDelegate(() => m_Frames++);
        Debug.Log("MainLoop: logic started, per-frame work hooked through MonoBridge");
        return true;
    }

    public override void OnAnimationEvent(GameObject sender, AnimationEvent e)
    {
        m_LastEvent = sender.name + ":" + e.functionName;
        Debug.Log("MainLoop: animation event " + e.functionName + "(" + e.stringParameter + ") from " + sender.name);
    }
}
