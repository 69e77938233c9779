/*
 * Message box dialog. The caller sets the title and text, then picks a type that decides which of
 * the first three buttons are visible. OnShow binds click callbacks from its arguments. When more
 * than three arguments are given, it also schedules an automatic close and keeps a close callback
 * that OnClose falls back on.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("UI/UIMessageBoxComponent")]
public class UIMessageBoxComponent : UIMaster {
	public enum EType : int {
		NONE,
		OK,
		YESNO,
	}

	public UILabel m_title;
	public UILabel m_content;
	/// <summary>
	/// Button 0 is the lone OK button; 1 and 2 are the YES/NO pair. Button 3 is bound in OnShow for
	/// every type.
	/// </summary>
	public UIButton[] m_button = new UIButton[4];
	public UILabel[] m_buttonStr = new UILabel[3];

	UIMaster.CloseCallback m_callBack;

	public void SetTitleAndContent(string _title, string _content)
	{
		m_title.text = _title;
		m_content.text = _content;
	}

	/// <summary>
	/// OK and YESNO both write the right-hand text to labels 0 and 1, so button 0 and button 1 show
	/// the same caption.
	/// </summary>
	public void SetMessageBoxType(EType _type, string _rightBtnStr="", string _leftBtnStr="")
	{
		switch(_type)
		{
		case EType.OK:
			m_buttonStr[0].text = m_buttonStr[1].text = _rightBtnStr;
			NGUITools.SetActive(m_button[0].gameObject, true);
			NGUITools.SetActive(m_button[1].gameObject, false);
			NGUITools.SetActive(m_button[2].gameObject, false);
			break;
		case EType.YESNO:
			m_buttonStr[0].text = m_buttonStr[1].text = _rightBtnStr;
			m_buttonStr[2].text = _leftBtnStr;
			NGUITools.SetActive(m_button[0].gameObject, false);
			NGUITools.SetActive(m_button[1].gameObject, true);
			NGUITools.SetActive(m_button[2].gameObject, true);
			break;
		case EType.NONE:
			NGUITools.SetActive(m_button[0].gameObject, false);
			NGUITools.SetActive(m_button[1].gameObject, false);
			NGUITools.SetActive(m_button[2].gameObject, false);
			break;
		}
	}
	#region base
	protected override void OnAwake () {
		m_Tweeners = null;
	}
	
	protected override IEnumerator OnStart () {
		yield return true;
	}
	
	protected override void OnShow (params object[] _args) {
		EventDelegate.Add(m_button[0].onClick, (EventDelegate.Callback)_args[0]);
		EventDelegate.Add(m_button[1].onClick, (EventDelegate.Callback)_args[0]);
		EventDelegate.Add(m_button[2].onClick, (EventDelegate.Callback)_args[1]);
		// Long form: [0] confirm, [1] cancel, [2] delay in seconds as a boxed uint, [3] close
		// callback, [4] button 3. Short form: [2] is the button 3 callback.
		if(_args.Length > 3)
		{
			m_callBack = (UIMaster.CloseCallback)_args[3];
			Invoke("AutoClose", (float)(uint)_args[2]);
			EventDelegate.Add(m_button[3].onClick, (EventDelegate.Callback)_args[4]);
		}
		else
		{
			EventDelegate.Add(m_button[3].onClick, (EventDelegate.Callback)_args[2]);
		}
	}
	
	/// <summary>
	/// The empty arguments make OnClose fall back on m_callBack.
	/// </summary>
	void AutoClose() {
		this.Close(new object[]{});
	}
	
	protected override void OnReShow () {
		
	}
	
	protected override void OnUpdate () {
		
	}
	
	protected override void OnBeginDestroy () {
		m_callBack = null;
	}
	
	protected override void OnClose (params object[] _args) {
		if(_args.Length > 0)
			((UIMaster.CloseCallback)_args[0])(false);
		else if(m_callBack != null)
			m_callBack(false);
		else
			Debug.LogError("OnClose");
	}
	#endregion
}
