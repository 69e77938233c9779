// Stand-in for NGUI's UITooltip: the scene's tooltip keeps the text it was asked to show and whether it shows; draws nothing.
using UnityEngine;

public class UITooltip : MonoBehaviour
{
    static UITooltip mInstance;

    public UILabel text;
    [System.NonSerialized] public string tooltipText = "";
    [System.NonSerialized] public bool visible = false;


    void Awake() { mInstance = this; }
    void OnDestroy() { if (mInstance == this) mInstance = null; }

    /// Shows the text in the tooltip; an empty or null text hides it.
    public static void ShowText(string tooltipText)
    {
        if (mInstance == null) return;
        mInstance.tooltipText = tooltipText ?? "";
        mInstance.visible = !string.IsNullOrEmpty(tooltipText);
        if (mInstance.text != null) mInstance.text.text = mInstance.tooltipText;
    }
}
