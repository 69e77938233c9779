/*
 * Holds inspector references for the create-faction dialog: its labels, name and description
 * inputs, create button, close listener and coin tip object.
 */
using UnityEngine;

public class CreatFactionTip : MonoBehaviour {
	public UILabel m_labTitle;
	public UILabel m_btnLable;
	public UILabel m_facName;
	public UILabel m_facDesc;
	public UILabel m_coinTitle;
	public UILabel m_coinValue;
	public UILabel m_needVipTip;
	// 输入
	public UIInput m_inputName;
	public UILabel m_inputNameValue;
	
	public UIInput m_inputDesc;
	public UILabel m_inputDescValue;
	// 按钮与关闭
	public UIButton m_btnCreat;
	public UIEventListener m_btnClose;
	public GameObject m_coinTips;
}
