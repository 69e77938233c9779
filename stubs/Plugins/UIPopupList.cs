// Stand-in for NGUI's UIPopupList: a list of item strings and the selected value, shown on its label, with the onChange list; no popup is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public UILabel textLabel;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mSelectedItem;

    /// Setting a value (even the same one) shows it and runs onChange.
    public string value
    {
        get { return mSelectedItem; }
        set
        {
            mSelectedItem = value;
            if (mSelectedItem == null) return;
            if (textLabel != null) textLabel.text = mSelectedItem;
            if (current == null)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }


    public void Clear() { items.Clear(); }

    protected virtual void Start()
    {
        if (string.IsNullOrEmpty(mSelectedItem)) { if (items.Count > 0) value = items[0]; }
        else { string s = mSelectedItem; mSelectedItem = null; value = s; }
    }
}
