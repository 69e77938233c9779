/*
 * Reward list window on UIMaster. It holds a looping scroll list and adds the first show argument
 * to the close button's clicks. On close, it calls the CloseCallback passed first, with false.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UITbcRewardComponent : UIMaster
{
    #region 公有属性

    public LoopScrollView_ZX m_list;
    public UIButton m_close;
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
        EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)_args[0]);
    }

    protected override void OnReShow()
    {

    }

    protected override void OnUpdate()
    {

    }

    /// <summary>
    /// An empty _args throws before any callback runs.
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
