// Stand-in for NGUI's UITooltip: the scene's tooltip keeps the text it was asked to show; draws nothing.
using UnityEngine;

public class UITooltip : MonoBehaviour
{
    static UITooltip mInstance;

    [System.NonSerialized] public string tooltipText = "";

    void Awake() { mInstance = this; }
    void OnDestroy() { if (mInstance == this) mInstance = null; }

    /// Shows the text in the tooltip; an empty or null text hides it.
    public static void ShowText(string tooltipText)
    {
        if (mInstance == null) return;
        mInstance.tooltipText = tooltipText ?? "";
    }
}
