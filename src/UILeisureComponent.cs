/*
 * Thin wrapper for the leisure window: binds the close button from a callback table and forwards
 * entry lists to its LeisureGrid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILeisureComponent : MonoBehaviour {
	
	public UIButton btn_Close;
    public delegate void LeisureDelegate();
    LeisureDelegate m_pCallBack;
    public LeisureGrid m_grid;

	public void Init(Hashtable callbackDic)
	{
		EventDelegate.Add(btn_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
	}
	
	/// <summary>
	/// Toggles whichever object is passed, not necessarily this window.
	/// </summary>
	public void SetVisible(GameObject go,bool _b)
	{
        NGUITools.SetActive(go, _b);
	}
    public void setGridList(List<LeisureItem.CElementStruct> list)
    {
        m_grid.AddGridItem(list);
    }
}
