/*
 * Shows a scroll list with an item template and a close button whose handling is supplied per
 * show.
 */
using UnityEngine;
using System.Collections;

public class UiTempleChallengeComponent : UIMaster {

    public UIScrollView m_scrollview;

    public GameObject m_item;

    public UIButton m_close;

    protected override void OnAwake()
    {
    }
    protected override IEnumerator OnStart()
    {
        yield return true;
    }
    protected override void OnShow(params object[] _args)
    {
        // _args[0] must be an EventDelegate.Callback for the close button.
        EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)_args[0]);
    }
    protected override void OnReShow()
    {
    }
    protected override void OnUpdate()
    {
    }
    protected override void OnClose(params object[] _args)
    {
        // On close, _args[0] must be a CloseCallback, which is called with false.
        CloseCallback callback = (CloseCallback)_args[0];
        callback(false);
    }
    protected override void OnBeginDestroy()
    {
    }
}
