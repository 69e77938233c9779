/*
 * Scrolling announcement banner on UIMaster. ShowInfo sets the text and replays a TweenPosition
 * that carries it across the frame at a fixed speed. OnShow supplies the callback run when that
 * tween finishes, and OnClose invokes the CloseCallback passed as its first argument with false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UIAnnouncementComponent : UIMaster
{
    public UILabel m_Text;
    /// <summary>
    /// Scroll speed in units per second; the tween duration is derived from it.
    /// </summary>
    private uint n_Speed = 90;
    public delegateShow m_delegateShow;

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    /// <summary>
    /// Started from OnStart, so m_delegateShow runs two seconds after the banner first shows.
    /// </summary>
    System.Collections.IEnumerator Close()
    {
        yield return new WaitForSeconds(2);
        if (m_delegateShow != null)
        {
            m_delegateShow();
        }
    }

    protected override void OnAwake()
    {

    }

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnShow(params object[] _args)
    {
        m_Text.GetComponent<TweenPosition>().SetOnFinished((EventDelegate.Callback)_args[0]);
    }

    protected override void OnReShow()
    {

    }

    protected override void OnBeginDestroy()
    {

    }

    protected override void OnUpdate()
    {

    }

    protected override IEnumerator OnStart()
    {
        StartCoroutine(Close());
        yield return true;
    }
    public void ShowInfo( string _infoStr )
    {
        m_Text.text = _infoStr;

        // Start and end points lie just outside the frame. For example, text width 200 and frame
        // width 400 give 100 + 200 + 70 = 370, a travel of 740 and a duration of 740 / 90 ≈ 8.2 s.
        // The widths are ints, so each half rounds down.
        float moveVal = m_Text.width / 2 + m_Text.parent.parent.GetComponent<UISprite>().width / 2 + 70;

        m_Text.GetComponent<TweenPosition>().from.x = moveVal;
        m_Text.GetComponent<TweenPosition>().to.x = -moveVal;

        m_Text.GetComponent<TweenPosition>().duration = moveVal * 2 / n_Speed;

        m_Text.alpha = 1;

        // Resetting before enabling makes every call start from the right-hand edge rather than
        // from wherever the last scroll stopped.
        m_Text.GetComponent<TweenPosition>().ResetToBeginning();

        m_Text.GetComponent<TweenPosition>().enabled = true;

        m_Text.GetComponent<TweenPosition>().Play(true);
    }

    public delegate void delegateShow();
}
