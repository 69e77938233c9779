/*
 * Renders one mission row from a CElementStruct. SetUIData writes the target, requirement and
 * progress labels, hides every reward slot, fills one slot per reward by its item type and flag,
 * and then shows the button that matches the mission state. The state also decides the click
 * wiring: a claimable row answers clicks on the whole row with Receive, while a go-to row answers
 * only on its goto button with Goto. Both handlers read the data kept by the last SetUIData call
 * and pass the mission's guid to the delegates the owner assigned, so SetUIData must run before
 * any click.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MissionItem : MonoBehaviour
{
    /// <summary>
    /// Values start at 1, so a default EState of 0 matches no case in SetUIData and leaves the
    /// buttons as the previous call set them.
    /// </summary>
    public enum EState
    {
        EGoto = 1,	//前往
        EReceive = 2,	//领取
        EReceived = 3,	//领取完毕
        ENotShow = 4,
    }

    /// <summary>
    /// One reward entry; m_itemtype picks the branch in SetUIData, and m_flag and m_itemquality are
    /// only read for item type 2.
    /// </summary>
    public class CMissRewardStruct
    {
        public uint m_itemtype;			//道具类型
        public uint m_itemid;
        public uint m_itemnum;		 //道具数量
        public uint m_itemquality;  //道具品质
        public string m_icon;
        public UIBagItem.EItemFalgType m_flag;//道具旗帜类型

        /// <summary>
        /// The flag defaults to Normal, so callers that pass no flag get the plain item icon with
        /// its corner flag hidden.
        /// </summary>
        public CMissRewardStruct(uint _itemtype, uint _itemid, uint _itemnum, uint _itemquality, string _icon, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
        {
            m_itemtype = _itemtype;
            m_itemid = _itemid;
            m_itemnum = _itemnum;
            m_itemquality = _itemquality;
            m_icon = _icon;
            m_flag = _flag;
        }
    }

    /// <summary>
    /// Display data for one row; m_guid is the id that Goto and Receive pass on after casting to
    /// uint, so a guid of -1 arrives as 4294967295.
    /// </summary>
    public class CElementStruct
    {
        public string m_mission = string.Empty;  //目标
        public string m_demand = string.Empty;	 //要求 
        public string m_schedule = string.Empty;	 //进度
        public EState m_state;					 //状态
        public int m_guid;                       // 唯一Guid 

        /// <summary>
        /// Kept by reference, not copied, so SetUIData reads whatever the caller's list holds at
        /// that moment; null is allowed and shows no rewards.
        /// </summary>
        public List<CMissRewardStruct> m_RewardList;

        public uint m_iconid;

        public CElementStruct(int gid, string _mission, string _demand, string _schedule, EState _state, List<CMissRewardStruct> _RewardList, uint _iconid)
        {
            m_mission = _mission;
            m_demand = _demand;
            m_schedule = _schedule;
            m_guid = gid;
            m_state = _state;
            m_RewardList = _RewardList;
            m_iconid = _iconid;
        }
    }

    //////////////////////////////////////
    // 成员变量
    public UILabel text_mission;		//目标
    public UILabel text_demand;		//要求
    public UILabel text_schedule;		//进度

    //奖励物品
    public List<UILabel> m_rewardname = new List<UILabel>(3);
    /// <summary>
    /// Slots are matched by index with the reward list: reward i uses element i of each list, so
    /// the reward list must be no longer than these lists or indexing throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public List<UISprite> m_itemIcon = new List<UISprite>(3);
    public List<UISprite> m_goldIcon = new List<UISprite>(3);
    //奖励物品品质和个数
    public List<GameObject> m_itemquality = new List<GameObject>(3);
    /// <summary>
    /// This second slot set serves only item rewards (type 2), while the lists above serve
    /// currencies, experience and the other types.
    /// </summary>
    public List<UISprite> m_itemicon = new List<UISprite>(3);
    public List<UISprite> m_itemflag = new List<UISprite>(3);
    public List<UILabel> m_itemnum = new List<UILabel>(3);

    public UILabel text_goto;
    public UISprite btn_goto;		//前往
    public UISprite btn_receive;	//领取
    public UISprite btn_received;	//领取完毕

    private CElementStruct m_data;       // 数据
    // 事件委托
    public delegateGoto m_delegateGoto;
    public delegateReceive m_delegateReceive;
    public delegateReceiveDlg m_delegateReceiveDlg;
    /// <summary>
    /// Returns the multiplier for experience rewards; it is invoked without a null check whenever a
    /// type 6 reward is shown.
    /// </summary>
    public delegateRole m_delegateRole;
    public delegate void delegateGoto(UInt32 id);
    public delegate void delegateReceive(UInt32 id);
    public delegate void delegateReceiveDlg(CElementStruct _data);
    public delegate int delegateRole();
    public void SetUIData(CElementStruct data)
    {
        text_mission.text = data.m_mission;
        text_demand.text = data.m_demand;
        text_schedule.text = data.m_schedule;

        // Reset pass so a reused row drops rewards from its previous data; the count comes from
        // m_rewardname but the loop also indexes m_itemIcon and m_goldIcon, so those lists need at
        // least as many entries.
        for (int i = 0; i < m_rewardname.Count; i++)
        {
            NGUITools.SetActive(m_itemIcon[i].gameObject, false);
            NGUITools.SetActive(m_goldIcon[i].gameObject, false);
        }

        // Second reset pass over the item-slot set, hiding each quality frame and blanking its
        // count so an empty slot shows no stale number.
        for (int i = 0; i < m_itemnum.Count; i++)
        {
            NGUITools.SetActive(m_itemquality[i].gameObject, false);
            m_itemnum[i].text = string.Empty;
        }

        // With a null reward list every slot stays hidden from the reset passes.
        if (data.m_RewardList != null)
        {
            for (int i = 0; i < data.m_RewardList.Count; i++)
            {
                // Type codes without a case fall to default and leave their slot hidden.
                switch (data.m_RewardList[i].m_itemtype)
                {
                    case 1://金币
                        // Currency-style types share one pattern: set the sprite on m_goldIcon,
                        // write the count as x plus the number, e.g. 250 gives "x250", then show
                        // m_goldIcon and hide m_itemIcon.
                        m_goldIcon[i].spriteName = "ui_golds";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    case 2://道具
                        // A flag outside the three cases sets nothing, so the item slot stays
                        // hidden from the reset pass.
                        switch (data.m_RewardList[i].m_flag)
                        {
                            case UIBagItem.EItemFalgType.Normal:
                                m_itemicon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemicon[i].spriteName = data.m_RewardList[i].m_icon;
                                m_itemnum[i].text = "x" + data.m_RewardList[i].m_itemnum;
                                m_itemquality[i].gameObject.SetActive(true);
                                // Quality is appended to a fixed prefix, so quality 3 gives the
                                // sprite name uibox_itemquality03.
                                m_itemquality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_itemflag[i].gameObject.SetActive(false);
                                break;
                            case UIBagItem.EItemFalgType.Stone:
                                m_itemicon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                                // Stone rewards take their icon from the monster atlas with an
                                // icon_ prefix, e.g. m_icon 105 gives icon_105, and show the
                                // piece3 flag over it.
                                m_itemicon[i].spriteName = "icon_" + data.m_RewardList[i].m_icon;
                                m_itemnum[i].text = "x" + data.m_RewardList[i].m_itemnum;
                                m_itemquality[i].gameObject.SetActive(true);
                                m_itemquality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_itemflag[i].gameObject.SetActive(true);
                                m_itemflag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemflag[i].spriteName = "piece3";
                                break;
                            // Fragment uses the same item atlas and icon name as Normal and
                            // differs only by showing the piece flag.
                            case UIBagItem.EItemFalgType.Fragment:
                                m_itemicon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemicon[i].spriteName = data.m_RewardList[i].m_icon;
                                m_itemnum[i].text = "x" + data.m_RewardList[i].m_itemnum;
                                m_itemquality[i].gameObject.SetActive(true);
                                m_itemquality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_itemflag[i].gameObject.SetActive(true);
                                m_itemflag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemflag[i].spriteName = "piece";
                                break;
                        }
                        break;
                    case 3://点券
                        m_goldIcon[i].spriteName = "ui_button_leg";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    case 4://队员
                        // Team-member rewards show a localized text followed by the count, with
                        // both icons hidden.
                        m_rewardname[i].text = LogicHelper.GetUIStringById("PARTNER_NUMBER") + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        NGUITools.SetActive(m_goldIcon[i].gameObject, false);
                        break;
                    case 5://元宝
                        m_goldIcon[i].spriteName = "ui_gem";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    case 6://经验
                        m_itemIcon[i].spriteName = "exp";
                        // The shown amount is the role value times m_itemnum; int times uint is
                        // computed as long, so a role value of 20 and a count of 150 give "x3000"
                        // with no uint overflow.
                        m_rewardname[i].text = "x"+(m_delegateRole.Invoke() * data.m_RewardList[i].m_itemnum).ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, false);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, true);
                        break;
                    case 7://绑钻卡
                        // This case switches m_goldIcon to the item atlas before naming its
                        // sprite.
                        m_goldIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_goldIcon[i].spriteName = "9015";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    case 19://活跃点
                        m_goldIcon[i].spriteName = "activepoint";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    default:
                        break;
                }
            }
        }

        // The default branch changes nothing, so a row reused with an unlisted state keeps its
        // previous buttons and click wiring.
        switch (data.m_state)
        {
            case EState.EReceive:
                {
                    // Needs a UIEventListener on this object; clicking anywhere on the row claims
                    // the reward.
                    transform.GetComponent<UIEventListener>().onClick = Receive;
                    btn_receive.gameObject.SetActive(true);
                    btn_goto.gameObject.SetActive(false);
                    btn_received.gameObject.SetActive(false);
                }
                break;
            case EState.EGoto:
                {
                    // Clearing the row listener stops a row that was claimable in an earlier call
                    // from still claiming on click; only the goto button reacts now.
                    transform.GetComponent<UIEventListener>().onClick = null;
                    btn_goto.transform.GetComponent<UIEventListener>().onClick = Goto;
                    btn_goto.gameObject.SetActive(true);
                    btn_receive.gameObject.SetActive(false);
                    btn_received.gameObject.SetActive(false);
                    text_goto.text = LogicHelper.GetUIStringById("LIMIT_GOTO");
                }
                break;
            case EState.EReceived:
                {
                    btn_received.gameObject.SetActive(false);
                    btn_goto.gameObject.SetActive(false);
                    btn_receive.gameObject.SetActive(false);
                }
                break;
            case EState.ENotShow:
                {
                    // Dropping the receive delegate makes Receive return at once, so this row
                    // cannot be claimed even if its row listener is still set.
                    m_delegateReceive = null;
                    btn_received.gameObject.SetActive(false);
                    btn_goto.gameObject.SetActive(false);
                    btn_receive.gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }

        // Stored last; Goto and Receive read it, so a click before the first SetUIData would meet
        // a null m_data.
        m_data = data;
    }

    public CElementStruct GetData()
    {
        return m_data;
    }

    //跳转 
    void Goto(GameObject obj)
    {
        // m_delegateGoto must be assigned, or this throws NullReferenceException.
        m_delegateGoto((uint)m_data.m_guid);
    }

    //领取
    void Receive(GameObject obj)
    {
        if (m_delegateReceive == null)
        {
            return;
        }

        // The state is set before the delegates run, so m_delegateReceiveDlg already receives the
        // data marked EReceived.
        m_data.m_state = EState.EReceived;

        m_delegateReceive((uint)m_data.m_guid);
        if (m_delegateReceiveDlg != null)
        {
            m_delegateReceiveDlg(m_data);
        }

        // The row hides itself after a claim and shows again only if the owner reactivates or
        // rebuilds it.
        NGUITools.SetActive(this.gameObject, false);
    }
}
