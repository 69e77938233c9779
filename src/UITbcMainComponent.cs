/*
 * Main window on UIMaster. OnShow binds the first callback to m_button and keeps the second in
 * call, which ShowAnimReady invokes.
 */
using UnityEngine;
using System.Collections;
using static CustomData_ZX;
using System.Collections.Generic;

public class UITbcMainComponent : UIMaster 
{
    #region 公有属性
    public UIButton m_button;
    public UILabel m_label;
    EventDelegate.Callback call;
    public UILabel m_Times;
	public UILabel m_Count;
    public UIButton m_Addcout;
    public UIButton m_ShowF;
    #endregion 公有属性

    #region 重写函数
    protected override void OnAwake()
    {

    }

	protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        EventDelegate.Add(m_button.onClick, (EventDelegate.Callback)_args[0]);
        call = (EventDelegate.Callback)_args[1];
    }

    protected override void OnReShow()
    {

    }

    protected override void OnUpdate()
    {

    }

    protected override void OnBeginDestroy()
    {
 
    }
    #endregion 重写函数

    /// <summary>
    /// Calls the CloseCallback passed first, with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    /// <summary>
    /// OnShow must have stored call first; until then it is null and invoking it throws
    /// NullReferenceException.
    /// </summary>
    void ShowAnimReady()
    {
        call();
    }

}
