// Stand-in for FX Maker's NcEffectBehaviour: the base of effect scripts, passing effect speed changes down an object tree.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
    /// Called when the effect's playing speed changes; bRuntime is true for changes while it plays.
    public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { }

    /// Tells every effect script under target (active or not) that the speed changed at run time.
    public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
    {
        if (target == null) return;
        foreach (NcEffectBehaviour eb in target.GetComponentsInChildren<NcEffectBehaviour>(true))
            eb.OnUpdateEffectSpeed(fSpeedRate, true);
    }
}
