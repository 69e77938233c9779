/*
 * Share window on UIMaster. On show, the first button gets the caller's callback; on close, the
 * CloseCallback passed first is called with false. CallSharedResult passes a result string on to
 * m_sharedresult.
 */
using UnityEngine;
using System.Collections;

public class UISharedComponent : UIMaster
{
    public delegate void SharedResult(string _result);
    public UIButton[] m_btns;
    public UILabel m_lable;
    public SharedResult m_sharedresult = null;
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
        EventDelegate.Add(m_btns[0].onClick, (EventDelegate.Callback)_args[0]);
    }

    protected override void OnReShow()
    {

    }

    protected override void OnUpdate()
    {

    }

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnBeginDestroy()
    {

    }


    #endregion 重写函数
    public void CallSharedResult(string _s)
    {
        // The exact string "OK" is reported as an empty string, and any other text is passed
        // through unchanged. m_sharedresult must be set, and a null _s throws.
        if (_s.Equals("OK"))
        {

            m_sharedresult(string.Empty);
        }
        else
        {
            m_sharedresult(_s);
            
        }
    }
}
