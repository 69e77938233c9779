/*
 * Wires an exchange dialog. Init attaches the "ExChange" callback from a Hashtable to the exchange
 * button. Awake makes the mask object report clicks to Close, which calls m_delegateClose, so the
 * owner must assign m_delegateClose before the mask can be clicked.
 */
using UnityEngine;
using System.Collections;

public class UIExChangeComponent : MonoBehaviour
{
	public UIButton btn_exchange;
	public delegate void UIExChangeDelegate();
	private UIExChangeDelegate m_pCallBack = null;
	public GameObject m_MaskClose = null;
	void Awake()
	{
		if(m_MaskClose.GetComponent<UIEventListener>() == null)
		{
			m_MaskClose.AddComponent<UIEventListener>();
		}
		m_MaskClose.GetComponent<UIEventListener>().onClick = Close;
	}
	
	public void Init(Hashtable callbackDic)
	{
		EventDelegate.Add(btn_exchange.onClick, (EventDelegate.Callback)callbackDic["ExChange"]);
	}
	
	public void SetVisible(GameObject go,bool _b)
	{
		NGUITools.SetActive(go,_b);
	}
	
	public delegate void delegateClose();
	public delegateClose m_delegateClose;
	void Close(GameObject obj)
	{
		m_delegateClose();
	}
}
