/*
 * Shows a ranking screen: a header with the player's rank, points and the current and next reward
 * tier, and a recycling scroll list of ranked players with their partner formations. Init must run
 * first, because it sets the fixed captions and keeps the string list that SetWeekStr later reads
 * for the next-tier template. SetRankList then fills the header through SetWeekStr and fills the
 * pooled rows directly. It also registers OnItemChange, so rows the scroll view recycles are
 * refilled from the same stored list. Each row's GameObject name is its index into that list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CustomData_ZX;

public class UIArenaRankComponent : UIMaster
{
    public UILabel[] labs;
    public UIIconComponent[] iconItems;
    public UIButton btnClose;
    public LoopScrollView_ZX m_scroll;
    public UILabel labTitle;

    private List<ItemData> _itemList = new List<ItemData>();
    private List<string> _strList = new List<string>();

    private CItem[] m_enemy = new CItem[50];

    protected override void OnAwake()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    /// <summary>
    /// The first argument must be a CloseCallback, which is called with false; any other type makes
    /// the cast throw.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnReShow()
    {
    }

    protected override void OnShow(params object[] _args)
    {
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// Needs at least seven strings (indexes 0 to 6) and labs with at least 13 entries, and
    /// callbackDic["Close"] must be an EventDelegate.Callback. The list reference itself is kept,
    /// so SetWeekStr later reads entry 3 from this same list.
    /// </summary>
    public void Init(Hashtable callbackDic, List<string> strList)
    {
        EventDelegate.Add(btnClose.onClick, (EventDelegate.Callback)callbackDic["Close"]);
        _strList = strList;

        labTitle.text = _strList[5];
        // The concatenation yields row names "00" to "03", and each of these four row templates
        // gets caption strList[6].
        for (int i = 0; i < 4; i++)
        {
            transform.Find("Frame/Scroll View/Grid/0" + i + "/0/BG/RankLabel").GetComponent<UILabel>().text = _strList[6];
        }
        // Labs 1, 3, 5 to 7 and 9 to 11 take values from SetWeekStr, which also rewrites labs 8.
        labs[0].text = strList[0];
        labs[2].text = strList[1];
        labs[4].text = strList[2];
        // labs[8] shows the template strList[3] containing "%d"; SetWeekStr fills it from the kept
        // list each time.
        labs[8].text = strList[3];
        labs[12].text = strList[4];

    }

    /// <summary>
    /// One ranked player's row: the name, m_ZhanLi shown in the row's Rank label, partners for the
    /// formation icons, and m_RankAll, which defaults to 0.
    /// </summary>
    public class ItemData
    {
        public string m_Name;
        public List<IconData> m_Partner = new List<IconData>();
        public uint m_ZhanLi;
        public uint m_RankAll = 0;

        public ItemData( string _name, uint _zhanli, List<IconData> _partner, uint _rankAll = 0 )
        {
            m_Name = _name;
            m_ZhanLi = _zhanli;
            // The partner list is stored by reference and replaces the empty list made by the
            // field initializer.
            m_Partner = _partner;
            m_RankAll = _rankAll;
        }
    }

    /// <summary>
    /// SetWeekStr runs first and unconditionally, so the header updates even for a null or empty
    /// itemList, and infoList must not be null. With no players, both the stored list and the rows
    /// keep their previous contents.
    /// </summary>
    public void SetRankList(List<ItemData> itemList, uint rank, uint point, List<RewardInfo> infoList, uint itemID = 0, uint color = 0, byte typeID = 0, string sptName = "", string bgName = "")
    {
        SetWeekStr(rank, point, infoList, itemID, color,typeID,sptName,bgName);

        if (itemList != null && itemList.Count != 0)
        {
            _itemList = itemList;
            // UpdateListItem sizes the pooled rows to the player count before they are read.
            // SetDelegate makes OnItemChange fill rows scrolled into view later using the same
            // steps as this loop, so the two must be kept in step.
            m_scroll.UpdateListItem(_itemList.Count);
            m_scroll.SetDelegate(OnItemChange, null);
            List<UIWidget> zinfo = m_scroll.GetItemList();
            for (int i = 0; i < zinfo.Count; i++)
            {
                // Only as many pooled rows as there are players get filled; UpdateListItem has
                // hidden the remaining rows.
                if (i >= _itemList.Count)
                    break;
                // The row's name, not i, is the index into _itemList, because a pooled row may
                // hold any data index; a non-numeric name makes int.Parse throw.
                int idx = int.Parse(zinfo[i].name);

                int iNum = _itemList[idx].m_Partner.Count;
                // A player with no partners is skipped; that row is left as it was.
                if (iNum == 0)
                    continue;

                UIIconComponent icon = null;
                // Slots 0 to 3 show partners in order and hide the rest. With 2 partners, slots 0
                // and 1 are filled and shown, while slots 2 and 3 are hidden with their old data.
                for ( int slot = 0; slot < 4; slot++)
                {
                    icon = zinfo[i].transform.Find("0/Formation/" + slot).GetComponent<UIIconComponent>();
                    if(slot < iNum)
                        icon.SetIconData(_itemList[idx].m_Partner[slot],"Lv.");
                    NGUITools.SetActive(icon.gameObject, slot < iNum);
                }
                // Slot 4 and the level label both use the first partner, which exists because rows
                // with no partners were skipped above.
                icon = zinfo[i].transform.Find("0/Formation/4").GetComponent<UIIconComponent>();
                icon.SetIconData(_itemList[idx].m_Partner[0], "Lv.");

                // Ranks 1 to 3 get an "A" prefix, so 2 shows "A2"; 0 and 4 or more show the plain
                // number, such as "0" or "17".
                if( 0 < _itemList[idx].m_RankAll && _itemList[idx].m_RankAll <= 3 )
                    zinfo[i].transform.Find("0/RankNum").GetComponent<UILabel>().text = "A"+_itemList[idx].m_RankAll;
                else
                    zinfo[i].transform.Find("0/RankNum").GetComponent<UILabel>().text = _itemList[idx].m_RankAll.ToString();

                zinfo[i].transform.Find("0/BG/Level/lvTextValue").GetComponent<UILabel>().text = "Lv." + _itemList[idx].m_Partner[0].m_num;
                zinfo[i].transform.Find("0/BG/Name").GetComponent<UILabel>().text = _itemList[idx].m_Name;
                zinfo[i].transform.Find("0/BG/Rank").GetComponent<UILabel>().text = _itemList[idx].m_ZhanLi.ToString();
            }
            // Scrolls back to the start once the visible rows are refilled.
            m_scroll.m_scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// The scroll view calls this for a row it recycles. It repeats SetRankList's per-row steps on
    /// go, using the row's name as the index into the list kept from the last non-empty
    /// SetRankList.
    /// </summary>
    public void OnItemChange( GameObject go )
    {
        if (_itemList != null && _itemList.Count != 0)
        {
            int idx = int.Parse(go.name);

            int iNum = _itemList[idx].m_Partner.Count;
            if (iNum == 0)
                return;

            UIIconComponent icon = null;
            for (int slot = 0; slot < 4; slot++)
            {
                icon = go.transform.Find("0/Formation/" + slot).GetComponent<UIIconComponent>();
                if (slot < iNum)
                    icon.SetIconData(_itemList[idx].m_Partner[slot], "Lv.");
                NGUITools.SetActive(icon.gameObject, slot < iNum);
            }
            icon = go.transform.Find("0/Formation/4").GetComponent<UIIconComponent>();
            icon.SetIconData(_itemList[idx].m_Partner[0], "Lv.");

            if (0 < _itemList[idx].m_RankAll && _itemList[idx].m_RankAll <= 3)
                go.transform.Find("0/RankNum").GetComponent<UILabel>().text = "A" + _itemList[idx].m_RankAll;
            else
                go.transform.Find("0/RankNum").GetComponent<UILabel>().text = _itemList[idx].m_RankAll.ToString();

            go.transform.Find("0/BG/Level/lvTextValue").GetComponent<UILabel>().text = "Lv." + _itemList[idx].m_Partner[0].m_num;
            go.transform.Find("0/BG/Name").GetComponent<UILabel>().text = _itemList[idx].m_Name;
            go.transform.Find("0/BG/Rank").GetComponent<UILabel>().text = _itemList[idx].m_ZhanLi.ToString();
        }
    }

    public class RewardItem
    {
        public uint m_needScore;
        public uint m_diamondNum;
        public uint m_velvetNum;
        public uint m_arenaNum;
        public uint m_stoneNum;
    }

    /// <summary>
    /// One rank bracket from m_beginRank to m_endRank inclusive, with m_maxStage tiers in
    /// m_RewardItems. The search treats a higher index as a higher tier. m_maxStage must not exceed
    /// 5, the array's length, and the slots below it must be filled.
    /// </summary>
    public class RewardInfo
    {
        public uint m_beginRank;
        public uint m_endRank;
        public uint m_maxStage;
        public RewardItem[] m_RewardItems = new RewardItem[5];
    }

    /// <summary>
    /// Writes rank and points, then, for each bracket that contains rank, finds the highest tier
    /// whose needScore the points reach and shows its rewards plus the next tier's. If several
    /// brackets contain rank, the last one's values stay; if no bracket or tier matches, the reward
    /// labels and icons keep their earlier content.
    /// </summary>
    private void SetWeekStr( uint rank, uint point, List<RewardInfo> infoList, uint itemID, uint color = 0, byte typeID = 0, string sptName = "", string bgName = "")
    {
        labs[1].text = rank.ToString();
        labs[3].text = point.ToString();

        for (int i = 0; i < infoList.Count; i++)
        {
            if( rank >= infoList[i].m_beginRank &&
                rank <= infoList[i].m_endRank )
            {
                // Example: needScores 0, 100, 300 with m_maxStage 3 and 150 points. j=2 fails, j=1
                // matches, so tier 1 is current and tier 2 (300) is shown as next.
                for (int j = (int)infoList[i].m_maxStage - 1; j >= 0; j--)
                {
                    if (point >= infoList[i].m_RewardItems[j].m_needScore)
                    {
                        labs[5].text = infoList[i].m_RewardItems[j].m_diamondNum.ToString();
                        labs[6].text = infoList[i].m_RewardItems[j].m_velvetNum.ToString();
                        labs[7].text = infoList[i].m_RewardItems[j].m_arenaNum.ToString();
                        // A zero stone count hides the current-tier icon and its count label;
                        // otherwise the icon gets the given item id, color and type, with the
                        // stone count.
                        if (infoList[i].m_RewardItems[j].m_stoneNum > 0)
                        {
                            // Enum.Parse of typeID's decimal text gives the EIconType member whose
                            // numeric value equals typeID.
                            iconItems[0].SetIconData(new IconData(0, itemID, color, (EIconType)System.Enum.Parse(
                                                typeof(EIconType), typeID.ToString()), infoList[i].m_RewardItems[j].m_stoneNum),"Lv.");
                            iconItems[0].transform.Find("Sprite").GetComponent<UISprite>().spriteName = bgName;
                            UISprite sptTag = iconItems[0].transform.Find("tag").GetComponent<UISprite>();
                            sptTag.spriteName = sptName;
                            // The tag sprite is shown only when sptName is non-empty; the same
                            // rule applies to the next-tier icon below.
                            NGUITools.SetActive(sptTag.gameObject, sptName == string.Empty ? false : true);
                            labs[4].transform.Find("LabStoneNum").GetComponent<UILabel>().text = "x" + infoList[i].m_RewardItems[j].m_stoneNum;
                            NGUITools.SetActive(iconItems[0].gameObject, true);
                            NGUITools.SetActive(labs[4].transform.Find("LabStoneNum").gameObject, true);
                        }
                        else
                        {
                            NGUITools.SetActive(iconItems[0].gameObject, false);
                            NGUITools.SetActive(labs[4].transform.Find("LabStoneNum").gameObject, false);
                        }

                        // The next-tier block is shown only when a higher tier exists. For the top
                        // tier (j = m_maxStage - 1, e.g. j=2 with 3 tiers), labs[8] is hidden.
                        if (j < infoList[i].m_maxStage - 1)
                        {
                            NGUITools.SetActive(labs[8].gameObject, true);
                            // The %d in the kept template becomes the next tier's score wrapped in
                            // NGUI color markup, so 300 gives "[FDA63B]300[-]".
                            labs[8].text = _strList[3].Replace("%d", "[FDA63B]" + infoList[i].m_RewardItems[j+1].m_needScore + "[-]");
                            labs[9].text = infoList[i].m_RewardItems[j+1].m_diamondNum.ToString();
                            labs[10].text = infoList[i].m_RewardItems[j+1].m_velvetNum.ToString();
                            labs[11].text = infoList[i].m_RewardItems[j+1].m_arenaNum.ToString();
                            iconItems[1].SetIconData(new IconData(0, itemID, color, (EIconType)System.Enum.Parse(
                                                typeof(EIconType), typeID.ToString()), infoList[i].m_RewardItems[j+1].m_stoneNum),"Lv.");
                            iconItems[1].transform.Find("Sprite").GetComponent<UISprite>().spriteName = bgName;
                            UISprite sptNextTag = iconItems[1].transform.Find("tag").GetComponent<UISprite>();
                            sptNextTag.spriteName = sptName;
                            NGUITools.SetActive(sptNextTag.gameObject, sptName == string.Empty ? false : true);
                            labs[8].transform.Find("LabStoneNum").GetComponent<UILabel>().text = "x" + infoList[i].m_RewardItems[j+1].m_stoneNum;
                        }
                        else
                        {
                            NGUITools.SetActive(labs[8].gameObject, false);
                        }
                        // Stops at the first, and so highest, matching tier; the outer loop still
                        // goes on through the remaining brackets.
                        break;
                    }
                }
            }
        }
    }
    
    private class CItem
    {
        public UILabel m_lv;
        public UILabel m_name;
        public UILabel m_power;
        public UIIconComponent[] m_formation = new UIIconComponent[4];
    }
}
