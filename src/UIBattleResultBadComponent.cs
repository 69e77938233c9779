/*
 * Shows the battle-failure result panel. OnShow takes a list of callbacks and a list of strings
 * from its caller. It hooks the callbacks to the mask, quit and retry buttons and fills two title
 * labels and two tip labels. Each frame, OnUpdate advances every non-null BtnInfo in m_timelate,
 * and each BtnInfo animates its own slider and label from zero up to its target out of 100.
 * Closing passes false to the CloseCallback that the caller supplies as the first close argument.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBattleResultBadComponent : UIMaster
{
    public UIEventTrigger m_mask;

    public UIGrid m_grid;
    public UILabel[] m_titles;
    public UILabel[] m_tips;
    public GameObject[] m_Cells;

    public UIButton m_again;
    public UIButton m_quit;

    /// <summary>
    /// Progress bars driven from OnUpdate; null entries are skipped, so the list may hold gaps.
    /// </summary>
    public List<BtnInfo> m_timelate;

    public GameObject[] battlebad;				//失败属性
    public GameObject[] lack_of_power; 			//体力不足

    public UISprite m_Title;
    public UILabel m_title_des;

    public UIButton m_forcestart;   //强行开始

    
    protected override void	OnAwake(){
       
    }

    protected override IEnumerator OnStart(){
		yield return true;
	}
	
	protected override void	OnShow( params object[] _args ){      

        // _args[0] must be a list with at least two callbacks: index 0 is shared by the mask and
        // the quit button, and index 1 goes to retry.
        List<EventDelegate.Callback> cbs = (List<EventDelegate.Callback>)_args[0];
        EventDelegate.Add(m_mask.onClick, cbs[0]); //退出
        EventDelegate.Add(m_quit.onClick, cbs[0]); //退出
        EventDelegate.Add(m_again.onClick, cbs[1]); //重试

        // _args[1] must hold at least four strings in order: the two titles, then the two tips.
        List<string> str = (List<string>)_args[1];
        m_titles[0].text = str[0];
        m_titles[1].text = str[1];
        m_tips[0].text = str[2];
        m_tips[1].text = str[3];

    }
    
    protected override void	OnReShow()
    {
    }
    
    protected override void	OnUpdate()
    {
        for (int i = 0; i < m_timelate.Count; i++)
        {
            if (m_timelate[i] != null)
            {
                m_timelate[i].SetSlider();
            }
        }
    }
    
    protected override void	OnBeginDestroy()
    {
    }
    
    protected override void	OnClose( params object[] _args )
    {
        ((CloseCallback)_args[0])(false);	
	}

    /// <summary>
    /// Animates one percentage bar: the constructor fixes the target and the bar colour, then
    /// SetSlider is called once per frame until the value passes the target.
    /// </summary>
    public class BtnInfo
    {
        public float taget;
        float cur = 0;

        public UILabel Title;
        public UISlider slider;
        public UILabel text;
        bool isstart = true;
        UISprite _color;
        public BtnInfo(float _taget, UILabel _title, UILabel _text, UISlider _slider)
        {
            taget = _taget;
            Title = _title;
            text = _text;
            slider = _slider;
            _color = slider.GetComponent<UISprite>();
            // Targets below 50 get the red front sprite, and a target of exactly 0 hides the front
            // sprite altogether.
            if (_taget < 50)
            {
                _color.transform.Find("front").GetComponent<UISprite>().spriteName = "uibox_collect_red";
            }
            else
            {
                _color.transform.Find("front").GetComponent<UISprite>().spriteName = "uibox_collect";
            }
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
                    // The step is taget/1.5 per second, so any positive target is reached in about
                    // 1.5 seconds; for a taget of 60 that is 40 per second.
                    cur += ((taget / 1.5f) * Time.deltaTime);
                    text.text = ((int)cur) + "/" + 100;
                    slider.value = cur / 100;
                }
                else
                {
                    // Once cur overshoots, the label snaps to the exact target and isstart stops
                    // further updates.
                    showtext();
                    isstart = false;
                }
            }
        }

        public void showtext()
        {
            text.text = taget + "/100";
        }
    }
}
