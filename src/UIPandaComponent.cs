/*
 * Sets up a small panel. Init wires the quit and enter buttons to callbacks looked up by key in a
 * Hashtable, SetStr fills the demand label, and SetVisible toggles any given object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPandaComponent : MonoBehaviour
{
    public delegate void UIPandaDelegate();

    public UIButton m_Quit;
    public UIButton m_Enter;
    public UILabel m_demand;
    public UILabel m_count;
	public UILabel m_timesssss;

    private UIPandaDelegate m_pCallBack;

    public void Init(Hashtable callbackDic)
    {
        EventDelegate.Add(m_Quit.onClick, (EventDelegate.Callback)callbackDic["Quit"]);
        EventDelegate.Add(m_Enter.onClick, (EventDelegate.Callback)callbackDic["Enter"]);
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    public void SetStr(List<string> _uistr)
    {
        // Only the first string is read, and an empty list throws ArgumentOutOfRangeException.
        m_demand.text = _uistr[0];
    }


}
