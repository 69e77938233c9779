/*
 * Holds the references for a three-slot reward-claim popup and wires its confirm button to the
 * callback stored under "Sure" in the table passed to Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionReceiveComponent : MonoBehaviour
{
    public delegate void ReceiveDelegate();

    public UIButton m_Sure;
    public UILabel m_MissionName;
    public List<GameObject> m_itemquality = new List<GameObject>(3);
    public List<UISprite> m_itemicon = new List<UISprite>(3);
    public List<UISprite> m_itemflag = new List<UISprite>(3);
    public List<UILabel> m_itemnum = new List<UILabel>(3);
    public UILabel[] m_number1;
    public UISprite[] item_icon1;
    public UISprite[] gold_icon1;
    ReceiveDelegate m_pCallBack = null;
	
    public void Init(Hashtable callbackDic)
    {
                // The value must be an EventDelegate.Callback, or the cast throws
                // InvalidCastException.
                EventDelegate.Add(m_Sure.onClick,(EventDelegate.Callback)callbackDic["Sure"]);
    }
	
	public void SetVisible(GameObject go,bool _b)
	{
		NGUITools.SetActive(go, _b);
	}
}
