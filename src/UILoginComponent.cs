/*
 * Login panel. Awake locates buttons, the server label, the state sprite and the register
 * component by child path. Init attaches caller callbacks to the login, server-select and logout
 * buttons, and the remaining methods set texts, button enabled state, server name and status
 * sprite, and visibility.
 */
using UnityEngine;
using System;

public class UILoginComponent : MonoBehaviour
{
    [HideInInspector]
    public UIButton btn_AccoutManagement;//账户管理按钮
    private UIButton btn_Login;//进入游戏
    public UIButton btn_Logout;//注销
    private UIButton btn_SelectServer;//选择服务器
    [HideInInspector]
    public UIRegisterComponent m_register;
    private UILabel m_serverLabel; //服务器名字标签
    private UISprite m_ServerSate;//服务器状态
    /// <summary>
    /// Indexed by server status; only indexes 0–5 exist, and a larger _index in SetServerLabel
    /// throws.
    /// </summary>
    private String[] stateStr = new String[]{ "server_normal",//正常
											  "server_packed",//繁忙
											  "server_normal",//推荐
											  "server_closed",//关服
											  "server_closed",//调试
                                              "server_closed" };//暂停服务

    private void Awake()
    {
        // These paths must exist under this object, or GetComponent on the missing child throws.
        btn_AccoutManagement = transform.Find("Login/btn_Accout Management").GetComponent<UIButton>();
        btn_Login = transform.Find("Login/btn_Login").GetComponent<UIButton>();
        btn_Logout = transform.Find("Login/btn_Logout").GetComponent<UIButton>();
        btn_SelectServer = transform.Find("Login/btn_Select Server").GetComponent<UIButton>();
        m_ServerSate = btn_SelectServer.transform.Find("State").GetComponent<UISprite>();
        m_serverLabel = transform.Find("Login/btn_Select Server/Label").GetComponent<UILabel>();

        m_register = transform.Find("Register").GetComponent<UIRegisterComponent>();
    }
    /// <summary>
    /// 设置按钮onclick
    /// </summary>
    /// <param name="_onLogin"></param>
    /// <param name="_onSelectServer"></param>
    /// <param name="_onChangeID"></param>
    public void Init(EventDelegate.Callback _onLogin,EventDelegate.Callback _onSelectServer,EventDelegate.Callback _onChangeID)
    {
        EventDelegate.Add(btn_Login.onClick, _onLogin);
        EventDelegate.Add(btn_SelectServer.onClick, _onSelectServer);
        EventDelegate.Add(btn_Logout.onClick, _onChangeID);
    }

    /// <summary>
    /// Only the select-server and management labels are written.
    /// </summary>
    public void SetStr(String _login,String _selectServer,String _management)
    {
        btn_SelectServer.transform.Find("Label_Enter").GetComponent<UILabel>().text = _selectServer;
        btn_AccoutManagement.GetComponentInChildren<UILabel>().text = _management;
    }
    /// <summary>
    /// 设置按钮是否可用
    /// </summary>
    /// <param name="_b"></param>
    public void SetButtonEnable(bool _b)
    {
        if (btn_AccoutManagement!=null)
        {
            btn_AccoutManagement.enabled = _b;
            btn_AccoutManagement.state = _b?UIButtonColor.State.Normal:UIButtonColor.State.Disabled;
        }
        if (btn_Login!=null)
        {
            btn_Login.enabled = _b;
            btn_Login.state = _b ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
        }
        if (btn_Logout!=null)
        {
            btn_Logout.enabled = _b;
            btn_Logout.state = _b ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
        }
        if (btn_SelectServer!=null)
        {
            btn_SelectServer.enabled = _b;
            btn_SelectServer.state = _b ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
        }
    }
    /// <summary>
    /// 设置服务器名
    /// </summary>
    /// <param name="_str"></param>
    public void SetServerLabel(String _str, byte _index = 0)
    {
        m_serverLabel.text = _str;
        m_ServerSate.spriteName = stateStr[_index];
    }

    public void SetVisible(bool _b)
    {
        NGUITools.SetActive(gameObject, _b);
    }
}
