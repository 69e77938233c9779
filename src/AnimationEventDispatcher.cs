/*
 * Forwards Unity animation events from this object to the loaded game loop, if one exists.
 */
using UnityEngine;

public class AnimationEventDispatcher : MonoBehaviour
{
    public void OnAnimationEvent(AnimationEvent e)
    {
        if(Launcher.m_pLoopInterface != null)
        {
            Launcher.m_pLoopInterface.OnAnimationEvent(gameObject,e);
        }
    }
}
