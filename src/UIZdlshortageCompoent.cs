/*
 * A UIMaster page that animates a list of BtnInfo bars: OnUpdate advances each one every frame
 * until it reaches its target out of 100. OnShow binds the first caller callback to the mask
 * click, and OnClose calls back with false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI combat power shortage Component.
/// </summary>
public class UIZdlshortageCompoent : UIMaster
{
    public class BtnInfo
    {
        public float taget;
        float cur;
        public UILabel Title;
        public UISlider slider;
        public UILabel text;

        UISprite _color;
        bool isstart = true;
        /// <summary>
        /// The slider needs a UISprite and a child named "front" that has a UISprite. Targets below
        /// 50 get the red fill sprite, and a target of exactly 0 hides the fill.
        /// </summary>
        public BtnInfo(float _taget, UILabel _title, UILabel _text, UISlider _slider)
        {
            taget = _taget;
            Title = _title;
            text = _text;
            slider = _slider;
            _color = slider.GetComponent<UISprite>();
            if (_taget < 50f)
                _color.transform.Find("front").GetComponent<UISprite>().spriteName = "uibox_collect_red";
            else
                _color.transform.Find("front").GetComponent<UISprite>().spriteName = "uibox_collect";
           
            if (_taget == 0)
            {
                _color.transform.Find("front").gameObject.SetActive(false);
            }
        }

        public void SetSlider()
        {
            if (isstart)
            {
                if (cur <= taget)
                {
                    // The growth rate is taget/1.5 per second, so any positive target is reached
                    // in about 1.5 seconds; a taget of 60 adds 40 per second.
                    cur += taget / 1.5f * Time.deltaTime;
                    text.text = (int)cur + "/" + 100;
                    slider.value = cur / 100.0f;
                }
                else
                {
                    // cur can overshoot by one frame's step, so the final text is rewritten to the
                    // exact target and the animation stops for good.
                    showtext();
                    isstart = false;
                }
            }
        }

        //set text
        public void showtext()
        {
            text.text = taget + "/100";
        }
    }
    public UIEventTrigger m_mask;
    public GameObject[] m_Cells;
    public List<BtnInfo> m_timelate;
    public GameObject m_Title;
    public UILabel m_title_des;
    public UIButton m_forcestart;

    #region override

    protected override void OnAwake()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        List<EventDelegate.Callback> _all = (List<EventDelegate.Callback>)_args[0];
        EventDelegate.Add(m_mask.onClick, _all[0]);
      
    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {
        // m_timelate must be assigned before the first update; null entries are skipped.
        for (int i = 0; i < m_timelate.Count; i++ )
        {
            if (m_timelate[i] != null)
            {
                m_timelate[i].SetSlider();
            }
           
        }
    }

    protected override void OnBeginDestroy()
    {
    }

    #endregion

    protected override void OnClose(params object[] _args)
    {
        CloseCallback _callback = (CloseCallback)_args[0];
        _callback(false);
    }
}
