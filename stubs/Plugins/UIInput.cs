// Stand-in for NGUI's UIInput: keeps the typed value and shows it (or the default text) on its label; no keyboard.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;

    [SerializeField] protected string mValue;
    [System.NonSerialized] protected string mDefaultText = "";
    [System.NonSerialized] protected bool mDoInit = true;

    /// First use takes the label (own or a child's) and its current text as the default text.
    protected void Init()
    {
        if (!mDoInit) return;
        mDoInit = false;
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label != null) mDefaultText = label.text;
        UpdateLabel();
    }

    public string defaultText
    {
        get { Init(); return mDefaultText; }
        set { Init(); mDefaultText = value; UpdateLabel(); }
    }

    public string value
    {
        get { Init(); return mValue ?? ""; }
        set
        {
            Init();
            if (value == null) value = "";
            if (this.value == value) return;
            mValue = value;
            UpdateLabel();
        }
    }

    protected virtual void Start() { Init(); }

    public void UpdateLabel()
    {
        if (label == null) return;
        string v = mValue ?? "";
        if (v.Length == 0) label.text = mDefaultText;
        else label.text = v;
    }
}
