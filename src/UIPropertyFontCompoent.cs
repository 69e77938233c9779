/*
 * A UIMaster panel whose only behavior is wiring callbacks that its caller passes in; the other
 * lifecycle hooks do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPropertyFontCompoent: UIMaster
{

    public UIButton m_close;

    public GameObject[] m_showType;
    //战斗值
    public UILabel m_zdl;
    //战斗值框下面
    public UILabel m_zdlbuttom;
    //标签
    public UILabel m_label;
    //特效
    public UILabel m_zdlSP;

    protected override void OnAwake()
    {
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        // _args[0] must be an EventDelegate.Callback or the cast throws; it is added to the close
        // button's click list.
        if (m_close != null)
        {
            EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)_args[0]);
        }
    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// _args[0] must be a UIMaster.CloseCallback, and it is invoked with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((UIMaster.CloseCallback)_args[0])(false);
    }

    protected override void OnBeginDestroy()
    {
    }
}
