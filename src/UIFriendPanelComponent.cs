/*
 * Runs the main friend panel. It shows the player's own head, name, level, collect progress,
 * countdown and collected amount, the friend list, and the buttons for the add, request, rob-log,
 * collect and rob-all flows. SetData fills it first and starts a StartCountDownTime timer that
 * fires once a second. UpdatePlayerData later sends a FriendBuffData either to the player's own
 * display or to the UIFriendsContainer. On each tick the timer counts down the player's own
 * countdown, advances the bar and the collected amount, and ticks the friends' countdowns,
 * stopping once both are done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFriendPanelComponent : MonoBehaviour
{
    /// <summary>
    /// Holds the player's own data as given to SetData. m_FriendList is optional, and only its
    /// count is read here.
    /// </summary>
    public class PanelData
    {
        public uint m_HeadIcon;
        public uint m_RoleColor;
        public string m_RoleName;
        public uint m_RoleLvl;
        public uint m_TotalCDTime;
        public uint m_CountDownTime;
        public uint m_CollectSpeed;
        public uint m_CurrCollect;
        public List<UIFriendItem.FriendData> m_FriendList;
        public PanelData(uint _HeadIcon, uint _RoleColor, string _RoleName, uint _RoleLvl, uint _TotalCDTime, uint _CountDownTime, uint _CollectSpeed, uint _CurrCollect, List<UIFriendItem.FriendData> _FriendList = null)
        {
            this.m_HeadIcon = _HeadIcon;
            this.m_RoleColor = _RoleColor;
            this.m_RoleName = _RoleName;
            this.m_RoleLvl = _RoleLvl;
            this.m_TotalCDTime = _TotalCDTime;
            this.m_CountDownTime = _CountDownTime;
            this.m_CollectSpeed = _CollectSpeed;
            this.m_CurrCollect = _CurrCollect;
            this.m_FriendList = _FriendList;
        }
    }

    /// <summary>
    /// One refresh for a role, used for both the player and friends. The countdown shown is
    /// m_endTime minus m_harvestTime.
    /// </summary>
    public class FriendBuffData
    {
        public Guid m_RoleId;
        public bool m_online;
        public uint m_level;
        public uint m_harvestspeed;
        public uint m_harvestMoney;
        public uint m_harvestTime;
        public uint m_endTime;
        public byte m_status;
        public uint m_Color;
        public uint m_RobedCount;
        public uint m_MaxRobCount;
        public FriendBuffData(Guid _RoleId, bool _online, uint _level, uint _Color, uint _harvestspeed, uint _harvestMoney, uint _harvestTime, uint _endTime, byte _status, uint _RobedCount, uint _MaxRobCount)
        {
            this.m_RoleId = _RoleId;
            this.m_online = _online;
            this.m_level = _level;
            this.m_Color = _Color;
            this.m_harvestspeed = _harvestspeed;
            this.m_harvestMoney = _harvestMoney;
            this.m_harvestTime = _harvestTime;
            this.m_endTime = _endTime;
            this.m_status = _status;
            this.m_RobedCount = _RobedCount;
            this.m_MaxRobCount = _MaxRobCount;
        }
    }

    public delegate void delegateAddFriend();
    public delegate void delegateClose();
    public delegate void delegateCollect();
    public delegate void delegateFriendApply();
    public delegate void delegateGetFriendDetailInfo(Guid friendId, string name);
    public delegate void delegateGetFriendInfo(Guid guid);
    public delegate void delegateRobAll();
    public delegate void delegateRobLog();
    //Item
    public GameObject m_Item;

    public GameObject m_GetLizi;
    
    public GameObject m_btnRobAll;
    
    //hudtxt
    public HUDText_LJ hudtxt;
    
    
    //Self Headers
    public UISprite m_HeadIcon;
    
    //Self Color
    public UISprite m_RoleColor;
    
    //Self Name
    public UILabel m_RoleName;
    
    public UILabel m_RoleLvl;
    
    //Collect progress
    public UISprite m_CollectProgress;

    public UILabel m_CountDownTime;
    
    //Friend Num
    public UILabel m_FriendNum;
    
    //Player Collect
    public UILabel m_CurrCollect;
    
    //Friends
    public UIFriendsContainer m_FriendList;
    
    //button of open DelegateList
    public GameObject m_btnAddFriend;
    
    //button of open ApplyList
    public GameObject m_btnFriendApply;
    
    public GameObject m_btnRobLog;
    
    //btnPaiJu
    public GameObject m_btnCollect;

    public GameObject m_btnClose;


    public delegateClose m_delegateClose;//关闭UI+清理内存
    public delegateAddFriend m_delegateAddFriend;//添加好友
    public delegateFriendApply m_delegateFriendApply;//好友申请
    public delegateRobLog m_delegateRobLog;//抢夺日志
    public delegateCollect m_delegateCollect;//伙伴派驻
    public delegateGetFriendInfo m_delegateGetFriendInfo;//获取好友信息
    public delegateRobAll m_delegateRobAll;//一键抢夺
    public delegateGetFriendDetailInfo m_delegateGetFriendDetailInfo;//获取好友详细信息


    
    
    //data
    private uint m_Speed; //收集速度
    private uint m_Collect;//已收集的
    private uint m_CollectPart; // the part of a unit collected, in 1/3600
    private uint m_cdTime; // 倒计时时间

    //伙伴说话
    public UILabel m_talkTxt;
    public UITexture m_HeroIcon;
    public TweenScale m_ShowTalk;
    /// <summary>
    /// The full countdown length, kept from SetData and used as the denominator of the progress
    /// bar.
    /// </summary>
    private uint m_totalCD;

    /// <summary>
    /// Uses the same hours:minutes:seconds layout as UIFriendItem, with days dropped, wrapped in
    /// NGUI colour tags. A zero time becomes green text from the "KELINGQU" UI string and shows
    /// m_GetLizi. Any other time is red and hides it, so every call also switches that object.
    /// </summary>
    private string ConvertToTimeFormat(uint seconds)
    {
        string timeText = ((seconds / 60 - seconds / 60 / 60 / 24 * 24 * 60) / 60).ToString("00") + ":" + (seconds / 60 % 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        if (timeText == "00:00:00")
        {
            timeText = "[00ff00]" + LogicHelper.GetUIStringById("KELINGQU") + "[-]";
            m_GetLizi.SetActive(true);
        }
        else
        {
            timeText = "[ff0000]" + timeText + "[-]";
            m_GetLizi.SetActive(false);
        }
        return timeText;
    }
    /// <summary>
    /// Needs a child named "cue" under the request button.
    /// </summary>
    public void ShowNewRequestIcon(bool bSet)
    {
        m_btnFriendApply.transform.Find("cue").gameObject.SetActive(bSet);
    }

    /*
    * Called when the UI is created for setting the data
     * @param PanelData(minedata)
    * 
    */
    public void SetData(PanelData data)
    {
        this.m_HeadIcon.spriteName = "icon_" + data.m_HeadIcon.ToString();
        this.m_RoleColor.spriteName = "uibox_quality0" + data.m_RoleColor.ToString();
        this.m_RoleName.text = data.m_RoleName;
        this.m_RoleLvl.text = data.m_RoleLvl.ToString();

        // The bar shows the share of the countdown already gone. For example, a total of 3600 with
        // 900 left gives 0.75. When none of it has gone yet, the share is 0 and the bar is hidden.
        if ((float)(data.m_TotalCDTime - data.m_CountDownTime) / data.m_TotalCDTime != 0)
        {
            NGUITools.SetActive(m_CollectProgress.gameObject, true);
            m_CollectProgress.gameObject.GetComponent<UISlider>().value = (float)(data.m_TotalCDTime - data.m_CountDownTime) / data.m_TotalCDTime;
        }
        else
        {
            NGUITools.SetActive(m_CollectProgress.gameObject, false);
        }
        this.m_CountDownTime.text = ConvertToTimeFormat(data.m_CountDownTime);
        m_cdTime = data.m_CountDownTime;
        m_totalCD = data.m_TotalCDTime;
        this.m_CurrCollect.text = HarvestMoneyFormat(data.m_CurrCollect);
        this.m_Speed = data.m_CollectSpeed;
        this.m_Collect = data.m_CurrCollect;
        if (data.m_FriendList != null)
        {
            // The friend count is shown against a fixed 30, so 12 friends give "12/30" after the
            // UI string. With no list, the label keeps its old text.
            this.m_FriendNum.text = LogicHelper.GetUIStringById("DANGQIANHAOYOU") + data.m_FriendList.Count + "/30";
        }
        // The check stops repeated SetData or buffer calls from starting a second timer that would
        // count down twice a second. The method name string must match StartCountDownTime.
        if (!this.IsInvoking("StartCountDownTime"))
            this.InvokeRepeating("StartCountDownTime", 0.0f, 1.0f);
    }

    public void UpdateMyselfBuffer(FriendBuffData data)
    {
        this.m_RoleLvl.text = data.m_level.ToString();
        // A harvest time past the end time counts as no time left, not a wrapped uint.
        uint cd = data.m_endTime > data.m_harvestTime ? data.m_endTime - data.m_harvestTime : 0;
        // Uses m_totalCD from the last SetData, so SetData must have run for the bar to be right.
        if ((float)(m_totalCD - cd) / m_totalCD != 0)
        {
            NGUITools.SetActive(m_CollectProgress.gameObject, true);
            m_CollectProgress.gameObject.GetComponent<UISlider>().value = (float)(m_totalCD - cd) / m_totalCD;
        }
        else
        {
            NGUITools.SetActive(m_CollectProgress.gameObject, false);
        }
        this.m_CountDownTime.text = ConvertToTimeFormat(cd);
        m_cdTime = cd;
        this.m_CurrCollect.text = HarvestMoneyFormat(data.m_harvestMoney);
        this.m_Speed = data.m_harvestspeed;
        this.m_Collect = data.m_harvestMoney;

        // Restarts the timer if StartCountDownTime has cancelled it.
        if (!this.IsInvoking("StartCountDownTime"))
            this.InvokeRepeating("StartCountDownTime", 0.0f, 1.0f);
    }
    
    /// <summary>
    /// Appends a per-hour suffix, so 120 gives "120/小时".
    /// </summary>
    public string HarvestSpeedFormat(uint speed)
    {
        return speed + "/小时";
    }

    public string HarvestMoneyFormat(uint money)
    {
        return money.ToString();
    }

    /// <summary>
    /// bMyself picks the player's own display. Otherwise the data goes to
    /// UIFriendsContainer.UpdateFriendData.
    /// </summary>
    public void UpdatePlayerData(FriendBuffData data, bool bMyself = false)
    {
        if (bMyself)
        {
            UpdateMyselfBuffer(data);
        }
        else
        {
            m_FriendList.UpdateFriendData(data);
        }
    }

    /// <summary>
    /// Called once a second by InvokeRepeating. The player's own countdown, the bar and the
    /// collected amount change only while m_cdTime is above zero.
    /// </summary>
    private void StartCountDownTime()
    {
        if (m_cdTime > 0)
        {
            --m_cdTime;
            m_CountDownTime.text = ConvertToTimeFormat(m_cdTime);
            if ((float)(m_totalCD - m_cdTime) / m_totalCD != 0)
            {
                NGUITools.SetActive(m_CollectProgress.gameObject, true);
                m_CollectProgress.gameObject.GetComponent<UISlider>().value = (float)(m_totalCD - m_cdTime) / m_totalCD;
            }
            else
            {
                NGUITools.SetActive(m_CollectProgress.gameObject, false);
            }
            // The speed is per hour: each second adds m_Speed/3600, and the part below one unit
            // is kept for the next tick, so 5400 adds 1 and 2 in turn.
            m_CollectPart += m_Speed;
            m_Collect += m_CollectPart / 3600;
            m_CollectPart %= 3600;
            m_CurrCollect.text = HarvestMoneyFormat(m_Collect);
        }
        // UpdateFriendsCountDown runs first on every tick, so friends keep counting down after the
        // player's own countdown ends. The timer stops only when it returns true and the player's
        // own countdown is zero.
        if (m_FriendList.UpdateFriendsCountDown() && m_cdTime == 0)
        {
            this.CancelInvoke("StartCountDownTime");
        }
    }
    /// <summary>
    /// Adds a UIEventListener to any button that lacks one before setting its click handler.
    /// UIEventListener.Get does the same for the rob-all button.
    /// </summary>
    void Awake()
    {
        if (m_btnAddFriend.GetComponent<UIEventListener>() == null)
        {
            m_btnAddFriend.AddComponent<UIEventListener>();
        }
        m_btnAddFriend.GetComponent<UIEventListener>().onClick = OnAddFriend;

        if (m_btnFriendApply.GetComponent<UIEventListener>() == null)
        {
            m_btnFriendApply.AddComponent<UIEventListener>();
        }
        m_btnFriendApply.GetComponent<UIEventListener>().onClick = OnFriendApply;

        if (m_btnRobLog.GetComponent<UIEventListener>() == null)
        {
            m_btnRobLog.AddComponent<UIEventListener>();
        }
        m_btnRobLog.GetComponent<UIEventListener>().onClick = OnRobLog;

        if (m_btnCollect.GetComponent<UIEventListener>() == null)
        {
            m_btnCollect.AddComponent<UIEventListener>();
        }
        m_btnCollect.GetComponent<UIEventListener>().onClick = OnCollect;

        if (m_btnClose.GetComponent<UIEventListener>() == null)
        {
            m_btnClose.AddComponent<UIEventListener>();
        }
        m_btnClose.GetComponent<UIEventListener>().onClick = OnClose;
        UIEventListener.Get(m_btnRobAll).onClick = OnRobAll;
    }
    /// <summary>
    /// Each handler below calls one delegate, which must be assigned before its button is clicked.
    /// </summary>
    void OnClose(GameObject obj)
    {
        this.m_delegateClose();
    }

    void OnCollect(GameObject obj)
    {
        this.m_delegateCollect();
    }
    void OnAddFriend(GameObject obj)
    {
        this.m_delegateAddFriend();
    }

    void OnFriendApply(GameObject obj)
    {
        this.m_delegateFriendApply();
    }


    void OnRobLog(GameObject obj)
    {
        this.m_delegateRobLog();
    }

    private void OnRobAll(GameObject obj)
    {
        this.m_delegateRobAll();
    }

    /// <summary>
    /// Maps 0 to 3 to the four friend states and any other value to CanRob, the same as
    /// UIFriendItem.TranslateStatus.
    /// </summary>
    private UIFriendItem.EState Translate(uint i)
    {
        switch (i)
        {
            case 0:
                return UIFriendItem.EState.CanRob;
            case 1:
                return UIFriendItem.EState.CanNotRob;
            case 2:
                return UIFriendItem.EState.CanPraise;
            case 3:
                return UIFriendItem.EState.Robed;
            default:
                return UIFriendItem.EState.CanRob;
        }
    }
    //Called when the UI is created
    void Start()
    {

    }
}
