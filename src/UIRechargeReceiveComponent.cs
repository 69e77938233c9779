/*
 * Wires a reward confirmation dialog: Init attaches the callback stored under "Sure" in the
 * Hashtable to the confirm button. The four-slot frame, icon, count, background, flag and star
 * references are not filled here. SetVisible toggles any object through NGUITools.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRechargeReceiveComponent : MonoBehaviour
{
	public UIButton m_Sure;
	public UILabel m_RewardName;
	
	public delegate void RewardDelegate();
	private RewardDelegate m_pCallBack = null;
	
	public List<GameObject> m_itemframe = new List<GameObject>(4);
	public List<UISprite> m_itemIcon = new List<UISprite>(4);
	public List<UILabel> m_itemNum = new List<UILabel>(4);
	public List<UISprite> m_bgs = new List<UISprite>(4);
	public List<UISprite> m_flags = new List<UISprite>(4);
	public UIStarLv[] m_Star = new UIStarLv[4];
	
	public void Init(Hashtable callbackDic)
	{
		EventDelegate.Add(m_Sure.onClick, (EventDelegate.Callback)callbackDic["Sure"]);
	}
	
	public void SetVisible(GameObject go,bool _b)
	{
		NGUITools.SetActive(go,_b);
	}
}
