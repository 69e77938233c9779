/*
 * Holds inspector-assigned references to two labels and a close-button listener.
 */
using UnityEngine;

public class UICommonFuncTipComponent : MonoBehaviour 
{
	public UILabel m_labTitle;
	public UILabel m_labDesc;
	public UIEventListener m_btnClose;
}
