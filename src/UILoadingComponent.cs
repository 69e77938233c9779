/*
 * Two half-screen textures form a curtain. Init sizes and offsets them, SetCurtain tweens them
 * together or apart by m_flag, and the finish callback of _t1 flips the flag, closing the window
 * once the halves have parted again.
 */
using UnityEngine;
using System.Collections;

public class UILoadingComponent : UIMaster {

    public UITexture m_w1;
    public UITexture m_w2;

    private int _w;

    private TweenPosition _t1;
    private TweenPosition _t2;

    private bool m_flag = true;

    public void Init()
    {
        // Root size 1280x720 gives _w 640, so each half is 640 wide and 720 high.
        m_w2.width = m_w1.width = _w = (int)UIRootScale_ZX.GetRootScaleSize().x/2;
        m_w1.height = m_w2.height = (int)UIRootScale_ZX.GetRootScaleSize().y;

        // The halves start _w outward and 200 below or above; the tweens bring both to y 0.
        m_w1.transform.localPosition = new Vector3(m_w1.transform.localPosition.x  - _w,-200);
        m_w2.transform.localPosition = new Vector3(m_w2.transform.localPosition.x + _w,200);

    }

    public void SetCurtain()
    {
        if (m_flag)
        {
            CloseWindow();
        }else
        {
            OpenWindow();
        }
    }

    private void OpenWindow()
    {
        _t1.PlayReverse();
        _t2.PlayReverse();

    }

    private void CloseWindow()
    {
        Show();
        // Tweens are created on the first close and replayed afterwards. OpenWindow relies on them
        // existing, which holds because m_flag only turns false in _t1's finish callback.
        if (_t1 == null)
        {
            // The target is _w toward the center, so the left half ends where the right one began
            // its move.
            _t1 = TweenPosition.Begin(m_w1.gameObject, 1.2f, new Vector3(m_w1.transform.localPosition.x + _w, 0));
            _t1.SetOnFinished(OnSetCurtainFinish);
        }
        else
        {
            _t1.PlayForward();
        }

        if (_t2 == null)
        {
            _t2 = TweenPosition.Begin(m_w2.gameObject, 1.2f, new Vector3(m_w2.transform.localPosition.x - _w, 0));
        }
        else
        {
            _t2.PlayForward();
        }
    }

    private void OnSetCurtainFinish()
    {
        if (m_flag)
        {
            m_flag = false;
        }
        else
        {
            // Reached when _t1 finishes its reverse play, after the curtain has opened.
            m_flag = true;
            Close();
        }
    }



    #region Master

    protected override void OnAwake()
    {
        Init();
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {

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

    protected override void OnClose(params object[] _args)
    {
    }

    #endregion
}
