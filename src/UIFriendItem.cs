/*
 * Drives one row of the friend list. It shows the friend's head, name, level, quality frame and
 * rob countdown, and which of the rob and praise buttons can be used. SetData fills the row from a
 * FriendData and keeps it. UpdateBuffer later refreshes level, countdown and state from a
 * FriendBuffData and writes them back into that same FriendData. Button clicks read the kept
 * FriendData and call delegates on the UIFriendsContainer two parents up, so each button must sit
 * directly under the row, and the row under a child of the container.
 */
using System;
using UnityEngine;
public class UIFriendItem : MonoBehaviour
{
    /// <summary>
    /// The numeric values match the status bytes that TranslateStatus maps.
    /// </summary>
    public enum EState
    {
        CanRob = 0,
        CanNotRob = 1,
        CanPraise = 2,
        Robed = 3
    }
    public class FriendData
    {
        public uint m_HeadIcon;
        public uint m_JobIcon;
        public string m_RoleName;
        public uint m_RoleLvl;
        public uint m_Color;
        public string m_CollectData;
        public uint m_CountDownTime;
        public EState m_State;
        public Guid m_Guid;
        public bool m_Online;
        public uint m_RobedCount;
        public uint m_MaxRobCount;
        public FriendData(uint _HeadIcon, uint _JobIcon, string _RoleName, uint _RoleLvl, uint _Color, string _CollectData, uint _CountDownTime, EState _State, Guid _Guid, bool _Online, uint _RobedCount, uint _MaxRobCount)
        {
            this.m_HeadIcon = _HeadIcon;
            this.m_JobIcon = _JobIcon;
            this.m_RoleName = _RoleName;
            this.m_RoleLvl = _RoleLvl;
            this.m_Color = _Color;
            this.m_CollectData = _CollectData;
            this.m_CountDownTime = _CountDownTime;
            this.m_State = _State;
            this.m_Guid = _Guid;
            this.m_Online = _Online;
            this.m_RobedCount = _RobedCount;
            this.m_MaxRobCount = _MaxRobCount;
        }

        /// <summary>
        /// Refreshes only the fields a buffer update changes. Icons, name, Guid, the online flag
        /// and the rob cap keep their values.
        /// </summary>
        public void UpdateBufferData(uint _RoleLvl, uint _Color, string _CollectData, uint _CountDownTime, UIFriendItem.EState _State, uint _RobedCount)
        {
            this.m_RoleLvl = _RoleLvl;
            this.m_Color = _Color;
            this.m_CollectData = _CollectData;
            this.m_CountDownTime = _CountDownTime;
            this.m_State = _State;
            this.m_RobedCount = _RobedCount;
        }
    }

    //Icon
    public UISprite m_HeadIcon;
    //Name
    public UILabel m_RoleName;
    //Lvl 
    public UILabel m_RoleLvl;
    //Color 
    public UISprite m_Color;
    // CD Time
    public UILabel m_CountDownTime;


    //pick button
    public GameObject m_btnRob;
    public GameObject m_btnPraiseX1;
    public GameObject m_btnPraiseX32;

    public GameObject m_bg;
    public UISprite m_HighLight;

    /// <summary>
    /// Set by SetData and null before that, so the click handlers and the write-back in
    /// UpdateBuffer need SetData to have run first.
    /// </summary>
    private FriendData m_FriendData;
    /// <summary>
    /// Mirrors the last state given by SetData or UpdateBuffer.
    /// </summary>
    public EState m_State;


    void Awake()
    {
        // UIEventListener.Get adds a listener when the button lacks one.
        UIEventListener.Get(m_btnRob).onClick = OnRob;
        UIEventListener.Get(m_btnPraiseX1).onClick = OnPraiseX1;
        UIEventListener.Get(m_btnPraiseX32).onClick = OnPraiseX32;
    }

    public void OnRob(GameObject obj)
    {
        Guid guid = obj.transform.parent.GetComponent<UIFriendItem>().GetFriendData().m_Guid;
        transform.parent.parent.GetComponent<UIFriendsContainer>().m_delegateRob(guid);
    }

    private void OnPraiseX1(GameObject obj)
    {
        FriendData data = obj.transform.parent.GetComponent<UIFriendItem>().GetFriendData();
        transform.parent.parent.GetComponent<UIFriendsContainer>().m_delegatePraiseX1(data.m_Guid,data.m_RoleName);
    }

    private void OnPraiseX32(GameObject obj)
    {
        FriendData data = obj.transform.parent.GetComponent<UIFriendItem>().GetFriendData();
        transform.parent.parent.GetComponent<UIFriendsContainer>().m_delegatePraiseX32(data.m_Guid,data.m_RoleName);
    }

