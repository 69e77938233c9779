/*
 * Holds the references for a two-slot reward popup and wires its confirm button to the callback
 * stored under "Sure" in the table passed to Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewPlayerReceiveComponent : MonoBehaviour
{
    public delegate void RewardDelegate();

    public UIButton m_Sure;
    public List<GameObject> m_itemframe = new List<GameObject>(2);
    public List<UISprite> m_itemIcon = new List<UISprite>(2);
    public List<UILabel> m_itemNum = new List<UILabel>(2);
    public List<UISprite> m_bgs = new List<UISprite>(2);
    public List<UISprite> m_flags = new List<UISprite>(2);
    RewardDelegate m_pCallBack = null;
	
    public void Init(Hashtable callbackDic)
    {
                // A value of any other type makes the cast throw InvalidCastException.
                EventDelegate.Add(m_Sure.onClick,(EventDelegate.Callback)callbackDic["Sure"]);
    }
	
	public void SetVisible(GameObject go,bool _b)
	{
		NGUITools.SetActive(go, _b);
	}
}
