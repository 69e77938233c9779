/*
 * Reset confirmation panel. Awake hooks the OK and cancel buttons to m_delegateBtnOK and
 * m_delegateBtnCancel, adding a UIEventListener where one is missing. SetData shows the current
 * honor, the honor cost and the boss HP.
 */
using UnityEngine;

public class UIResetComponent : MonoBehaviour 
{
	public class data
	{
		public string m_currentHonor;
		public uint m_costHonor;
		public float m_bossHP;
		public data(string _currentHonor, uint _costHonor, float _bossHP)
		{
			m_currentHonor = _currentHonor;
			m_costHonor = _costHonor;
			m_bossHP = _bossHP;
		}
	}
	
	public delegate void delegateBtnOK();	
	public delegate void delegateBtnCancel();
	public delegateBtnCancel m_delegateBtnCancel;
	public delegateBtnOK m_delegateBtnOK;
	
	public GameObject m_btnOK;
	public GameObject m_btnCancel;
	
	public UILabel currentHonor;
	public UILabel costHonor;
	public UISlider bossHP;
	
	void Awake()
	{
		if(m_btnOK.GetComponent<UIEventListener>() == null)
		{
			m_btnOK.AddComponent<UIEventListener>() ;
		}
		m_btnOK.GetComponent<UIEventListener>().onClick = OnReset;
		
		if(m_btnCancel.GetComponent<UIEventListener>() == null)
		{
			m_btnCancel.AddComponent<UIEventListener>() ;
		}
		m_btnCancel.GetComponent<UIEventListener>().onClick = OnClose;	
	}
	
	private void OnReset(GameObject obj)
	{
		// Called without a null check, so both delegates must be set before the buttons are used.
		m_delegateBtnOK();
	}
	
	private void OnClose(GameObject obj)
	{
		m_delegateBtnCancel();
	}
	
	public void SetData(data _data)
	{
Debug.Log("currentHonor==null?" + (currentHonor == null));		
		currentHonor.text = _data.m_currentHonor.ToString();
		costHonor.text = _data.m_costHonor.ToString();
		// NGUI treats UISlider.value as a 0 to 1 fraction, so m_bossHP is drawn as that share of
		// the bar.
		bossHP.value = _data.m_bossHP;
	}

	void Start () 
	{
	
	}
}
