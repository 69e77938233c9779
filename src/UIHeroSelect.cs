/*
 * Hero selection window built on UIMaster. On show it adds the first argument, an
 * EventDelegate.Callback, to the close button's clicks. On close it calls the CloseCallback passed
 * first, with false.
 */
using UnityEngine;
using System.Collections;

public class UIHeroSelect : UIMaster
{

    public UIButton m_close;
    public LoopScrollView_ZX m_loopScroll;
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
        EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)_args[0]);
    }

    protected override void OnReShow()
    {

    }

    protected override void OnUpdate()
    {
        
    }

    /// <summary>
    /// _args must hold a CloseCallback at index 0; an empty array throws IndexOutOfRangeException
    /// before any callback runs.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnBeginDestroy()
    {
        
    }

    
    #endregion 重写函数
}
