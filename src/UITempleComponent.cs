/*
 * Drives a four-temple panel: a title, a countdown to an end time, and one button and status label
 * per temple. Init wires click callbacks and reads every caption from one string list, which
 * SetTempleState reads again later. OnShow receives start and end times and starts a
 * once-per-second CountDown, which ticks its own copy of the current time and hides the timer once
 * the end passes. OnClose stops the countdown and runs a callback passed in by the caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITempleComponent : UIMaster {

    private const int TEMPLE_NUM = 4;
    public UILabel m_title;
    public UILabel m_timer;
    public UILabel m_timerBG;
    public UITempleItemComponent[] m_templeIcon = new UITempleItemComponent[TEMPLE_NUM];
	
    private System.DateTime m_curTime;
    private System.DateTime m_endTime;

    /// <summary>
    /// Caption table supplied by Init: [0] title, [1..3] temple status texts, [4] timer background
    /// text, [5 + i] name of temple i. With four temples it needs at least nine entries.
    /// </summary>
    private List<string> m_strList;

    /// <summary>
    /// _curTemple is 1-based, so temple 1 uses slot 0. State 0 disables the button and every other
    /// state enables it. States 0, 2 and 3 show caption 1, 2 or 3, and state 1 shows progress, for
    /// example 3 of 10 gives "(3/10)". Any other state leaves the label text unchanged.
    /// </summary>
    public void SetTempleState(byte _curTemple, byte _state, uint _curIndex, uint _maxIndex)
    {
        int myIndex = _curTemple - 1;
        Debug.Log(myIndex);
        UILabel index = m_templeIcon[myIndex].m_index;
        m_templeIcon[myIndex].m_temple.isEnabled = _state != 0;
        switch (_state)
        {
            case 0:
                index.text = m_strList[1];
                break;
            case 1:
                index.text = "(" + _curIndex + "/" + _maxIndex +")";
                break;
            case 2:
                index.text = m_strList[2];
                break;
            case 3:
                index.text = m_strList[3];
                break;
        }
    }

    /// <summary>
    /// Advances m_curTime by one second per call instead of reading a clock, so the display follows
    /// the time passed to OnShow. Hours include whole days, so 1 day 2 h 3 min 4 s shows
    /// "26:03:04". The first call runs immediately and already adds a second: start 10:00:00 with
    /// end 10:00:05 first shows "00:00:04".
    /// </summary>
    void CountDown()
    {
        m_curTime = m_curTime.AddSeconds(1);

        System.TimeSpan timespann = m_endTime - m_curTime;
        Debug.Log("m_endTime:" + m_endTime);
        Debug.Log("m_startTime:" + m_curTime);

        if (timespann >= System.TimeSpan.Zero)
        {
            this.m_timer.text = ((timespann.Days * 24 + timespann.Hours).ToString("00") + ":" + timespann.Minutes.ToString("00") + ":" + timespann.Seconds.ToString("00"));
        }
        else
        {
            // Once the end time has passed, both timer labels are hidden and the repeat stops, so
            // the panel shows no negative time.
            this.m_timer.gameObject.SetActive(false);
            this.m_timerBG.gameObject.SetActive(false);
            CancelInvoke("CountDown");
        }
    }
    protected override void OnAwake()
    {
    }
    protected override IEnumerator OnStart()
    {
        yield return true;
    }
    /// <summary>
    /// The close button is found by its path under this object. Every temple button gets the same
    /// click callback.
    /// </summary>
    public void Init(EventDelegate.Callback _OnClickTemple, EventDelegate.Callback _OnClickClose, List<string> _strList)
    {
        EventDelegate.Add(transform.Find("Frame/BG/btn_Close").GetComponent<UIButton>().onClick, _OnClickClose);
        
        m_strList = _strList;
        m_title.text = m_strList[0];
        m_timerBG.text = m_strList[4];

        for (int i = 0; i < m_templeIcon.Length; i++)
        {
            EventDelegate.Add(m_templeIcon[i].m_temple.onClick, _OnClickTemple);
            m_templeIcon[i].m_name.text = m_strList[5 + i];
        }
    }
    /// <summary>
    /// _args[0] and _args[1] must be DateTime values: the current time and the end time.
    /// </summary>
    protected override void OnShow(params object[] _args)
    {
        Debug.Log("(float)_args[0]:" + (System.DateTime)_args[0]);

        m_curTime = (System.DateTime)_args[0];
        m_endTime = (System.DateTime)_args[1];

        // Re-enables the timer labels that CountDown may have hidden on an earlier showing.
        this.m_timer.gameObject.SetActive(true);
        this.m_timerBG.gameObject.SetActive(true);
        InvokeRepeating("CountDown", 0, 1);

        Debug.Log("StartTime:" + m_curTime.ToString("HH:mm:ss"));
    }
    protected override void OnReShow()
    {
    }
    /// <summary>
    /// _args[0] must be an EventDelegate.Callback. It runs only after the countdown is cancelled.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        CancelInvoke("CountDown");

        EventDelegate.Callback callback = (EventDelegate.Callback)_args[0];
        callback();
		Debug.Log("OnClose2");
    }
    protected override void OnUpdate()
    {
    }
    protected override void OnBeginDestroy()
    {
    }
}
