/*
 * The contract the loaded game loop implements for startup and animation events.
 */
using UnityEngine;

public abstract class ILoopInterface
{
    public abstract bool InitUpdate();

    public abstract void OnAnimationEvent(GameObject sender,AnimationEvent e);
}
