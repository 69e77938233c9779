/*
 * Drives a badge panel: attribute text, activation cost against current honor, a level requirement
 * and a boss challenge frame. Awake binds the buttons and the honor frame to local handlers that
 * forward to the public delegates, and Start calls m_delegateShowBattle after 1.3 seconds.
 * ResetData fills the labels from a badgeData and derives a layout state through GetState, which
 * AdjustUI applies by toggling objects. PlayAtrChangeAnim separately counts the attribute values
 * up in a coroutine and rewrites the active attribute text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBadgePanel : MonoBehaviour
{
    public enum EBadgeState
    {
        Normal,         //普通
        Challenge,      //挑战
        CanReset,       //可以重置
        MaxGrade,       //满级
    }

    /// <summary>
    /// The handlers invoke these delegates directly, so each must be assigned before its button can
    /// be clicked.
    /// </summary>
    public delegate void delegateActive();
    public delegate void delegateChallenge();
    public delegate void delegateClose();
    public delegate void delegateReset();
    public delegate void delegateShowBattle();
    
    /// <summary>
    /// One attribute line for the count-up animation. m_curAtr is raised by 1 per step until it is
    /// no longer below m_nextAtr, and m_bChange becomes true once it has been raised.
    /// </summary>
    public class XunZhangAtr
    {
        public string m_name;
        public float m_curAtr;
        public float m_nextAtr;
        public bool m_bChange;

        public XunZhangAtr(string _name, float _curAtr, float _nextAtr, bool _bChange = false)
        {
            m_name = _name;
            m_curAtr = _curAtr;
            m_nextAtr = _nextAtr;
            m_bChange = _bChange;
        }
    }
    
    /// <summary>
    /// Everything ResetData needs for one badge; to GetState, an m_state of 1 means the top grade.
    /// </summary>
    public class badgeData
    {
        public string m_activedAtrr = string.Empty;
        public string m_canactiveAtrr = string.Empty;
        public UIBadgeItem.badge m_badge;
        public string m_activeConsume = string.Empty;
        public string m_lvRequire = string.Empty;
        public string m_curHonor = string.Empty;
        public uint m_state;

        public badgeData(UIBadgeItem.badge _badge, string _activedAtrr, string _canactiveAtrr, string _activeConsume, string _lvRequire, string _curHonor, uint _state)
        {
            m_badge = _badge;
            m_activedAtrr = _activedAtrr;
            m_canactiveAtrr = _canactiveAtrr;
            m_activeConsume = _activeConsume;
            m_lvRequire = _lvRequire;
            m_curHonor = _curHonor;
            m_state = _state;
        }

        /// <summary>
        /// Shorter form: the can-activate, consume and honor text stay empty and m_state stays 0.
        /// ResetData then shows "/" as the cost, and GetState cannot return MaxGrade.
        /// </summary>
        public badgeData(UIBadgeItem.badge _badge, string _activedAtrr, string _lvRequire)
        {
            m_badge = _badge;
            m_activedAtrr = _activedAtrr;
            m_lvRequire = _lvRequire;
        }
    }

    public UILabel m_Actived;
    public UILabel m_canActive;
    public UIBadgeItem m_BadgeItem;

    public List<GameObject> m_Badge = new List<GameObject>(10);
    public List<GameObject> m_Select = new List<GameObject>(10);

    public GameObject m_HonourFrame;

    public GameObject m_HonourTips;
    public UILabel m_CurHonor;
    public UILabel m_activeConsume;
    public UILabel m_lvRequire;

    public GameObject m_btnReset;
    public GameObject m_btnActive;
    public GameObject m_btnChallenge;
    public GameObject m_btnClose;

    public GameObject m_BossFrame;
    public GameObject m_canActiveFrame;
    public GameObject m_Frame;

    public GameObject m_badgetx;

    //Other Frame
    public GameObject m_ActiveFrame;      //激活的属性
    public GameObject m_BossIcon;        //Boss图标
    public GameObject m_Stage;            //Boss关卡数
    public GameObject m_BossHpSlider;     //Boss血量框
    public GameObject m_NextPointFrame;   //前往属性点
    public UITexture m_BossModle;        //Boss立绘
    public UITexture m_SkillIcon;
    public UILabel m_SkillTips;       //Boss技能说明
    public GameObject m_SkillFrame;       //BoSS技能
    public GameObject m_Flag;             //已点亮书签
    public GameObject m_BadegeNameTitle;  //称号

    public UIPanel m_panel;

    public delegateReset         m_delegateReset;
    public delegateActive        m_delegateActive;
    public delegateChallenge     m_delegateChallenge;
    public delegateClose         m_delegateClose;
    public delegateShowBattle    m_delegateShowBattle;

    

    /// <summary>
    /// The list the running count-up mutates in place; PlayAtrChangeAnim replaces it.
    /// </summary>
    private List<XunZhangAtr>    m_listBadgeAtr;

    /// <summary>
    /// Each button reuses its UIEventListener or gets one added, and assigning with = replaces any
    /// handler set before. The honor frame uses onPress rather than onClick, for a press-and-hold
    /// tip.
    /// </summary>
    private void Awake()
    {
        if (m_btnReset.GetComponent<UIEventListener>() == null)
        {
            m_btnReset.AddComponent<UIEventListener>();
        }
        m_btnReset.GetComponent<UIEventListener>().onClick = OnReset;

        if (m_btnActive.GetComponent<UIEventListener>() == null)
        {
            m_btnActive.AddComponent<UIEventListener>();
        }
        m_btnActive.GetComponent<UIEventListener>().onClick = OnActive;


        if (m_btnChallenge.GetComponent<UIEventListener>() == null)
        {
            m_btnChallenge.AddComponent<UIEventListener>();
        }
        m_btnChallenge.GetComponent<UIEventListener>().onClick = OnChallenge;


        if (m_btnClose.GetComponent<UIEventListener>() == null)
        {
            m_btnClose.AddComponent<UIEventListener>();
        }
        m_btnClose.GetComponent<UIEventListener>().onClick = OnClose;

        if (m_HonourFrame.GetComponent<UIEventListener>() == null)
        {
            m_HonourFrame.AddComponent<UIEventListener>();
        }
        m_HonourFrame.GetComponent<UIEventListener>().onPress = OnPress;

        // The badge effect starts hidden.
        BadgeTX(false);
    }

    /// <summary>
    /// A press schedules Show after 0.1 seconds. A release cancels any pending Show and hides the
    /// tip, so a press shorter than 0.1 seconds never shows it.
    /// </summary>
    private void OnPress(GameObject obj, bool _b)
    {
        if (_b)
            Invoke("Show", 0.1f);
        else
        {
            CancelInvoke("Show");

            NotShow();
        }
    }

    void Show()
    {
        m_HonourTips.SetActive(true);
    }

    void NotShow()
    {
        m_HonourTips.SetActive(false);
    }

    void OnClose(GameObject obj)
    {
        m_delegateClose();
    }

    void OnReset(GameObject obj)
    {
        m_delegateReset();
    }

    void OnActive(GameObject obj)
    {
        m_delegateActive();
    }

    void OnChallenge(GameObject obj)
    {
        m_delegateChallenge();
    }

    /// <summary>
    /// Each state only toggles some objects. For example Normal never touches m_btnReset, so it
    /// keeps the previous state's visibility.
    /// </summary>
    public void AdjustUI( EBadgeState eState)
    {
        Debug.Log("State ====> " + eState.ToString());
        // Challenge and CanReset set the same objects. MaxGrade leaves m_Frame alone, and it is
        // the only state here that sets m_Flag or m_BadegeNameTitle, so no later state in this
        // switch shows the title again or hides the flag.
        switch (eState)
        {
            case EBadgeState.Normal:
                NGUITools.SetActive(m_Frame, true);
                NGUITools.SetActive(m_canActiveFrame, true);
                NGUITools.SetActive(m_BossFrame, true);
                NGUITools.SetActive(m_btnChallenge, false);
                NGUITools.SetActive(m_btnActive, true);

                NGUITools.SetActive(m_ActiveFrame.gameObject, true);
                NGUITools.SetActive(m_BossIcon.gameObject, true);
                NGUITools.SetActive(m_NextPointFrame.gameObject, false);
                NGUITools.SetActive(m_Stage.gameObject, false);
                NGUITools.SetActive(m_BossHpSlider.gameObject, false);
                break;
            case EBadgeState.Challenge:
                NGUITools.SetActive(m_Frame, true);
                NGUITools.SetActive(m_canActiveFrame, false);
                NGUITools.SetActive(m_BossFrame, true);
                NGUITools.SetActive(m_btnActive, false);
                NGUITools.SetActive(m_btnChallenge, true);

                NGUITools.SetActive(m_ActiveFrame.gameObject, false);
                NGUITools.SetActive(m_BossIcon.gameObject, false);
                NGUITools.SetActive(m_NextPointFrame.gameObject, false);
                NGUITools.SetActive(m_Stage.gameObject, true);
                NGUITools.SetActive(m_BossHpSlider.gameObject, true);
                NGUITools.SetActive(m_btnReset, true);
                break;
            case EBadgeState.CanReset:
                NGUITools.SetActive(m_Frame, true);
                NGUITools.SetActive(m_canActiveFrame, false);
                NGUITools.SetActive(m_BossFrame, true);
                NGUITools.SetActive(m_btnActive, false);
                NGUITools.SetActive(m_btnChallenge, true);

                NGUITools.SetActive(m_ActiveFrame.gameObject, false);
                NGUITools.SetActive(m_BossIcon.gameObject, false);
                NGUITools.SetActive(m_NextPointFrame.gameObject, false);
                NGUITools.SetActive(m_Stage.gameObject, true);
                NGUITools.SetActive(m_BossHpSlider.gameObject, true);
                NGUITools.SetActive(m_btnReset, true);
                break;
            case EBadgeState.MaxGrade:
                NGUITools.SetActive(m_canActiveFrame, false);
                NGUITools.SetActive(m_BossFrame, false);
                NGUITools.SetActive(m_btnActive, false);
                NGUITools.SetActive(m_btnChallenge, false);
                NGUITools.SetActive(m_btnReset, false);

                NGUITools.SetActive(m_NextPointFrame.gameObject, false);
                NGUITools.SetActive(m_ActiveFrame.gameObject, false);
                NGUITools.SetActive(m_BossIcon.gameObject, false);
                NGUITools.SetActive(m_NextPointFrame.gameObject, false);
                NGUITools.SetActive(m_Stage.gameObject, true);
                NGUITools.SetActive(m_Flag, true);
                NGUITools.SetActive(m_BadegeNameTitle.gameObject, false);
                break;
        }
    }
   
    /// <summary>
    /// State 1 is checked first and gives MaxGrade; otherwise zero active dots with bagdetype at
    /// most 10 gives Challenge, and everything else gives Normal. CanReset is never returned.
    /// Examples: (5, 0, 0) gives Challenge, (11, 0, 0) Normal, (5, 0, 1) MaxGrade and (5, 3, 0)
    /// Normal.
    /// </summary>
    public EBadgeState GetState(uint bagdetype,uint activeDots,uint state)
    {
        if (activeDots == 0 && bagdetype <= 10 && state != 1)
        {
            return EBadgeState.Challenge;
        }
        else if (state == 1)
        {
            return EBadgeState.MaxGrade;
        }
        else
        {
            return EBadgeState.Normal;
        }
    }

    /// <summary>
    /// The boss sprite is named "icon_" plus iconid, so 7 gives "icon_7". An hp of exactly 1.0
    /// greys the reset button and disables its collider; any other value, even 0.999, enables both
    /// again.
    /// </summary>
    public void SetBossData(uint iconid , float hp)
    {
        Debug.Log("boos iconid = " + iconid);
        m_BossFrame.transform.Find("icon").GetComponent<UISprite>().spriteName = "icon_" + iconid;
        m_BossFrame.transform.Find("Slider").GetComponent<UISlider>().value = hp;
        if (hp == 1.0f)
        {
            m_btnReset.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
            m_btnReset.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            m_btnReset.GetComponent<UISprite>().spriteName = "uibtn3_normal";
            m_btnReset.GetComponent<BoxCollider>().enabled = true;
        }
    }

    public void ActiveReset(bool _b)
    {
        NGUITools.SetActive(m_btnReset, _b);
    }
    
    /// <summary>
    /// The string forms of StopCoroutine and StartCoroutine pair up, so a running count-up is
    /// stopped before a new one starts and two never raise the same values at once.
    /// </summary>
    public void PlayAtrChangeAnim(List<XunZhangAtr> _list)
    {
        m_listBadgeAtr = _list;
        StopCoroutine("AtrChangeCoroutine");
        StartCoroutine("AtrChangeCoroutine");
    }

    /// <summary>
    /// Every 0.01 seconds, raises each value still below its target by 1 and rewrites the text,
    /// ending when none is below; a null list ends at once. Steps are whole units, so 3 counting
    /// toward 5.5 goes 4, 5, 6 and ends above the target.
    /// </summary>
    IEnumerator AtrChangeCoroutine()
    {
        Debug.Log("coroutine start!");

        if (m_listBadgeAtr == null)
            yield break;

        while (!IsDone(m_listBadgeAtr))
        {
            Increase(m_listBadgeAtr);

            ChangeText(m_listBadgeAtr);

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Builds one line per attribute with a white color tag and the name, appending the value only
    /// when it is above 0. The result replaces whatever ResetData put in m_Actived.
    /// </summary>
    void ChangeText(List<XunZhangAtr> lists)
    {
        const string color = "[ffffff]";
        string strText = string.Empty;
        foreach (XunZhangAtr info in lists)
        {
            strText += color + info.m_name;
            if (info.m_curAtr > 0.0f)
            {
                strText += info.m_curAtr.ToString();
            }
            strText += "\n";
        }
        m_Actived.text = strText;
    }

    void Increase(List<XunZhangAtr> lists)
    {
        foreach (XunZhangAtr info in lists)
        {
            if (info.m_curAtr < info.m_nextAtr)
            {
                info.m_curAtr++;
                info.m_bChange = true;
            }
        }
    }

    bool IsDone(List<XunZhangAtr> lists)
    {
        foreach (XunZhangAtr info in lists)
        {
            if (info.m_curAtr < info.m_nextAtr)
                return false;
        }
        return true;
    }

    /// <summary>
    /// The cost label reads cost, slash, current honor, such as "50/120". The badge's icon id and
    /// dot count become GetState's first two arguments, and the resulting state is applied at once.
    /// </summary>
    public void ResetData(badgeData _data)
    {
        m_Actived.text = _data.m_activedAtrr;
        m_canActive.text = _data.m_canactiveAtrr;
        m_BadgeItem.SetBadge(_data.m_badge);
        m_activeConsume.text = _data.m_activeConsume + "/" + _data.m_curHonor;
        m_lvRequire.text = _data.m_lvRequire;

        m_CurHonor.text = _data.m_curHonor;
        
        AdjustUI(GetState(_data.m_badge.m_badgeIcon,_data.m_badge.m_nextactiveddots,_data.m_state));
    }

    

    /// <summary>
    /// Starts the one-off delayed call of m_delegateShowBattle.
    /// </summary>
    void Start()
    {
        StartCoroutine(ShowBattle());
    }

    public void BadgeTX(bool _b)
    {
        NGUITools.SetActive(m_badgetx, _b);
    }

    /// <summary>
    /// Runs once, 1.3 seconds after Start, so the delegate must be assigned by then.
    /// </summary>
    private IEnumerator ShowBattle()
    {
        yield return new WaitForSeconds(1.3f);
        m_delegateShowBattle();
    }
}
