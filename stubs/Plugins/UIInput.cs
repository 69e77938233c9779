// Stand-in for NGUI's UIInput: keeps the typed value, shows it (or the default text) on its label, and runs onChange/onSubmit; no keyboard.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }

    public static UIInput current;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public int characterLimit = 0;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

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
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (this.value == value) return;
            mValue = value;
            UpdateLabel();
            if (current == null && EventDelegate.IsValid(onChange))
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }

    protected virtual void Start() { Init(); }

    public void UpdateLabel()
    {
        if (label == null) return;
        string v = mValue ?? "";
        if (v.Length == 0) label.text = mDefaultText;
        else label.text = inputType == InputType.Password ? new string('*', v.Length) : v;
    }
}
