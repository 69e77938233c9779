/*
 * Wires a recharge dialog. Init attaches the "Close" callback from a Hashtable to the close
 * button. Awake routes clicks on m_Recharge to m_Goto, which the owner must set before a click.
 * The four-slot reward lists and the star array are not touched here, and SetVisible toggles any
 * object through NGUITools.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRechargeComponent : MonoBehaviour
{
	public UIButton m_Close = null;
	public GameObject m_Recharge = null;
	public UILabel btn_Text;
	
	public delegate void UIRechargeDelegate();
	private UIRechargeDelegate m_pCallBack = null;
	
	public delegate void GotoDelegate();
	public GotoDelegate m_Goto = null;
	
	public List<GameObject> m_Itemframe = new List<GameObject>(4);
	public List<UISprite> m_ItemIcon = new List<UISprite>(4);
	public List<UILabel> m_ItemNum = new List<UILabel>(4);
	public List<UISprite> m_Bgs = new List<UISprite>(4);
	public List<UISprite> m_Flags = new List<UISprite>(4);
	public UIStarLv[] m_Star = new UIStarLv[4];
	
	
	public void Init(Hashtable callbackDic)
	{
		EventDelegate.Add(m_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
	}
	
	void Awake()
	{
		// The listener is added only if missing, and onClick is assigned rather than added, so
		// Goto stays the single handler.
		if(m_Recharge.GetComponent<UIEventListener>() == null)
		{
			m_Recharge.AddComponent<UIEventListener>();
		}
		m_Recharge.GetComponent<UIEventListener>().onClick = Goto;
	}
	
	void Goto(GameObject obj)
	{
		m_Goto();
	}
	
	public void SetVisible(GameObject go,bool _b)
	{
		NGUITools.SetActive(go,_b);
	}

}
