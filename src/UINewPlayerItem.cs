/*
 * Renders one day of a reward list. SetUIData pushes a CElementStruct into the labels, reward
 * tiles, claim buttons and two mission rows, wires the listeners, then stores the struct. Later
 * clicks return through Goto, Receive and COnPress, which forward to the three public delegates
 * the owner assigns. Receive reads the stored struct, so SetUIData must have run first. Reward
 * tiles are renamed "id+type" so a press can tell the owner which reward was touched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UINewPlayerItem : MonoBehaviour
{
    /// <summary>
    /// Called with the number parsed from the clicked goto button's GameObject name.
    /// </summary>
    public delegate void delegateGoto(uint id);

    /// <summary>
    /// Called with the gid of the struct last passed to SetUIData.
    /// </summary>
    public delegate void delegateReceive(uint id);

    /// <summary>
    /// Called with a reward tile's "id+type" name and the NGUI press flag, true when pressed and
    /// false when released.
    /// </summary>
    public delegate void delegateClick(string id, bool _b);

    /// <summary>
    /// Starts at 1, so a value of 0 matches no case in SetUIData's state switch and leaves both
    /// claim buttons as they were.
    /// </summary>
    public enum EState
    {
        ENotReceive = 1,
        ECanReceive,
        ETimeOut
    }

    /// <summary>
    /// Also starts at 1, so a value of 0 leaves the first mission row's widgets untouched.
    /// </summary>
    public enum EBtnStateOne
    {
        ESuccessedOne = 1,
        EGotoOne,
        ETimeOutOne
    }

    public enum EBtnStateTwo
    {
        ESuccessedTwo = 1,
        EGotoTwo,
        ETimeOutTwo
    }

    public UILabel Text_Name;
    public UILabel Text_Time;
    public UILabel Text_Mission1;
    public UILabel Text_Mission2;
    public UILabel Text_Schdule1;
    public UILabel Text_Schdule2;
    public GameObject m_Success1;
    public GameObject m_Success2;
    public GameObject m_Goto1;
    public GameObject m_Goto2;
    public GameObject Btn_Receive;
    public GameObject Btn_Received;
    /// <summary>
    /// These lists are indexed by reward position, so each needs at least as many entries as any
    /// reward list shown. The 2 is a capacity, not a count, so the elements must be filled in
    /// elsewhere.
    /// </summary>
    public List<UILabel> m_ItemNum = new List<UILabel>(2);
    public List<UISprite> m_ItemIcon = new List<UISprite>(2);
    public List<UISprite> m_ItemBgs = new List<UISprite>(2);
    public List<UISprite> m_ItemFlags = new List<UISprite>(2);
    /// <summary>
    /// Each frame object must carry a UISprite and a UIEventListener, because SetUIData fetches
    /// both with GetComponent.
    /// </summary>
    public List<GameObject> m_ItemFrame = new List<GameObject>(2);

    /// <summary>
    /// Exactly one of these two is active, chosen by the element's m_flag.
    /// </summary>
    public GameObject frame_notstart;
    public GameObject frame_start;

    public delegateGoto m_delegateGoto;
    public delegateReceive m_delegateReceive;
    public delegateClick m_delegateClick;

    /// <summary>
    /// The element last shown, which stays null until the first SetUIData call.
    /// </summary>
    private CElementStruct m_data;

    /// <summary>
    /// One day's entry: a gid for claiming, display strings, the rewards, a claim state and one
    /// state per mission row. When m_flag is false, frame_notstart is shown and the claim state is
    /// forced to ETimeOut.
    /// </summary>
    public class CElementStruct
    {
        public uint m_gid;
        public String m_dayname;
        public String m_mission1;
        public String m_mission2;
        public String m_schdule1;
        public String m_schdule2;
        public String m_curtime;
        /// <summary>
        /// May be null, in which case no reward tile is touched.
        /// </summary>
        public List<CRewardStruct> m_RewardList;
        public EState m_state;
        public EBtnStateOne m_btnstate1;
        public EBtnStateTwo m_btnstate2;
        public bool m_flag;

        public CElementStruct(uint _gid, string _dayname, string _mission1, string _mission2, string _schdule1, string _schdule2, string _curtime, List<CRewardStruct> _RewardList, EState _state, EBtnStateOne _btnstate1, EBtnStateTwo _btnstate2,bool _flag)
        {
            m_gid = _gid;
            m_dayname = _dayname;
            m_mission1 = _mission1;
            m_mission2 = _mission2;
            m_RewardList = _RewardList;
            m_schdule1 = _schdule1;
            m_schdule2 = _schdule2;
            m_state = _state;
            m_curtime = _curtime;
            m_btnstate1 = _btnstate1;
            m_btnstate2 = _btnstate2;
            m_flag = _flag;
        }
    }

    /// <summary>
    /// Source data for one reward tile. Quality is kept as text and appended to the frame sprite
    /// name, so "4" gives "uibox_itemquality04".
    /// </summary>
    public class CRewardStruct
    {
        public uint m_itemtype;
        public uint m_itemid;
        public uint m_itemnum;
        public String m_itemicon;
        public String m_itemquality;
        /// <summary>
        /// Read only for ItemType_Equip rewards, where it picks the icon atlas and the overlay
        /// sprite.
        /// </summary>
        public UIBagItem.EItemFalgType m_flag;
        public UIBagItem.EItemBgType m_bg;

        public CRewardStruct(uint _itemtype, uint _itemid, uint _itemnum, String _itemicon, String _itemquality, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal, UIBagItem.EItemBgType _bg = UIBagItem.EItemBgType.Normal)
        {
            m_itemtype = _itemtype;
            m_itemid = _itemid;
            m_itemnum = _itemnum;
            m_itemicon = _itemicon;
            m_itemquality=_itemquality;
            m_flag = _flag;
            m_bg = _bg;
        }
    }

    /// <summary>
    /// Fields are applied in a fixed order: texts, start frames, reward tiles, claim buttons,
    /// mission rows, then the stored struct. A widget that a branch does not touch keeps its
    /// earlier state, so a reused item shows whatever the previous day left there.
    /// </summary>
    public void SetUIData(CElementStruct data)
    {
        Text_Name.text = data.m_dayname;
        Text_Time.text = data.m_curtime;

        Text_Mission1.text = data.m_mission1;
        Text_Mission2.text = data.m_mission2;

        Text_Schdule1.text = data.m_schdule1;
        Text_Schdule2.text = data.m_schdule2;

        frame_notstart.gameObject.SetActive(!data.m_flag);
        frame_start.gameObject.SetActive(data.m_flag);

        // This writes into the caller's struct, so ETimeOut stays on data after the call and is
        // what GetData later returns.
        if (!data.m_flag)
        {
            data.m_state = EState.ETimeOut;
        }

        if (data.m_RewardList != null)
        {
            // Tile i shows reward i, so a list longer than the tile lists throws
            // ArgumentOutOfRangeException at the first missing index.
            for (int i = 0; i < data.m_RewardList.Count; i++)
            {
                // Hiding the overlay first stops a flag set for a previous reward on this reused
                // tile from lingering.
                m_ItemFlags[i].gameObject.SetActive(false);
                // Reward types outside 1 to 10 fall through with no other change to that tile.
                switch (data.m_RewardList[i].m_itemtype)
                {
                    // For this type the tile name uses the EJinBiID enum value instead of
                    // m_itemid. The frame quality is fixed at 3, giving "uibox_itemquality03",
                    // whatever m_itemquality holds.
                    case (uint)CSCommon.ItemType.ItemType_Money:
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+3;
                        // Plain assignment replaces any earlier handler instead of adding a second
                        // one.
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemFrame[i].name = (int)UIBagItem.EItemIDEnum.EJinBiID + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                    case (uint)CSCommon.ItemType.ItemType_Equip:
                        // Other flag values leave the rest of the tile unchanged for type 2.
                        switch (data.m_RewardList[i].m_flag)
                        {
                            // A Normal-flagged reward uses the items atlas and its own quality for
                            // the frame, with no overlay.
                            case UIBagItem.EItemFalgType.Normal:
                                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+data.m_RewardList[i].m_itemquality;
                                m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                // The name is m_itemid, "+", then the type number, so id 5001
                                // reads "5001+" followed by the type. COnPress passes this string
                                // to m_delegateClick.
                                m_ItemFrame[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + (data.m_RewardList[i].m_itemtype);
                                break;
                            // A Stone-flagged reward is drawn like ItemType_Monster, from the
                            // monster atlas with an "icon_" prefix, and also gets the "piece3"
                            // overlay.
                            case UIBagItem.EItemFalgType.Stone:
                                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                                m_ItemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
                                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+data.m_RewardList[i].m_itemquality;
                                // The flag overlay, hidden above for every tile, is turned on
                                // only for piece rewards.
                                m_ItemFlags[i].gameObject.SetActive(true);
                                m_ItemFlags[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                                m_ItemFlags[i].spriteName = "piece3";
                                m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_ItemFrame[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + (data.m_RewardList[i].m_itemtype);
                                break;

                            // Differs from Normal only in the "piece" overlay.
                            case UIBagItem.EItemFalgType.Fragment:
                                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                                m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+data.m_RewardList[i].m_itemquality;
                                m_ItemFlags[i].gameObject.SetActive(true);
                                m_ItemFlags[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                                m_ItemFlags[i].spriteName = "piece";
                                m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                                m_ItemFrame[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + (data.m_RewardList[i].m_itemtype);
                                break;
                        }
                        break;
                    // This and the later fixed-id types ignore m_itemquality and force a frame
                    // colour from CSCommon.ItemQuality, purple here and orange for
                    // ItemType_JingHuaShi.
                    case (uint)CSCommon.ItemType.ItemType_Crystal:
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+(int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemFrame[i].name = (int)UIBagItem.EItemIDEnum.EJingShiID + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                    // Uses the reward's own id and quality, with the icon from the monster atlas
                    // under an "icon_" prefix.
                    case (uint)CSCommon.ItemType.ItemType_Monster:
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                        m_ItemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+data.m_RewardList[i].m_itemquality;
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemFrame[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                    // The name carries EZiSeZhuanShiID instead of m_itemid.
                    case (uint)CSCommon.ItemType.ItemType_JingHuaShi:
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
						m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+(int)CSCommon.ItemQuality.ItemQuality_Orange;
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemFrame[i].name = (int)UIBagItem.EItemIDEnum.EZiSeZhuanShiID + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                    // Totem atlas icon with the "piece" overlay, named by its own id like Equip
                    // rewards.
                    case (uint)CSCommon.ItemType.ItemType_HunHuan:
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Totem");
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                        m_ItemFlags[i].gameObject.SetActive(true);
                        m_ItemFlags[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
                        m_ItemFlags[i].spriteName = "piece";
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemFrame[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                    // This and the three God types after it share one pattern: items atlas, purple
                    // frame and a fixed enum id in the name, each type using a different id.
                    case (uint)CSCommon.ItemType.ItemType_GodBody:
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+(int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemFrame[i].name = (int)UIBagItem.EItemIDEnum.GodutensillSuiPianID + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                    case (uint)CSCommon.ItemType.ItemType_GodPiece:
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+(int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemFrame[i].name = (int)UIBagItem.EItemIDEnum.GodutensillZhuangBeiID + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                    case (uint)CSCommon.ItemType.ItemType_GodTool:
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+(int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemFrame[i].name = (int)UIBagItem.EItemIDEnum.ShenQiGodutensillZhuangBeiID + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                    case (uint)CSCommon.ItemType.ItemType_GodToolPiece:
                        m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
                        m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
                        m_ItemFrame[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0"+(int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemFrame[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
                        // The id part here is the literal 109015, not an enum value.
                        m_ItemFrame[i].name = 109015 + "+" + (data.m_RewardList[i].m_itemtype);
                        break;
                }
            }
        }


        // Receive is wired only in the ECanReceive branch, so a claim click reaches
        // m_delegateReceive only for a claimable day.
        switch (data.m_state)
        {
            case EState.ENotReceive:
                Btn_Received.gameObject.SetActive(true);
                Btn_Receive.gameObject.SetActive(false);
                Text_Time.gameObject.transform.localPosition = new Vector3(0f, -150f, 0f);
                break;
            case EState.ECanReceive:
                Btn_Receive.GetComponent<UIEventListener>().onClick = Receive;
                Btn_Receive.gameObject.SetActive(true);
                Btn_Received.gameObject.SetActive(false);
                Text_Time.gameObject.transform.localPosition = new Vector3(0f, -150f, 0f);
                break;
            case EState.ETimeOut:
                Btn_Received.gameObject.SetActive(false);
                Btn_Receive.gameObject.SetActive(false);
                // With both buttons hidden, the time label moves to y -190, 40 units lower than
                // when a button is visible.
                Text_Time.gameObject.transform.localPosition = new Vector3(0f, -190f, 0f);
                break;
        }

        // Done and timed-out both show m_Success1 and differ only in sprite, "ui_newplayer_done"
        // or "ui_newplayer_nodone". The goto state hides it and wires Goto instead.
        switch (data.m_btnstate1)
        {
            case EBtnStateOne.ESuccessedOne:
                m_Success1.gameObject.SetActive(true);
                m_Success1.GetComponent<UISprite>().spriteName = "ui_newplayer_done";
                m_Goto1.gameObject.SetActive(false);
                break;
            case EBtnStateOne.EGotoOne:
                m_Success1.gameObject.SetActive(false);
                m_Goto1.gameObject.SetActive(true);
                // Goto parses this button's GameObject name, so the object must be named with a
                // plain unsigned number.
                m_Goto1.GetComponent<UIEventListener>().onClick = Goto;
                break;
            case EBtnStateOne.ETimeOutOne:
                m_Success1.gameObject.SetActive(true);
                m_Success1.GetComponent<UISprite>().spriteName = "ui_newplayer_nodone";
                m_Goto1.gameObject.SetActive(false);
                break;
        }

        // Row two mirrors row one with its own widgets and the same Goto handler, so the two rows
        // are told apart only by their button names.
        switch (data.m_btnstate2)
        {
            case EBtnStateTwo.ESuccessedTwo:
                m_Goto2.gameObject.SetActive(false);
                m_Success2.gameObject.SetActive(true);
                m_Success2.GetComponent<UISprite>().spriteName = "ui_newplayer_done";
                break;
            case EBtnStateTwo.EGotoTwo:
                m_Goto2.gameObject.SetActive(true);
                m_Success2.gameObject.SetActive(false);
                m_Goto2.GetComponent<UIEventListener>().onClick = Goto;
                break;
            case EBtnStateTwo.ETimeOutTwo:
                m_Success2.gameObject.SetActive(true);
                m_Success2.GetComponent<UISprite>().spriteName = "ui_newplayer_nodone";
                m_Goto2.gameObject.SetActive(false);
                break;
        }
        // Stored last, so Receive and GetData see the struct including any forced ETimeOut.
        m_data = data;
    }

    /// <summary>
    /// Returns null before the first SetUIData.
    /// </summary>
    public CElementStruct GetData()
    {
        return m_data;
    }

    /// <summary>
    /// uint.Parse throws FormatException on a non-numeric name and OverflowException above
    /// uint.MaxValue. m_delegateGoto must be assigned before any goto button can be clicked.
    /// </summary>
    void Goto(GameObject obj)
    {
        m_delegateGoto(uint.Parse(obj.name));
    }

    /// <summary>
    /// Sends the gid of the stored struct, not anything read from the clicked object, and needs
    /// m_delegateReceive to be assigned.
    /// </summary>
    void Receive(GameObject obj)
    {
        m_delegateReceive(m_data.m_gid);
    }

    /// <summary>
    /// Unlike the other two handlers, this one does nothing while its delegate is unset.
    /// </summary>
    void COnPress(GameObject obj, bool _b)
    {
        if (m_delegateClick != null)
        {
            m_delegateClick(obj.name, _b);
        }
    }

}
