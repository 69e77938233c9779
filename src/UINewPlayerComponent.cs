/*
 * Wires the close button of the new-player window from the "Close" entry of the Init table and
 * hands row data to its UINewPlayerGrid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UINewPlayerComponent : MonoBehaviour
{
    public delegate void NewPlayerDelegate();

    public UIButton btn_Close;
    public UILabel text_Demand;
    NewPlayerDelegate m_pCallBack = null;
    public UINewPlayerGrid m_grid;

    public void Init(Hashtable callbackDic)
    {
        EventDelegate.Add(btn_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    public void setGridList(List<UINewPlayerItem.CElementStruct> list)
    {
        // The grid clears its old rows and builds one new row per entry.
        m_grid.AddGridItem(list);
    }
}
