/*
 * Registration and login dialog. Init finds the inputs and buttons by path, hooks their clicks to
 * private handlers and stores two callbacks. Register and login clicks forward the current id and
 * password text, and close empties both inputs and hides the dialog. Init must run before the
 * other methods, as it assigns every field they use.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRegisterComponent : MonoBehaviour 
{
	public delegate void RegisterDelegate(string _id,string _pass);

	private UIInput m_idInput;           //输入框的id
	private UIInput m_passInput;         //输入框密码 
	private UIButton m_register;		//注册按钮
	private UIButton m_Login;		   //登录按钮
	private UIButton m_close;		   //关闭按钮
	
	private UIRegisterComponent.RegisterDelegate m_pCallBack;
	private UIRegisterComponent.RegisterDelegate m_pLoginCallBack;

    //初始化
	public void Init(UIRegisterComponent.RegisterDelegate _Register, UIRegisterComponent.RegisterDelegate _Login)
	{
		//获取组件
		m_idInput = transform.Find("BG/id/Input").GetComponent<UIInput>();
		m_passInput = transform.Find("BG/pass/Input").GetComponent<UIInput>();
		m_register = transform.Find("BG/Register").GetComponent<UIButton>();
		m_Login = transform.Find("BG/LoginBtn").GetComponent<UIButton>();
		m_close = transform.Find("BG/Close").GetComponent<UIButton>();

		EventDelegate.Add(m_register.onClick,OnClickRegister);
		EventDelegate.Add(m_Login.onClick,OnLogin);
		EventDelegate.Add(m_close.onClick,OnClickClose);

		// Either callback may be null; the matching click then does nothing.
		m_pCallBack = _Register;
		m_pLoginCallBack = _Login;
	}

	/// <summary>
	/// _str needs at least five entries. Index 3 fills both the id and password placeholder labels.
	/// </summary>
	public void SetStr(List<string> _str)
	{
		 transform.Find("BG/Title/Label").GetComponent<UILabel>().text = _str[0];
		 transform.Find("BG/id").GetComponent<UILabel>().text = _str[1];
		 transform.Find("BG/pass").GetComponent<UILabel>().text = _str[2];
		 transform.Find("BG/id/Label").GetComponent<UILabel>().text = _str[3];
		 transform.Find("BG/pass/Label").GetComponent<UILabel>().text = _str[3];
		 transform.Find("BG/Register/Label").GetComponent<UILabel>().text = _str[4];
	}
	
    //点击register按钮调用
	private void OnClickRegister()
	{	
		if (null != m_pCallBack)
		{
			//传递的参数为 string id string pass					
			m_pCallBack(m_idInput.value,m_passInput.value);
		}
	}
	
    //点击login按钮调用
	private  void OnLogin()
	{
		if (null != m_pLoginCallBack)
		{			
			m_pLoginCallBack(m_idInput.value,m_passInput.value);
		}	
	}

    //点击关闭按钮
	private void OnClickClose()
	{
		// Emptying the inputs before hiding means a reopened dialog starts blank.
		m_idInput.value = string.Empty;
		m_passInput.value = string.Empty;
		SetVisible(false);
	}

	public void SetVisible(bool _b)
	{
        NGUITools.SetActive(gameObject, _b);
	}


	/// <summary>
	/// Fills both inputs directly, so a later register or login click sends these values unless
	/// they are edited.
	/// </summary>
	public void SetAccount(string _id,string _pass)
	{		
		m_idInput.value = _id;
		m_passInput.value = _pass;
	}

}
