// Stand-in for NGUI's UIPopupList: a list of item strings and the selected value, with the onChange list; no popup is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mSelectedItem;

    /// Setting a value (even the same one) runs onChange.
    public string value
    {
        get { return mSelectedItem; }
        set
        {
            mSelectedItem = value;
            if (mSelectedItem != null) EventDelegate.Execute(onChange);
        }
    }

    protected virtual void Start()
    {
        if (string.IsNullOrEmpty(mSelectedItem)) { if (items.Count > 0) value = items[0]; }
        else { string s = mSelectedItem; mSelectedItem = null; value = s; }
    }
}
