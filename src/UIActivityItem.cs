/*
 * Fills one row of an activity list from supplied data, in one of three layouts. SetUIData draws a
 * normal activity row, SetUIData_Shared draws a share or recharge row, and SetUIDAta_MonthCared
 * draws a month-card row. The first two bind reward slots by item type and set the button's
 * sprite, collider and label from a state. SetUIData and SetUIData_Shared store the row data in
 * m_data, which Receive, Goto and GetData read later. Button clicks and slot presses go back out
 * through delegates the owner assigns, and each bound slot is renamed "<id>+<type>" so COnPress
 * can report that string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//活动良醉给页面的单个活动信息
public class UIActivityItem : MonoBehaviour
{
    //控件
    #region Common
    public UILabel text_title = null;
    public UILabel text_schedule = null;
    public UILabel text_nowprice = null;
    public UILabel btn_text = null;
    public GameObject m_button = null;
    public GameObject m_nowprice = null;
    public GameObject m_curprice = null;
    public UILabel cur_price = null;
    public UILabel now_price = null;
    public GameObject halfprice = null;
    public GameObject line = null;
    /// <summary>
    /// The slot lists and m_Star are parallel: reward index i addresses entry i of each. The
    /// constructor argument only reserves capacity, so the lists start empty and their entries must
    /// come from the serialized prefab or scene. A reward list longer than any of them throws on
    /// indexing.
    /// </summary>
    public List<GameObject> m_itemframe = new List<GameObject>(4);
    public List<UISprite> m_itemIcon = new List<UISprite>(4);
    public List<UILabel> m_itemNum = new List<UILabel>(4);
    public List<UISprite> m_bgs = new List<UISprite>(4);
    public List<UISprite> m_flags = new List<UISprite>(4);
    public List<UILabel> m_vipnum = new List<UILabel>(4);
    public UILabel item_name;
    public UILabel item_curprice;
    public UILabel item_halfprice;
    /// <summary>
    /// SetUIData calls SetStarLvVisible on entry i for each reward, so it needs at least as many
    /// entries as rewards. SetUIDAta_MonthCared only hides entry 0.
    /// </summary>
    public UIStarLv[] m_Star = new UIStarLv[4];
    #endregion
    #region MonthCard
    /// <summary>
    /// Only the month-card layout uses this label. It is cleared on every month-card call and
    /// filled only when the day count is zero.
    /// </summary>
    public UILabel m_YuekaDes = null;
    /// <summary>
    /// Holds the _type string from the last month-card call. MonthCardClick passes it to
    /// ClickMonthCard, so the receiver gets this string rather than an index.
    /// </summary>
    public string _name = string.Empty;
    #endregion
    /// <summary>
    /// One reward entry. m_quality is a string because it is appended directly to the
    /// "uibox_itemquality0" frame sprite name. For equipment in SetUIData it is also fed to
    /// uint.Parse, so there it must be numeric or a FormatException is thrown. m_viplv is appended
    /// after "VIP" for VIP rewards.
    /// </summary>
    public class CRewardStruct
    {
        public uint m_itemtype;
        public uint m_itemnum;
        public uint m_itemid;
        public string m_itemicon;
        public string m_quality;
        public uint m_itemstar;
        public UIBagItem.EItemFalgType m_flag;
        public UIBagItem.EItemBgType m_bg;
        public string m_viplv;
        /// <summary>
        /// The parameter order differs from the field order: the count comes before the id, and the
        /// VIP level comes before the star level. Flag and background default to Normal, which
        /// selects the plain icon path and the plain background.
        /// </summary>
        public CRewardStruct(uint _itemtype,uint _itemnum,uint _itemid,string _itemicon,string _quality, string _viplv,uint _itemstar,
            UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal, UIBagItem.EItemBgType _bg = UIBagItem.EItemBgType.Normal)
        {
            m_itemtype = _itemtype;
            m_itemid = _itemid;
            m_itemnum = _itemnum;
            m_itemicon = _itemicon;
            m_quality = _quality;
            m_flag = _flag;
            m_bg = _bg;
            m_viplv = _viplv;
            m_itemstar = _itemstar;
        }
    }
    //数据
    public class CElementStruct
    {
        /// <summary>
        /// Cast to uint and passed to m_delegateReceive or m_delegateGoto when the row's button is
        /// clicked. The receiver identifies the row by this value alone.
        /// </summary>
        public int m_guid;
        public string m_title = string.Empty;
        public string m_schedule = string.Empty;
        /// <summary>
        /// Shown in text_nowprice, which is visible only when m_showschedule is true.
        /// </summary>
        public string m_nownum = string.Empty;
        public EState m_state;
        public List<CRewardStruct> m_RewardList;
        /// <summary>
        /// Controls both the m_nowprice and m_curprice objects together.
        /// </summary>
        public bool m_show;
        /// <summary>
        /// Controls both text_schedule and text_nowprice, so progress and the current count appear
        /// or hide as a pair.
        /// </summary>
        public bool m_showschedule;
        public string m_itemname;
        /// <summary>
        /// Formatted into item_curprice as format argument {0}. The format key comes from
        /// HALF_CURPRICE when m_showline is true, otherwise from ACTIVITY_PRICE.
        /// </summary>
        public uint m_itemcurprice;
        /// <summary>
        /// Always formatted into item_halfprice with the HALF_NOWPRICE string, even when that label
        /// is hidden.
        /// </summary>
        public uint m_itemhalfprice;
        /// <summary>
        /// Toggles only the halfprice object. It is independent of m_showline, which drives the
        /// line and the half-price label.
        /// </summary>
        public bool m_showhalfprice;
        /// <summary>
        /// When true, shows the line and item_halfprice and switches the current-price format key.
        /// For example, a current price of 100 and a half price of 50 give two labels, both
        /// formatted from those numbers.
        /// </summary>
        public bool m_showline;
        public CElementStruct(int gid, string _title, string _schedule, string _nownum, EState _state, List<CRewardStruct> _RewardList, bool _show, bool _showschedule,
                           string _itemname, uint _itemcurprice, uint _itemhalfprice, bool _showhalfprice, bool _showline)
        {
            m_guid = gid;
            m_title = _title;
            m_schedule = _schedule;
            m_state = _state;
            m_RewardList = _RewardList;
            m_show = _show;
            m_showschedule = _showschedule;
            m_nownum = _nownum;
            m_itemname = _itemname;
            m_itemcurprice = _itemcurprice;
            m_itemhalfprice = _itemhalfprice;
            m_showhalfprice = _showhalfprice;
            m_showline = _showline;
        }
    }
    //状态
    public enum EState
    {
        /// <summary>
        /// The values start at 1, and only SetUIData's final switch reads them. A value outside 1
        /// to 8 matches no case, so the button keeps whatever sprite, collider, handler and label
        /// it had before.
        /// </summary>
        ENotreceive = 1,//未完成
        ECanreceive = 2,//可领取
        EReceived = 3,//已完成
        EGotoRecharge = 4,//直接充值
        EBuy = 5,//购买
        EHadBuy = 6,//已购买
        EHalfBuy = 7,//半价购买
        EHalfNotBuy = 8,//不能半价购买
    }
    /// <summary>
    /// Written last by SetUIData, but first by SetUIData_Shared. SetUIDAta_MonthCared never writes
    /// it, so after only a month-card call it still holds the previous data, or null.
    /// </summary>
    private CElementStruct m_data;

    /// <summary>
    /// Receive and Goto call these two delegates with no null check. The owner must set them before
    /// any clickable state is shown.
    /// </summary>
    public delegateReceive m_delegateReceive = null;
    public delegateGoto m_delegateGoto = null;
    public delegateReceiveDlg m_delegateReceiveDlg = null;
    /// <summary>
    /// Receives the "&lt;id&gt;+&lt;type&gt;" name of a pressed reward frame. COnPress checks it
    /// for null, so leaving it unset only disables the report.
    /// </summary>
    public delegateClick m_delegateClick = null;
    /// <summary>
    /// Binds a normal activity row in three passes: labels and visibility flags, then each reward
    /// slot by item type, then the button by m_state. Each slot index i from the reward list is
    /// used straight into the slot lists. Slots with index at or beyond the reward count are not
    /// touched, so a reused row keeps the old content in those slots.
    /// </summary>
    public void SetUIData(CElementStruct data)
    {

        text_title.text = data.m_title;
        text_schedule.text = data.m_schedule;
        text_nowprice.text = data.m_nownum;
        // Reward ids in this inclusive range take the first HunHuan branch, which shows no
        // fragment marker. Ids outside it take the second branch, which shows the "piece" marker.
        // For example, 105500 is inside the range and 106000 is outside.
        int Retain_Start = 105001;//保留id开始
        int Retain_End = 105999;//保留id结束
        // NGUITools.SetActive is used here and on the other labels. NGUI's helper also activates
        // or deactivates the children along with the object.
        NGUITools.SetActive(m_nowprice.gameObject, data.m_show);
        NGUITools.SetActive(m_curprice.gameObject, data.m_show);

        NGUITools.SetActive(text_schedule.gameObject, data.m_showschedule);
        NGUITools.SetActive(text_nowprice.gameObject, data.m_showschedule);

        NGUITools.SetActive(halfprice.gameObject, data.m_showhalfprice);
        NGUITools.SetActive(line.gameObject, data.m_showline);
        NGUITools.SetActive(item_halfprice.gameObject, data.m_showline);

        // The strike line and the format key switch together, so the current price is worded
        // differently when a half price is shown beside it.
        if (data.m_showline)
        {
            item_curprice.text = string.Format(LogicHelper.GetUIStringById("HALF_CURPRICE"), data.m_itemcurprice);
        }
        else
        {
            item_curprice.text = string.Format(LogicHelper.GetUIStringById("ACTIVITY_PRICE"), data.m_itemcurprice);
        }
        item_halfprice.text = string.Format(LogicHelper.GetUIStringById("HALF_NOWPRICE"), data.m_itemhalfprice);

        // These two labels get fixed UI strings, not values from the data.
        cur_price.text = LogicHelper.GetUIStringById("ACTIVITY_CURPRICE");
        now_price.text = LogicHelper.GetUIStringById("ACTIVITY_NOWPRICE");

        // Puts the button back at its default spot on every call, because the EBuy state moves it
        // to y = -50. Without this reset, a reused row would keep the lowered button after leaving
        // EBuy.
        m_button.transform.localPosition = new Vector3(-70f, -25f, 0f);
        //获取奖励列表
        if (data.m_RewardList != null)
        {
            // Each pass first resets the slot to a default: no corner marker, no VIP label, count
            // visible. The item-type cases turn on only what they need, so this reset must stay
            // ahead of the switch.
            for (int i = 0; i < data.m_RewardList.Count; i++)
            {
                m_flags[i].gameObject.SetActive(false);
                NGUITools.SetActive(m_vipnum[i].gameObject, false);
                NGUITools.SetActive(m_itemNum[i].gameObject, true);
                m_Star[i].SetStarLvVisible(data.m_RewardList[i].m_itemstar);
                // Reward types not listed here match no case, so the slot's icon, count and frame
                // keep the state the reset and any earlier binding left them in.
                switch (data.m_RewardList[i].m_itemtype)
                {
                    // item_name is a single label for the whole row, set only by the money,
                    // equipment and JingHuaShi cases. When several of these rewards appear, the
                    // last one in list order decides the name and color.
                    case (uint)CSCommon.ItemType.ItemType_Money:
                        item_name.text = LogicHelper.GetUIStringById("JINBINAME");
                        item_name.color = UILogicHelper.GetQualityColor((uint)CSCommon.ItemQuality.ItemQuality_Purple);
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        uint JinBiCount = data.m_RewardList[i].m_itemnum;
                        string JinBiCount_Str = JinBiCount.ToString();
                        // Counts above 10000 are divided by 10000 and followed by the TRIAL_HUOBI
                        // string. For example, 30000 divides exactly and shows "3" plus the
                        // suffix, and 25000 takes the float path and shows "2.5" plus the suffix.
                        // Exactly 10000 fails the strict comparison and shows "10000". The other
                        // item types below repeat this same shortening.
                        if (JinBiCount > 10000)
                        {
                            if (JinBiCount % 10000 == 0)
                            {
                                JinBiCount = JinBiCount / 10000;
                                JinBiCount_Str = JinBiCount.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                            else
                            {
                                // The float path formats with float.ToString, so the decimal
                                // separator follows the current culture. Very large counts also
                                // lose digits once they pass float precision.
                                float temJinBiCount = JinBiCount / (float)10000;
                                JinBiCount_Str = temJinBiCount.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                        }
                        m_itemNum[i].text = JinBiCount_Str;
                        m_itemframe[i].gameObject.SetActive(true);
                        // Money always uses the purple frame whatever m_quality holds. The frame
                        // sprite name is the prefix with the quality's integer value appended.
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Purple;
                        // Uses plain assignment, not +=, so rebinding a reused row replaces the
                        // handler instead of stacking a second call.
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        // Money reports a fixed enum id instead of the reward's m_itemid. The part
                        // after "+" is the numeric item type.
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.EJinBiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // Regular and god equipment share this path. The row-level m_itemname is used
                    // as item_name, so it does not depend on which reward in the list is
                    // equipment.
                    case (uint)CSCommon.ItemType.ItemType_Equip:
                    case (uint)CSCommon.ItemType.ItemType_Equip_God:
                        item_name.text = data.m_itemname;
                        item_name.color = UILogicHelper.GetQualityColor(uint.Parse(data.m_RewardList[i].m_quality));
                        // The flag chooses the icon atlas and corner marker. Flag values without a
                        // case leave the icon, count and frame unchanged, but the background
                        // switch below still runs.
                        switch (data.m_RewardList[i].m_flag)
                        {
                            case UIBagItem.EItemFalgType.Normal:
                                m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                uint Equip_Count = data.m_RewardList[i].m_itemnum;
                                string Equip_Count_Str = Equip_Count.ToString();
                                if (Equip_Count > 10000)
                                {
                                    if (Equip_Count % 10000 == 0)
                                    {
                                        Equip_Count = Equip_Count / 10000;
                                        Equip_Count_Str = Equip_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                    }
                                    else
                                    {
                                        float temEquip_Count = Equip_Count / (float)10000;
                                        Equip_Count_Str = temEquip_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                    }
                                }
                                m_itemNum[i].text = Equip_Count_Str;
                                m_itemframe[i].gameObject.SetActive(true);
                                m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                                m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                            // Stone icons come from the monster atlas with an "icon_" prefix. The
                            // marker's atlas is not set here, so "piece3" is looked up in whatever
                            // atlas m_flags[i] already uses. The shared layout sets UIButton
                            // instead.
                            case UIBagItem.EItemFalgType.Stone:
                                m_itemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
                                m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                                uint SuiPian_Count = data.m_RewardList[i].m_itemnum;
                                string SuiPian_Count_Str = SuiPian_Count.ToString();
                                if (SuiPian_Count > 10000)
                                {
                                    if (SuiPian_Count % 10000 == 0)
                                    {
                                        SuiPian_Count = SuiPian_Count / 10000;
                                        SuiPian_Count_Str = SuiPian_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                    }
                                    else
                                    {
                                        float temSuiPian_Count = SuiPian_Count / (float)10000;
                                        SuiPian_Count_Str = temSuiPian_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                    }
                                }
                                m_itemNum[i].text = SuiPian_Count_Str;
                                m_itemframe[i].gameObject.SetActive(true);
                                m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                                m_flags[i].gameObject.SetActive(true);
                                m_flags[i].spriteName = "piece3";
                                m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                            // Fragments show the item icon plus the "piece" marker, again drawn
                            // from the marker's current atlas.
                            case UIBagItem.EItemFalgType.Fragment:
                                m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                uint EquipFrag_Count = data.m_RewardList[i].m_itemnum;
                                string EquipFrag_Count_Str = EquipFrag_Count.ToString();
                                if (EquipFrag_Count > 10000)
                                {
                                    if (EquipFrag_Count % 10000 == 0)
                                    {
                                        EquipFrag_Count = EquipFrag_Count / 10000;
                                        EquipFrag_Count_Str = EquipFrag_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                    }
                                    else
                                    {
                                        float temEquipFrag_Count = EquipFrag_Count / (float)10000;
                                        EquipFrag_Count_Str = temEquipFrag_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                    }
                                }
                                m_itemNum[i].text = EquipFrag_Count_Str;
                                m_itemframe[i].gameObject.SetActive(true);
                                m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                                m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                                m_flags[i].gameObject.SetActive(true);
                                m_flags[i].spriteName = "piece";
                                break;
                        }
                        // Only the equipment path sets a background. All three listed values
                        // currently produce the same atlas and sprite, and any other value leaves
                        // the background as it was.
                        switch (data.m_RewardList[i].m_bg)
                        {
                            case UIBagItem.EItemBgType.Normal:
                                m_bgs[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_bgs[i].spriteName = "uibox_bg2";
                                break;
                            case UIBagItem.EItemBgType.Crystal:
                                m_bgs[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_bgs[i].spriteName = "uibox_bg2";
                                break;
                            case UIBagItem.EItemBgType.GodUtensil:
                                m_bgs[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_bgs[i].spriteName = "uibox_bg2";
                                break;
                        }
                        break;
                    // Crystal rewards use a fixed orange frame and the fixed EJingShiID in the
                    // frame name. They leave item_name untouched.
                    case (uint)CSCommon.ItemType.ItemType_Crystal:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        uint JingShi_Count = data.m_RewardList[i].m_itemnum;
                        string JingShi_Count_Str = JingShi_Count.ToString();
                        if (JingShi_Count > 10000)
                        {
                            if (JingShi_Count % 10000 == 0)
                            {
                                JingShi_Count = JingShi_Count / 10000;
                                JingShi_Count_Str = JingShi_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                            else
                            {
                                float temJingShi_Count = JingShi_Count / (float)10000;
                                JingShi_Count_Str = temJingShi_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                        }
                        m_itemNum[i].text = JingShi_Count_Str;
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange; ;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.EJingShiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // Monster rewards use the monster atlas with an "icon_" prefix, and the frame
                    // quality comes from m_quality.
                    case (uint)CSCommon.ItemType.ItemType_Monster:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                        m_itemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
                        uint Monster_Count = data.m_RewardList[i].m_itemnum;
                        string Monster_Count_Str = Monster_Count.ToString();
                        if (Monster_Count > 10000)
                        {
                            if (Monster_Count % 10000 == 0)
                            {
                                Monster_Count = Monster_Count / 10000;
                                Monster_Count_Str = Monster_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                            else
                            {
                                float temMonster_Count = Monster_Count / (float)10000;
                                Monster_Count_Str = temMonster_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                        }
                        m_itemNum[i].text = Monster_Count_Str;
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // Besides binding the slot, this case renames the row's shared item_name label
                    // and colors it gold.
                    case (uint)CSCommon.ItemType.ItemType_JingHuaShi:
                        item_name.text = LogicHelper.GetUIStringById("ZUANSHINAME");
                        item_name.color = UILogicHelper.GetQualityColor((uint)CSCommon.ItemQuality.ItemQuality_Gold);
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        uint ZhuanShi_Count = data.m_RewardList[i].m_itemnum;
                        string ZhuanShi_Str = ZhuanShi_Count.ToString();
                        if (ZhuanShi_Count > 10000)
                        {
                            if (ZhuanShi_Count % 10000 == 0)
                            {
                                ZhuanShi_Count = ZhuanShi_Count / 10000;
                                ZhuanShi_Str = ZhuanShi_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                            else
                            {
                                float temZhuanShi_Count = ZhuanShi_Count / (float)10000;
                                ZhuanShi_Str = temZhuanShi_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                        }
                        m_itemNum[i].text = ZhuanShi_Str;
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Gold;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.EZiSeZhuanShiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // Both branches need an active object named "Atlas_Totem(Clone)" in the scene.
                    // Unity adds "(Clone)" to instantiated objects. If the object is missing,
                    // GameObject.Find returns null and the GetComponent call throws.
                    case (uint)CSCommon.ItemType.ItemType_HunHuan:
                        if (Retain_Start <= data.m_RewardList[i].m_itemid && data.m_RewardList[i].m_itemid <= Retain_End)
                        {

                            m_itemIcon[i].atlas = GameObject.Find("Atlas_Totem(Clone)").GetComponent<UIAtlas>();
                            m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                            uint TotemItem_Count = data.m_RewardList[i].m_itemnum;
                            string TotemItem_Count_Str = TotemItem_Count.ToString();
                            if (TotemItem_Count > 10000)
                            {
                                if (TotemItem_Count % 10000 == 0)
                                {
                                    TotemItem_Count = TotemItem_Count / 10000;
                                    TotemItem_Count_Str = TotemItem_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                }
                                else
                                {
                                    float temTotemItem_Count = TotemItem_Count / (float)10000;
                                    TotemItem_Count_Str = temTotemItem_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                }
                            }
                            m_itemNum[i].text = TotemItem_Count_Str;
                            m_itemframe[i].gameObject.SetActive(true);
                            m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                            m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                            m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                        }
                        else
                        {
                            // Out-of-range ids get the same binding as the branch above, plus the
                            // "piece" marker taken explicitly from Atlas_Items.
                            m_itemIcon[i].atlas = GameObject.Find("Atlas_Totem(Clone)").GetComponent<UIAtlas>();
                            m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                            uint TotemFrag_Count = data.m_RewardList[i].m_itemnum;
                            string TotemFrag_Count_Str = TotemFrag_Count.ToString();
                            if (TotemFrag_Count > 10000)
                            {
                                if (TotemFrag_Count % 10000 == 0)
                                {
                                    TotemFrag_Count = TotemFrag_Count / 10000;
                                    TotemFrag_Count_Str = TotemFrag_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                }
                                else
                                {
                                    float temTotemFrag_Count = TotemFrag_Count / (float)10000;
                                    TotemFrag_Count_Str = temTotemFrag_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                                }
                            }
                            m_itemNum[i].text = TotemFrag_Count_Str;
                            m_itemframe[i].gameObject.SetActive(true);
                            m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                            m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                            m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                            m_flags[i].gameObject.SetActive(true);
                            m_flags[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                            m_flags[i].spriteName = "piece";
                        }
                        break;
                    // GodBody reports the fixed GodutensillZhuangBeiID and always uses the orange
                    // frame.
                    case (uint)CSCommon.ItemType.ItemType_GodBody:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        uint GodutensillZhuangBei_Count = data.m_RewardList[i].m_itemnum;
                        string GodutensillZhuangBei_Count_Str = GodutensillZhuangBei_Count.ToString();
                        if (GodutensillZhuangBei_Count > 10000)
                        {
                            if (GodutensillZhuangBei_Count % 10000 == 0)
                            {
                                GodutensillZhuangBei_Count = GodutensillZhuangBei_Count / 10000;
                                GodutensillZhuangBei_Count_Str = GodutensillZhuangBei_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                            else
                            {
                                float temGodutensillZhuangBei_Count = GodutensillZhuangBei_Count / (float)10000;
                                GodutensillZhuangBei_Count_Str = temGodutensillZhuangBei_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                        }
                        m_itemNum[i].text = GodutensillZhuangBei_Count_Str;
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.GodutensillZhuangBeiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // GodPiece reports the fixed GodutensillSuiPianID. GodToolPiece below reports
                    // the same id, so only the type after "+" tells the two apart.
                    case (uint)CSCommon.ItemType.ItemType_GodPiece:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        uint GodutensillSuiPian_Count = data.m_RewardList[i].m_itemnum;
                        string GodutensillSuiPian_Count_Str = GodutensillSuiPian_Count.ToString();
                        if (GodutensillSuiPian_Count > 10000)
                        {
                            if (GodutensillSuiPian_Count % 10000 == 0)
                            {
                                GodutensillSuiPian_Count = GodutensillSuiPian_Count / 10000;
                                GodutensillSuiPian_Count_Str = GodutensillSuiPian_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                            else
                            {
                                float temGodutensillSuiPian_Count = GodutensillSuiPian_Count / (float)10000;
                                GodutensillSuiPian_Count_Str = temGodutensillSuiPian_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                        }
                        m_itemNum[i].text = GodutensillSuiPian_Count_Str;
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.GodutensillSuiPianID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // VIP rewards hide the count and show "VIP" plus m_viplv. No press handler or
                    // frame name is assigned here, so both stay as an earlier binding of this slot
                    // left them.
                    case (uint)CSCommon.ItemType.ItemType_VIP:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        NGUITools.SetActive(m_itemNum[i].gameObject, false);
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Gold;
                        NGUITools.SetActive(m_vipnum[i].gameObject, true);
                        m_vipnum[i].text = "VIP" + data.m_RewardList[i].m_viplv.ToString();
                        break;
                    // GodTool reports the fixed ShenQiGodutensillZhuangBeiID and always uses the
                    // orange frame.
                    case (uint)CSCommon.ItemType.ItemType_GodTool:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        uint ShenQiGodutensillZhuangBei_Count = data.m_RewardList[i].m_itemnum;
                        string ShenQiGodutensillZhuangBei_Count_Str = ShenQiGodutensillZhuangBei_Count.ToString();
                        if (ShenQiGodutensillZhuangBei_Count > 10000)
                        {
                            if (ShenQiGodutensillZhuangBei_Count % 10000 == 0)
                            {
                                ShenQiGodutensillZhuangBei_Count = ShenQiGodutensillZhuangBei_Count / 10000;
                                ShenQiGodutensillZhuangBei_Count_Str = ShenQiGodutensillZhuangBei_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                            else
                            {
                                float temShenQiGodutensillZhuangBei_Count = ShenQiGodutensillZhuangBei_Count / (float)10000;
                                ShenQiGodutensillZhuangBei_Count_Str = temShenQiGodutensillZhuangBei_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                        }
                        m_itemNum[i].text = ShenQiGodutensillZhuangBei_Count_Str;
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.ShenQiGodutensillZhuangBeiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // The frame name reuses GodutensillSuiPianID rather than an id of its own, so
                    // a press reports the same id as GodPiece but with this item type after the
                    // "+".
                    case (uint)CSCommon.ItemType.ItemType_GodToolPiece:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        uint ShenQiSuiPian_Count = data.m_RewardList[i].m_itemnum;
                        string ShenQiSuiPian_Count_Str = ShenQiSuiPian_Count.ToString();
                        if (ShenQiSuiPian_Count > 10000)
                        {
                            if (ShenQiSuiPian_Count % 10000 == 0)
                            {
                                ShenQiSuiPian_Count = ShenQiSuiPian_Count / 10000;
                                ShenQiSuiPian_Count_Str = ShenQiSuiPian_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                            else
                            {
                                float temShenQiSuiPian_Count = ShenQiSuiPian_Count / (float)10000;
                                ShenQiSuiPian_Count_Str = temShenQiSuiPian_Count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                            }
                        }
                        m_itemNum[i].text = ShenQiSuiPian_Count_Str;
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.GodutensillSuiPianID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                }

            }
        }


        // Runs after the reward slots, so the button reflects m_state whatever the rewards were.
        // Disabled states switch off the BoxCollider instead of clearing onClick, which blocks
        // clicks while an earlier handler may still be attached.
        switch (data.m_state)
        {
            // Not finished yet: the button shows the receive label but cannot be clicked.
            case EState.ENotreceive:
                m_button.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
                m_button.GetComponent<BoxCollider>().enabled = false;
                btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_RECEIVE");
                break;
            // Claimable: clicking calls Receive, which reports m_guid through m_delegateReceive.
            case EState.ECanreceive:
                m_button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                m_button.transform.GetComponent<UIEventListener>().onClick = Receive;
                m_button.GetComponent<BoxCollider>().enabled = true;
                btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_RECEIVE");
                break;
            case EState.EReceived:
                m_button.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
                m_button.GetComponent<BoxCollider>().enabled = false;
                btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_RECEIVED");
                break;
            // The only state wired to Goto, and so to m_delegateGoto instead of m_delegateReceive.
            case EState.EGotoRecharge:
                m_button.GetComponent<UISprite>().spriteName = "uibtn3_normal";
                m_button.transform.GetComponent<UIEventListener>().onClick = Goto;
                m_button.GetComponent<BoxCollider>().enabled = true;
                btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_GOTO");
                break;
            // A buy is reported through Receive just like a claim, so the receiver has to tell
            // buying from claiming by the guid. This state also moves the button down, which the
            // reset near the top of the method undoes on the next call.
            case EState.EBuy:
                m_button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                m_button.transform.GetComponent<UIEventListener>().onClick = Receive;
                m_button.GetComponent<BoxCollider>().enabled = true;
                btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_BUY");
                m_button.transform.localPosition = new Vector3(-70f, -50f, 0f);
                break;
            // Already bought: the button reuses the RECEIVED label and is disabled.
            case EState.EHadBuy:
                m_button.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
                m_button.GetComponent<BoxCollider>().enabled = false;
                btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_RECEIVED");
                break;
            // Half-price buying is also reported through Receive, but the button stays at its
            // default position, unlike EBuy.
            case EState.EHalfBuy:
                m_button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                m_button.GetComponent<BoxCollider>().enabled = true;
                m_button.transform.GetComponent<UIEventListener>().onClick = Receive;
                btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_BUY");
                break;
            // Shows the buy label with the collider off, so the button looks present but does
            // nothing.
            case EState.EHalfNotBuy:
                m_button.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
                m_button.GetComponent<BoxCollider>().enabled = false;
                btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_BUY");
                break;
        }
        // Stored only after every binding step. If anything above throws, m_data and therefore
        // Receive, Goto and GetData keep the previous row's data.
        m_data = data;
    }

    //分享
    #region Share
    public delegate void OnclickSharedIndex(int index, GameObject _cell);
    /// <summary>
    /// Passed out by EventClick. The row name is also derived from it.
    /// </summary>
    public int m_SharedId = 0;
    /// <summary>
    /// Keeps the _state value from the last SetUIData_Shared call.
    /// </summary>
    public int m_Sahredstate = 0;
    public OnclickSharedIndex clickshared = null;
    /// <summary>
    /// Binds a share or recharge row. Unlike SetUIData, it stores m_data first, shows raw reward
    /// counts without shortening, sets no stars and no price labels, and drives the button from the
    /// integer _state. The row is named from _SharedId with four digits, so 7 becomes "0007" and
    /// 123 becomes "0123". States 2, 4 and 5 then rename it to "0000".
    /// </summary>
    public void SetUIData_Shared(CElementStruct data, int _state, OnclickSharedIndex _click, int _SharedId = 0)
    {
        m_data = data;
        name = _SharedId.ToString("0000");
        m_Sahredstate = _state;
        m_SharedId = _SharedId;
        clickshared = _click;
        int Retain_Start = 105001;//保留id开始
        int Retain_End = 105999;//保留id结束
        text_title.text = data.m_title;
        // The schedule text is cleared, but its visibility is not changed here.
        text_schedule.text = string.Empty;

        //获取奖励列表
        if (data.m_RewardList != null)
        {
            // Same slot reset as SetUIData. The type coverage differs: Equip_God has no case here,
            // VIPCard replaces VIP, and the markers' atlas is set to UIButton explicitly.
            for (int i = 0; i < data.m_RewardList.Count; i++)
            {
                m_flags[i].gameObject.SetActive(false);
                NGUITools.SetActive(m_vipnum[i].gameObject, false);
                NGUITools.SetActive(m_itemNum[i].gameObject, true);
                switch (data.m_RewardList[i].m_itemtype)
                {
                    case (uint)CSCommon.ItemType.ItemType_Money:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        // The count is shown as-is, so 25000 appears as "25000" here, while
                        // SetUIData would show a shortened form.
                        m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.EJinBiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // Only the regular equipment type is matched, and item_name is not changed in
                    // this layout.
                    case (uint)CSCommon.ItemType.ItemType_Equip:
                        switch (data.m_RewardList[i].m_flag)
                        {
                            case UIBagItem.EItemFalgType.Normal:
                                m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_itemframe[i].gameObject.SetActive(true);
                                m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                                m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                            case UIBagItem.EItemFalgType.Stone:
                                m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                                m_itemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
                                m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_itemframe[i].gameObject.SetActive(true);
                                m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                                m_flags[i].gameObject.SetActive(true);
                                // Unlike SetUIData, the marker's atlas is set each time, so the
                                // "piece3" sprite always comes from UIButton.
                                m_flags[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                                m_flags[i].spriteName = "piece3";
                                m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                            case UIBagItem.EItemFalgType.Fragment:
                                m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_itemframe[i].gameObject.SetActive(true);
                                m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                                m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                                m_flags[i].gameObject.SetActive(true);
                                m_flags[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                                m_flags[i].spriteName = "piece";
                                break;
                        }
                        break;
                    case (uint)CSCommon.ItemType.ItemType_Crystal:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange; ;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.EJingShiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    case (uint)CSCommon.ItemType.ItemType_Monster:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                        m_itemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
                        m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    case (uint)CSCommon.ItemType.ItemType_JingHuaShi:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Gold;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.EZiSeZhuanShiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // The reserved-id split works as in SetUIData and needs the same
                    // "Atlas_Totem(Clone)" object. The only difference between branches is the
                    // "piece" marker.
                    case (uint)CSCommon.ItemType.ItemType_HunHuan:
                        if (Retain_Start <= data.m_RewardList[i].m_itemid && data.m_RewardList[i].m_itemid <= Retain_End)
                        {
                            m_itemIcon[i].atlas = GameObject.Find("Atlas_Totem(Clone)").GetComponent<UIAtlas>();
                            m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                            m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                            m_itemframe[i].gameObject.SetActive(true);
                            m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                            m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                            m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                        }
                        else
                        {
                            m_itemIcon[i].atlas = GameObject.Find("Atlas_Totem(Clone)").GetComponent<UIAtlas>();
                            m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                            m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                            m_itemframe[i].gameObject.SetActive(true);
                            m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_quality;
                            m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                            m_itemframe[i].name = data.m_RewardList[i].m_itemid + "+" + data.m_RewardList[i].m_itemtype;
                            m_flags[i].gameObject.SetActive(true);
                            m_flags[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                            m_flags[i].spriteName = "piece";
                        }
                        break;
                    case (uint)CSCommon.ItemType.ItemType_GodBody:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.GodutensillZhuangBeiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    case (uint)CSCommon.ItemType.ItemType_GodPiece:
                        // GodPiece icons come from the UIButton atlas here, while SetUIData uses
                        // Atlas_Items for the same type.
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.GodutensillSuiPianID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // Matches VIPCard, not VIP. It hides the count and shows "VIP" plus the level,
                    // and like SetUIData it assigns no press handler or frame name.
                    case (uint)CSCommon.ItemType.ItemType_VIPCard:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        NGUITools.SetActive(m_itemNum[i].gameObject, false);
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Gold;
                        NGUITools.SetActive(m_vipnum[i].gameObject, true);
                        m_vipnum[i].text = "VIP" + data.m_RewardList[i].m_viplv.ToString();
                        break;
                    case (uint)CSCommon.ItemType.ItemType_GodTool:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.ShenQiGodutensillZhuangBeiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    case (uint)CSCommon.ItemType.ItemType_GodToolPiece:
                        m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_itemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_itemframe[i].gameObject.SetActive(true);
                        m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.GodutensillSuiPianID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                }

            }
        }
        // Values 1 to 6 each get a branch, and any other value leaves the button unchanged. States
        // 1 and 3 attach EventClick but turn the collider off, so the share label shows on a
        // button that cannot be clicked.
        if (_state == 1)
        {
            m_button.GetComponent<UIEventListener>().onClick = EventClick;
            m_button.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
            m_button.GetComponent<BoxCollider>().enabled = false;
            btn_text.text = LogicHelper.GetUIStringById("UIGIFT_SHARED");
        }
        else if (_state == 2)
        {
            m_button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
            m_button.GetComponent<UIEventListener>().onClick = EventClick;
            m_button.GetComponent<BoxCollider>().enabled = true;
            btn_text.text = LogicHelper.GetUIStringById("UIGIFT_SHARED");
            name = "0000";
        }
        else if (_state == 3)
        {
            m_button.GetComponent<UIEventListener>().onClick = EventClick;
            m_button.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
            m_button.GetComponent<BoxCollider>().enabled = false;
            btn_text.text = LogicHelper.GetUIStringById("UIGIFT_SHARED");

        }
        else if (_state == 4)
        {
            name = "0000";
            m_button.GetComponent<UIEventListener>().onClick = EventClick;
            m_button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
            m_button.GetComponent<UIEventListener>().onClick = EventClick;
            m_button.GetComponent<BoxCollider>().enabled = true;
            btn_text.text = LogicHelper.GetUIStringById("RECHARGE_RECEIVE");
        }
        else if (_state == 5)
        {
            name = "0000";
            m_button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
            m_button.GetComponent<UIEventListener>().onClick = EventClick;
            m_button.GetComponent<BoxCollider>().enabled = true;
            btn_text.text = LogicHelper.GetUIStringById("RECHARGE_RECEIVE");
        }
        else if (_state == 6)
        {
            m_button.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
            m_button.GetComponent<BoxCollider>().enabled = false;
            btn_text.text = LogicHelper.GetUIStringById("RECHARGE_RECEIVE");
            gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Reports the share id, not the data guid, to the _click given to SetUIData_Shared.
    /// </summary>
    private void EventClick(GameObject _Go)
    {
        // clickshared is invoked without a null check, so the _click given to SetUIData_Shared
        // must not be null once a clickable state is shown.
        clickshared(m_SharedId, gameObject);
    }
    #endregion
    #region GongXianKa
    /// <summary>
    /// The string argument carries the month card's _type, not a numeric index.
    /// </summary>
    public delegate void OnclickMonthCarddIndex(string index, GameObject _cell);
    public OnclickMonthCarddIndex ClickMonthCard = null;
    /// <summary>
    /// Binds a month-card row with only slot 0. The loop runs over exactly 4 indices, so
    /// m_itemframe needs at least 4 entries even though slots 1 to 3 are only hidden. m_data is not
    /// written here. A positive _Day marks an active card, either claimable or already claimed. A
    /// zero _Day shows a go-to button and the description fetched by _type.
    /// </summary>
    public void SetUIDAta_MonthCared(string _Title, uint _Day, uint _Num, string _type, uint _state, string _SpriteName = "9007")
    {
        text_title.text = _Title;
        _name = _type;
        m_YuekaDes.text = string.Empty;
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                m_itemframe[i].gameObject.SetActive(true);
                m_itemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                // The default sprite name is used as given unless the caller passes another.
                m_itemIcon[i].spriteName = _SpriteName;
                m_itemNum[i].text = _Num.ToString();
                m_itemframe[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Gold;
                m_itemframe[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                // The frame reports the fixed EZiSeZhuanShiID with the HuoBi item type, so a press
                // is reported the same way whichever card type this is.
                m_itemframe[i].name = (int)UIBagItem.EItemIDEnum.EZiSeZhuanShiID + "+" + (int)(UIBagItem.EItemTypeEnum.EItemType_HuoBi);
                m_Star[i].gameObject.SetActive(false);
                if (_Day > 0)
                {
                    m_button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                    // Only _state 1 makes the button claimable. Any other value shows the "dw_ylq"
                    // sprite with no label and the collider off.
                    if (_state == 1)
                    {
                        m_button.GetComponent<UIEventListener>().onClick = MonthCardClick;
                        m_button.GetComponent<BoxCollider>().enabled = true;
                        m_button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                        btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_RECEIVE");
                    }
                    else
                    {
                        m_button.GetComponent<BoxCollider>().enabled = false;
                        btn_text.text = string.Empty;
                        m_button.GetComponent<UISprite>().spriteName = "dw_ylq";
                    }
                    name = "0000";
                    text_schedule.gameObject.SetActive(true);
                    // Fills in the day count by replacing "%d" in the fetched string. For example,
                    // 12 days turns "%d" into "12". This is plain text replacement, not format
                    // placeholders.
                    text_schedule.text = UILogicHelper.m_delegateGetUIStringById("UIVIPCOUNT_MONTHCARD").Replace("%d", _Day.ToString());
                }
                else
                {
                    m_button.GetComponent<UISprite>().spriteName = "uibtn3_normal";
                    m_button.GetComponent<UIEventListener>().onClick = MonthCardClick;
                    m_button.GetComponent<BoxCollider>().enabled = true;
                    btn_text.text = LogicHelper.GetUIStringById("UIACTIVITY_GOTO");
                    // The name "0001" separates an inactive card's row from the "0000" given to
                    // active cards.
                    name = "0001";
                    m_YuekaDes.text = UILogicHelper.m_delegateGetUIStringById(_type);

                }
            }
            else
            {
                m_itemframe[i].gameObject.SetActive(false);
            }
        }
    }
    private void MonthCardClick(GameObject _go)
    {
        // ClickMonthCard is called without a null check, and both the claim and go-to buttons
        // route here. The receiver gets the card's _type string together with this row object.
        ClickMonthCard(_name, gameObject);
    }
    #endregion
    /// <summary>
    /// Returns whatever SetUIData or SetUIData_Shared stored last, or null if neither has run.
    /// Month-card calls do not change it.
    /// </summary>
    public CElementStruct GetData()
    {
        return m_data;
    }


    /// <summary>
    /// Used for ECanreceive, EBuy and EHalfBuy. It needs m_data and m_delegateReceive to be
    /// non-null, since neither is checked.
    /// </summary>
    private void Receive(GameObject obj)
    {
        m_delegateReceive((uint)m_data.m_guid);
    }

    /// <summary>
    /// Used only for EGotoRecharge. Like Receive, it reads m_data.m_guid without checks.
    /// </summary>
    private void Goto(GameObject obj)
    {
        m_delegateGoto((uint)m_data.m_guid);
    }

    public delegate void delegateReceive(uint id);
    public delegate void delegateGoto(uint id);
    public delegate void delegateReceiveDlg(CElementStruct _data, UIRewardComponent.EType _type);
    public delegate void delegateClick(string id, bool _b);

    /// <summary>
    /// NGUI calls onPress with true when the press starts and false when it ends, so the receiver
    /// gets both edges with the frame's "&lt;id&gt;+&lt;type&gt;" name. For example, pressing a
    /// crystal slot reports EJingShiID's value, a plus sign and the crystal type number.
    /// </summary>
    private void COnPress(GameObject obj, bool _b)
    {
        if (m_delegateClick != null)
        {
            m_delegateClick(obj.name, _b);
        }
    }
}
