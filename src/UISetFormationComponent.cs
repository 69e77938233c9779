/*
 * Formation screen on UIMaster, with three tabs, a looping scroll view of UISetFormationLine rows
 * and a countdown label. SetDieLabel writes one text into every item's die label. StartTimer runs
 * a countdown, once per second, that ends by calling the stored callback. OnStart also schedules
 * m_delegateShowGuide.
 */
using UnityEngine;
using static CustomData_ZX;
using System.Collections;
using System.Collections.Generic;

public class UISetFormationComponent : UIMaster
{
    public UIToggle[] m_tab = new UIToggle[3];
    public UILabel[] m_tabStr = new UILabel[3];
    public UILabel[] m_tabStrActive = new UILabel[3];
    public LoopScrollView_ZX m_scrollView;
    public UILabel text_zdl;
    public UILabel m_zhandouli;
    public UIButton m_start;
    public UIButton m_back;
    public UIButton m_setLeader;
    public UILabel m_timer;
    private EventDelegate.Callback m_callBack;
    private uint m_timerNum = 30;

    public void SetDieLabel(string _str)
    {
        // The list created here is replaced at once by the scroll view's current rows; each row
        // must hold at least three m_items.
        List<UISetFormationLine> lines = new List<UISetFormationLine>();
        lines = m_scrollView.GetItemList<UISetFormationLine>();
        for (int i = 0; i < lines.Count; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                lines[i].m_items[j].m_dielabel.text = _str;
            }
        }
        
    }

    private System.Collections.IEnumerator ShowGuide()
    {
        yield return new WaitForSeconds(3.0f);
        // Called without a null check, so m_delegateShowGuide must be set within three seconds of
        // OnStart.
        m_delegateShowGuide();
    }

    public delegate void delegateShowGuide();

    public delegateShowGuide m_delegateShowGuide;

    #region 重写函数
    protected override void OnAwake()
    {
    }

    /// <summary>
    /// The guide delegate is called three seconds after the first show.
    /// </summary>
    protected override IEnumerator OnStart()
    {
        StartCoroutine(ShowGuide());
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
    #endregion 重写函数

    #region 内部函数

    public void StartTimer(EventDelegate.Callback _callBack)
    {
        m_callBack = _callBack;
        m_timerNum = 30;
        NGUITools.SetActive(m_timer.gameObject, true);
        // Starts at once (delay 0) and repeats every second, looked up by method name. A second
        // StartTimer call during a countdown adds another repeating invoke.
        InvokeRepeating("OnTimer", 0, 1);
    }

    private void OnTimer()
    {
        // With the start value 30, the label shows 30 down to 0 over 31 ticks. The callback fires
        // on the tick that shows 0, about 30 seconds after StartTimer.
        m_timer.text = string.Format(LogicHelper.GetUIStringById("FACDUPRANK_TIMER"), m_timerNum);
        // Post-decrement on a uint: at 0 the test passes and the value wraps to uint.MaxValue;
        // StartTimer sets it back to 30.
        if (m_timerNum-- <= 0)
        {
            CancelInvoke("OnTimer");
            if (m_callBack != null)
            {
                m_callBack();
            }
        }
    }

    #endregion 内部函数
}
