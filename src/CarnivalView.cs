/*
 * Three NGUI components drive a carnival reward panel. UICarnivalItem renders one task row, with
 * one reward slot per reward and an action button. UICarnivalProject renders one selectable tab,
 * and UICarnivalProjectGrid clones a hidden template tab into a UIGrid once per data entry. Data
 * comes in through SetUIData and AddGridItem, and each component stores the last data it received.
 * Clicks go out through public delegate fields, whose handlers read that stored data at click
 * time. The grid copies its selection delegate into each clone as it is created, so that delegate
 * must be assigned before AddGridItem runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICarnivalItem : MonoBehaviour
{
    /// <summary>
    /// COnPress raises this with two values. The first is the pressed slot's object name, which
    /// SetUIData sets to "&lt;id&gt;+&lt;itemtype&gt;". The second is NGUI's press flag: true on
    /// press, false on release.
    /// </summary>
    public delegate void delegateClick(string id, bool _b);
    public delegate void delegateGoto(CElementStruct data);
    public delegate void delegateReceive(CElementStruct data);
    /// <summary>
    /// Receives only the row's m_guid, not the whole element; see Recharge.
    /// </summary>
    public delegate void delegateRecharge(uint id);

    /// <summary>
    /// Chooses the row's button sprite, text and click target in SetUIData. EReceive starts at 1,
    /// so the other values run from 2 to 5. ENotFinish and EFinished hide the button and show the
    /// m_NotFinish sprite instead.
    /// </summary>
    public enum EBtnState
    {
        EReceive = 1,
        EGoto,
        ERecharge,
        ENotFinish,
        EFinished
    };

    /// <summary>
    /// Data for one row. m_state selects the button, and m_RewardList fills the reward slots in
    /// order, one entry per slot index.
    /// </summary>
    public class CElementStruct
    {
        public uint m_guid;
        public uint m_day;
        public uint m_mark;
        public string m_title = string.Empty;
        public EBtnState m_state;
        public List<CRewardStruct> m_RewardList;

        public CElementStruct(uint gid, uint _day, uint _mark, string _title, EBtnState _state, List<CRewardStruct> _RewardList)
        {
            m_guid = gid;
            m_day = _day;
            m_mark = _mark;
            m_title = _title;
            m_state = _state;
            m_RewardList = _RewardList;
        }
    }

    /// <summary>
    /// One reward. SetUIData compares m_itemtype against CSCommon.ItemType values to pick the
    /// atlas, icon prefix, quality frame and slot name. m_flag and m_bg are read only for the two
    /// equipment types.
    /// </summary>
    public class CRewardStruct
    {
        public uint m_itemtype;
        public uint m_itemid;
        public string m_itemquality;
        public string m_itemicon;
        public uint m_itemnum;
        public uint m_itemstar;
        public UIBagItem.EItemBgType m_bg;
        public UIBagItem.EItemFalgType m_flag;

        /// <summary>
        /// With the default Normal values, equipment shows a plain icon with no flag overlay and
        /// the "uibox_bg2" background.
        /// </summary>
        public CRewardStruct(uint _itemtype, uint _itemid, string _itemquality, string _itemicon, uint _itemnum, uint _itemstar, UIBagItem.EItemBgType _bg = UIBagItem.EItemBgType.Normal, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
        {
            m_itemtype = _itemtype;
            m_itemid = _itemid;
            m_itemquality = _itemquality;
            m_itemicon = _itemicon;
            m_itemnum = _itemnum;
            m_itemstar = _itemstar;
            m_bg = _bg;
            m_flag = _flag;
        }
    }

    public UILabel text_title;

    public UILabel btn_Text;

    public GameObject m_Button;

    public GameObject m_NotFinish;

    /// <summary>
    /// The inspector fills these slot lists, and a capacity of 4 does not limit their count.
    /// SetUIData indexes each list, and m_Star, by reward index. Each therefore needs at least as
    /// many entries as the longest reward list, or indexing throws.
    /// </summary>
    public List<GameObject> m_ItemQuality = new List<GameObject>(4);

    public List<UISprite> m_ItemIcon = new List<UISprite>(4);

    public List<UISprite> m_ItemBg = new List<UISprite>(4);

    public List<UISprite> m_ItemFlag = new List<UISprite>(4);

    public List<UILabel> m_ItemNum = new List<UILabel>(4);

    public List<UILabel> m_VipNum = new List<UILabel>(4);

    public UIStarLv[] m_Star = new UIStarLv[4];

    /// <summary>
    /// Holds the element from the last SetUIData call. The click handlers read it when clicked, and
    /// it is null before the first call.
    /// </summary>
    private CElementStruct m_data = null;

    /// <summary>
    /// Goto, Receive and Recharge call their delegates without a null check, so those must be
    /// assigned before the button can be clicked. m_delegateClick is optional because COnPress
    /// checks it.
    /// </summary>
    public delegateGoto m_delegateGoto = null;
    public delegateReceive m_delegateReceive = null;
    public delegateRecharge m_delegateRecharge = null;
    public delegateClick m_delegateClick = null;


    /// <summary>
    /// Fills the row in four steps. It resets the button to visible, fills each reward slot by item
    /// type, configures the button by m_state, and stores data last. Slots at or past the reward
    /// count are not touched and keep what an earlier call showed.
    /// </summary>
    public void SetUIData(CElementStruct data)
    {
        text_title.text = data.m_title;

        // Resets to the button view so the two finished states below can swap it out. The other
        // states rely on this reset having run.
        NGUITools.SetActive(m_Button.gameObject, true);
        NGUITools.SetActive(m_NotFinish.gameObject, false);

        // A null reward list skips every slot, but the button is still configured below.
        if (data.m_RewardList != null)
        {
            for (int i = 0; i < data.m_RewardList.Count; i++)
            {
                // The star level and the cleared VIP label are set before the type switch, so they
                // apply to every reward. For a type the switch does not list, nothing else in the
                // slot changes.
                m_Star[i].SetStarLvVisible(data.m_RewardList[i].m_itemstar);
                m_VipNum[i].text = string.Empty;
                switch (data.m_RewardList[i].m_itemtype)
                {
                    // Money ignores m_itemid and names the slot from
                    // UIBagItem.EItemIDEnum.EJinBiID. A press therefore reports that constant
                    // joined to the item type with "+".
                    case (uint)CSCommon.ItemType.ItemType_Money:
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemQuality[i].gameObject.SetActive(true);
                        // Fixed-quality types append a fixed digit, e.g. "uibox_itemquality0" +
                        // 3 gives "uibox_itemquality03"; other types append m_itemquality as a
                        // string.
                        m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + 3;
                        m_ItemFlag[i].gameObject.SetActive(false);
                        // Each non-VIP case reassigns onPress, which replaces any earlier handler.
                        // It also renames the quality object, and COnPress forwards that name to
                        // m_delegateClick.
                        m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemQuality[i].name = (int)UIBagItem.EItemIDEnum.EJinBiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // For equipment, m_flag picks the icon and overlay. Normal has no overlay.
                    // Stone uses the monster atlas with an "icon_" prefix and a "piece3" overlay.
                    // Fragment uses a "piece" overlay. Any other flag leaves the icon, quality,
                    // overlay and name as a previous call set them.
                    case (uint)CSCommon.ItemType.ItemType_Equip:
                        switch (data.m_RewardList[i].m_flag)
                        {
                            case UIBagItem.EItemFalgType.Normal:
                                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_ItemQuality[i].gameObject.SetActive(true);
                                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_ItemFlag[i].gameObject.SetActive(false);
                                m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                // Item-specific slots are named "<m_itemid>+<m_itemtype>". For
                                // example, id 1001 with type 2 gives "1001+2".
                                m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                            case UIBagItem.EItemFalgType.Stone:
                                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                                m_ItemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
                                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_ItemQuality[i].gameObject.SetActive(true);
                                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_ItemFlag[i].gameObject.SetActive(true);
                                m_ItemFlag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemFlag[i].spriteName = "piece3";
                                m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                            case UIBagItem.EItemFalgType.Fragment:
                                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_ItemQuality[i].gameObject.SetActive(true);
                                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_ItemFlag[i].gameObject.SetActive(true);
                                m_ItemFlag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemFlag[i].spriteName = "piece";
                                m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                        }
                        // All three background cases set the same atlas and sprite. Any other m_bg
                        // value leaves the background unchanged.
                        switch (data.m_RewardList[i].m_bg)
                        {
                            case UIBagItem.EItemBgType.Normal:
                                m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemBg[i].spriteName = "uibox_bg2";
                                break;
                            case UIBagItem.EItemBgType.Crystal:
                                m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemBg[i].spriteName = "uibox_bg2";
                                break;
                            case UIBagItem.EItemBgType.GodUtensil:
                                m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemBg[i].spriteName = "uibox_bg2";
                                break;
                        }

                        break;
                    case (uint)CSCommon.ItemType.ItemType_Crystal:
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemQuality[i].gameObject.SetActive(true);
                        // The quality frame takes the enum's integer value, not m_itemquality, so
                        // every crystal reward shows the same frame.
                        m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemFlag[i].gameObject.SetActive(false);
                        m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemQuality[i].name = (int)UIBagItem.EItemIDEnum.EJingShiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // Monster rewards use the Atlas_Monsters atlas with an "icon_" prefix on the
                    // icon name, the same as the equipment Stone case.
                    case (uint)CSCommon.ItemType.ItemType_Monster:
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                        m_ItemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemQuality[i].gameObject.SetActive(true);
                        m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                        m_ItemFlag[i].gameObject.SetActive(false);
                        m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    // Like money and crystal, JingHuaShi and GodBody ignore m_itemquality and
                    // m_itemid and use fixed quality and ID constants.
                    case (uint)CSCommon.ItemType.ItemType_JingHuaShi:
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemQuality[i].gameObject.SetActive(true);
                        m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_ItemFlag[i].gameObject.SetActive(false);
                        m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemQuality[i].name = (int)UIBagItem.EItemIDEnum.EZiSeZhuanShiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                    case (uint)CSCommon.ItemType.ItemType_GodBody:
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemQuality[i].gameObject.SetActive(true);
                        m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemFlag[i].gameObject.SetActive(false);
                        m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemQuality[i].name = (int)UIBagItem.EItemIDEnum.GodutensillZhuangBeiID + "+" + data.m_RewardList[i].m_itemtype;
                        break;
                        
                    // God equipment handles only the Normal and Fragment flags. A Stone flag here
                    // leaves the icon, overlay and name unchanged.
                    case (uint)CSCommon.ItemType.ItemType_Equip_God:
                        switch (data.m_RewardList[i].m_flag)
                        {
                            case UIBagItem.EItemFalgType.Normal:
                                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_ItemQuality[i].gameObject.SetActive(true);
                                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_ItemFlag[i].gameObject.SetActive(false);
                                m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                            case UIBagItem.EItemFalgType.Fragment:
                                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_ItemQuality[i].gameObject.SetActive(true);
                                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_ItemFlag[i].gameObject.SetActive(true);
                                m_ItemFlag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemFlag[i].spriteName = "piece";
                                m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
                                break;
                        }
                        switch (data.m_RewardList[i].m_bg)
                        {
                            case UIBagItem.EItemBgType.Normal:
                                m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemBg[i].spriteName = "uibox_bg2";
                                break;
                            case UIBagItem.EItemBgType.Crystal:
                                m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemBg[i].spriteName = "uibox_bg2";
                                break;
                            case UIBagItem.EItemBgType.GodUtensil:
                                m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemBg[i].spriteName = "uibox_bg2";
                                break;
                        }
                        break;

                    // VIP rewards show no count; m_itemnum becomes the VIP label text, so 5 gives
                    // "VIP5". This case assigns neither onPress nor a slot name, so any handler
                    // and name from an earlier call on this slot stay in place.
                    case (uint)CSCommon.ItemType.ItemType_VIP:
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemNum[i].text = string.Empty;
                        m_ItemQuality[i].gameObject.SetActive(true);
                        m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemFlag[i].gameObject.SetActive(false);
                        m_VipNum[i].text = "VIP" + data.m_RewardList[i].m_itemnum.ToString();
                        break;
                }
            }
        }

        // A state outside the enum leaves the button visible, with its previous sprite, text and
        // click handler.
        switch (data.m_state)
        {
            case EBtnState.EGoto:
                m_Button.GetComponent<UISprite>().spriteName = "uibtn3_normal";
                btn_Text.text = LogicHelper.GetUIStringById("CARNIVAL_GOTO");
                // Assigning onClick replaces the earlier handler, so a reused row runs only the
                // action of its current state.
                m_Button.GetComponent<UIEventListener>().onClick = Goto;
                break;
            case EBtnState.ENotFinish:
                NGUITools.SetActive(m_Button.gameObject, false);
                NGUITools.SetActive(m_NotFinish.gameObject, true);
                m_NotFinish.GetComponent<UISprite>().spriteName = "ui_newplayer_nodone";
                break;
            case EBtnState.EReceive:
                m_Button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                btn_Text.text = LogicHelper.GetUIStringById("CARNIVAL_RECEIVE");
                m_Button.GetComponent<UIEventListener>().onClick = Receive;
                break;
            case EBtnState.ERecharge:
                m_Button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                btn_Text.text = LogicHelper.GetUIStringById("CARNIVAL_RECHARGE");
                m_Button.GetComponent<UIEventListener>().onClick = Recharge;
                break;
            case EBtnState.EFinished:
                NGUITools.SetActive(m_Button.gameObject, false);
                NGUITools.SetActive(m_NotFinish.gameObject, true);
                m_NotFinish.GetComponent<UISprite>().spriteName = "ui_newplayer_done";
                break;
        }


        // Stored after the UI is filled. The handlers read this field when clicked, so a later
        // SetUIData call redirects them.
        m_data = data;
    }

    /// <summary>
    /// Returns the element from the last SetUIData call, or null before one.
    /// </summary>
    public CElementStruct GetData()
    {
        return m_data;
    }

    /// <summary>
    /// Passes the stored element and ignores the clicked object.
    /// </summary>
    void Goto( GameObject obj)
    {
        m_delegateGoto(m_data);
    }

    void Receive( GameObject obj)
    {
        m_delegateReceive(m_data);
    }

    void Recharge( GameObject obj)
    {
        m_delegateRecharge(m_data.m_guid);
    }

    /// <summary>
    /// Forwards the slot name set in SetUIData, such as "1001+2", together with NGUI's press flag.
    /// Does nothing when no click delegate is assigned.
    /// </summary>
    void COnPress(GameObject obj, bool _b)
    {
        if (m_delegateClick != null)
        {
            m_delegateClick(obj.name, _b);
        }
    }
}

public class UICarnivalProject : MonoBehaviour
{
    /// <summary>
    /// mark defaults to 1. Select passes only the id, so callbacks from Select receive mark 1.
    /// </summary>
    public delegate void delegateSelect(uint id, uint mark = 1);

    /// <summary>
    /// One tab. m_Guid identifies it for selection and picks its badge, m_Name is the label, and
    /// m_show drives the red dot.
    /// </summary>
    public class CElementStruct
    {
        public uint m_Guid = 0;
        public string m_Name = string.Empty;
        public bool m_show = false;

        public CElementStruct(uint gid, string _name, bool _show)
        {
            m_Guid = gid;
            m_Name = _name;
            m_show = _show;
        }
    }

    public UILabel text_proname;
    public GameObject m_select;
    public GameObject m_redpoint;
    public GameObject project;
    public GameObject free;
    public GameObject fivestar;

    private CElementStruct m_data = null;

    public delegateSelect m_delegateSelect = null;

    /// <summary>
    /// Guid 2 shows the fivestar object and guid 7 shows the free object. Any other guid, such as
    /// 3, hides both.
    /// </summary>
    public void SetUIData(CElementStruct data)
    {
        text_proname.text = data.m_Name;
        if (data.m_Guid == 2)
        {
            NGUITools.SetActive(free, false);
            NGUITools.SetActive(fivestar, true);
        }
        else if (data.m_Guid == 7)
        {
            NGUITools.SetActive(free, true);
            NGUITools.SetActive(fivestar, false);
        }
        else
        {
            NGUITools.SetActive(free, false);
            NGUITools.SetActive(fivestar, false);
        }
        
        NGUITools.SetActive(m_redpoint.gameObject, data.m_show);

        // Reassigned on every call, so repeated SetUIData calls do not stack click handlers.
        project.transform.GetComponent<UIEventListener>().onClick = Select;

        m_data = data;
    }

    public CElementStruct GetData()
    {
        return m_data;
    }

    /// <summary>
    /// Calls m_delegateSelect without a null check. UICarnivalProjectGrid assigns it before calling
    /// SetUIData.
    /// </summary>
    void Select(GameObject obj)
    {
        m_delegateSelect(m_data.m_Guid);
    }
}

/// <summary>
/// Builds one tab per data entry by cloning the Grid/Day template under Grid. It tracks the clones
/// in m_clones so SelectActive and RemoveAll can work on them.
/// </summary>
public class UICarnivalProjectGrid : MonoBehaviour
{
    private List<GameObject> m_clones = null;
    private GameObject m_gridItem = null;
    private UIGrid m_Grid = null;

    public UICarnivalProject.delegateSelect m_delegateSe = null;

    /// <summary>
    /// The template is hidden here so that only the clones appear. AddGridItem activates each clone
    /// after its data is set.
    /// </summary>
    void Awake()
    {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("Grid/Day").gameObject;
        NGUITools.SetActive(m_gridItem, false);
        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    public void AddGridItem(List<UICarnivalProject.CElementStruct> datas)
    {
        // Destroys the previous clones first, so each call replaces the whole tab list.
        RemoveAll();

        // Fallback for when Awake has not run. Unlike Awake, this path leaves the template active.
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Grid/Day").gameObject;
            NGUITools.SetActive(m_gridItem, true);
        }

        if (m_Grid == null)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }

        foreach(UICarnivalProject.CElementStruct data in datas)
        {
            // Instantiate copies the template's active state, so each clone is activated
            // explicitly at the end.
            GameObject clone = Instantiate(m_gridItem) as GameObject;
            m_clones.Add(clone);

            // Setting parent keeps the world transform, so local position and scale are reset to
            // fit the clone into the grid.
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0f, 0f, 0f);
            clone.transform.localScale = new Vector3(1f, 1f, 1f);

            // The delegate is copied when the clone is made, so m_delegateSe must be set before
            // this call. Changing it later does not reach tabs that already exist.
            clone.GetComponent<UICarnivalProject>().m_delegateSelect = m_delegateSe;
            clone.GetComponent<UICarnivalProject>().SetUIData(data);
            // Each clone is named after its guid; guid 7 gives "7".
            clone.name = data.m_Guid.ToString();

            NGUITools.SetActive(clone, true);
        }

        // repositionNow asks UIGrid to lay out the clones on its next update rather than
        // immediately.
        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
    }

    /// <summary>
    /// Highlights the tab whose guid equals id and disables its collider, so that tab cannot be
    /// clicked again. Every other tab is unhighlighted and made clickable, and if no tab matches,
    /// all of them are.
    /// </summary>
    public void SelectActive(uint id)
    {
        foreach (GameObject obj in m_clones)
        {
            // A destroyed clone compares equal to null in Unity and is skipped.
            if (obj == null)
            {
                continue;
            }
            UICarnivalProject script = obj.GetComponent<UICarnivalProject>();
            // GetData is non-null for every clone because AddGridItem calls SetUIData on each one.
            if (script.GetData().m_Guid == id)
            {
                NGUITools.SetActive(script.m_select.gameObject, true);
                script.project.collider.enabled = false;
            }
            else
            {
                NGUITools.SetActive(script.m_select.gameObject, false);
                script.project.collider.enabled = true;
            }
        }
    }
    
    /// <summary>
    /// Destroy takes effect at the end of the frame, so old clones still exist this frame but are
    /// already out of the list. If the list does not exist yet, it is created, and m_Grid is not
    /// touched.
    /// </summary>
    public void RemoveAll()
    {
        if (m_clones != null)
        {
            foreach (GameObject item in m_clones)
            {
                GameObject.Destroy(item);
            }
            m_clones.Clear();

            m_Grid.keepWithinPanel = true;
            m_Grid.repositionNow = true;
        }
        else
        {
            m_clones = new List<GameObject>();
        }
    }
}