    /// <summary>
    /// Shows hours, minutes and seconds, with whole days dropped from the hours. For example, 90061
    /// seconds is 1501 minutes; taking away 1440 for one day leaves 61 minutes, so the result is
    /// "01:01:01".
    /// </summary>
    private string ConvertToTimeFormat(uint seconds)
    {
        return ((seconds / 60 - seconds / 60 / 60 / 24 * 24 * 60) / 60).ToString("00") + ":" + (seconds / 60 % 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }
    public void SetData(FriendData data)
    {
        m_HeadIcon.spriteName = "icon_" + data.m_HeadIcon.ToString();
        m_RoleName.text = data.m_RoleName;
        m_RoleLvl.text = data.m_RoleLvl.ToString();
        // Appends the colour after a fixed 0, so 3 gives "uibox_quality03".
        m_Color.spriteName = "uibox_quality0" + data.m_Color;
        // A non-zero countdown gets the "HOUKEQIANGDUO" UI string after the time and is shown.
        // Zero hides the label.
        if (data.m_CountDownTime != 0)
        {
            this.m_CountDownTime.text = ConvertToTimeFormat(data.m_CountDownTime) + LogicHelper.GetUIStringById("HOUKEQIANGDUO");
            NGUITools.SetActive(m_CountDownTime.gameObject, true);
        }
        else
        {
            this.m_CountDownTime.text = ConvertToTimeFormat(data.m_CountDownTime);
            NGUITools.SetActive(m_CountDownTime.gameObject, false);
        }

        if (!data.m_Online)
        {
            m_HeadIcon.color = Color.gray;
        }
        SetState(data.m_State);
        m_State = data.m_State;
        m_FriendData = data;
    }
    public string HarvestSpeedFormat(uint speed)
    {
        return speed + "/小时";
    }
    public string HarvestMoneyFormat(uint money)
    {
        return money.ToString();
    }

    /// <summary>
    /// Maps status bytes 0 to 3 to the matching state. Any other byte falls back to CanRob.
    /// </summary>
    private EState TranslateStatus(byte status)
    {
        switch (status)
        {
            case 0:
                return EState.CanRob;
            case 1:
                return EState.CanNotRob;
            case 2:
                return EState.CanPraise;
            case 3:
                return EState.Robed;
            default:
                return EState.CanRob;
        }
    }

    /// <summary>
    /// Level, countdown and state come from the buffer. The kept FriendData, if there is one, takes
    /// the new values with an empty collect string, so later clicks see them.
    /// </summary>
    public void UpdateBuffer(UIFriendPanelComponent.FriendBuffData data)
    {
        m_RoleLvl.text = data.m_level.ToString();

        // Both values are uint, so a harvest time past the end time counts as no time left.
        uint cd = data.m_endTime > data.m_harvestTime ? data.m_endTime - data.m_harvestTime : 0;
        if (cd > 0)
        {
            m_CountDownTime.gameObject.SetActive(true);
            m_CountDownTime.text = ConvertToTimeFormat(cd);
        }
        else
        {
            m_CountDownTime.gameObject.SetActive(false);
        }
        m_State = TranslateStatus(data.m_status);
        SetState(m_State);
        if (m_FriendData != null)
        {
            m_FriendData.UpdateBufferData(data.m_level, data.m_Color, string.Empty, cd, m_State, data.m_RobedCount);
        }
    }

    public FriendData GetFriendData()
    {
        return m_FriendData;
    }

    /// <summary>
    /// seconds is unsigned, so only zero takes the first branch, which also clears the text.
    /// </summary>
    public void SetCountDownTime(uint seconds)
    {
        if (seconds <= 0)
        {
            m_CountDownTime.text = string.Empty;
            m_CountDownTime.gameObject.SetActive(false);
        }
        else
        {
            m_CountDownTime.gameObject.SetActive(true);
            m_CountDownTime.text = ConvertToTimeFormat(seconds) + LogicHelper.GetUIStringById("HOUKEQIANGDUO");
        }
    }
    public void SetHighLight(bool _b)
    {
        NGUITools.SetActive(m_HighLight.gameObject, _b);
    }

    /// <summary>
    /// Rob shows as enabled for CanRob and disabled for CanNotRob. CanPraise swaps the rob button
    /// for both praise buttons. Robed disables the rob button and then hides it, so no button is
    /// left showing.
    /// </summary>
    public void SetState(EState state)
    {
        switch (state)
        {
            case EState.CanRob:
                //Set Rob
                m_btnRob.GetComponent<UIButton>().isEnabled = true;
                m_btnRob.SetActive(true);
                //Set Praise
                m_btnPraiseX1.SetActive(false);
                m_btnPraiseX32.SetActive(false);
                break;
            case EState.CanNotRob:
                //Setbutton rob
                m_btnRob.GetComponent<UIButton>().isEnabled = false;
                m_btnRob.SetActive(true);
                //Set Praise
                m_btnPraiseX1.SetActive(false);
                m_btnPraiseX32.SetActive(false);
                break;
            case EState.CanPraise:
                m_btnRob.SetActive(false);
                m_btnPraiseX1.SetActive(true);
                m_btnPraiseX32.SetActive(true);
                break;
            case EState.Robed:
                m_btnRob.GetComponent<UIButton>().isEnabled = false;
                m_btnRob.SetActive(true);
                m_btnPraiseX1.SetActive(false);
                m_btnPraiseX32.SetActive(false);
                NGUITools.SetActive(m_btnRob.gameObject, false);
                break;
        }
    }
}
