/*
 * Drives a leaderboard panel built on the UIMaster base. Init wires the click handlers, caches the
 * localized strings from its arguments and builds keyStr, which maps each sort type to its
 * caption. Clicking a tab (OnMenuClick, then SetState) swaps which tab looks selected and asks for
 * data through m_send. BindData takes the reply, fills the player's own rank block and reward
 * slots, and binds the rows of the looping scroll view. OnItemChange refills a row whenever the
 * scroll view rebinds it, reading the list that BindData stored. Init has to run before BindData
 * or ShowReward, because the atlases, _strList and keyStr are only set there.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Of the UIMaster lifecycle overrides, only OnClose does any work; the rest are empty, and OnStart
/// yields once and then ends.
/// </summary>
public class UIBillboardComponent : UIMaster 
{
	/// <summary>
	/// Labels are addressed by fixed index, up to labs[30], so the inspector order has to match.
	/// Reward amount labels are labs[15 + i] for reward slot i.
	/// </summary>
	public UILabel[] labs;
    /// <summary>
    /// Entries 0 and 1 are the two tab buttons handled by OnMenuClick. Entries 3 and 4 both get the
    /// handler passed as _args[3].
    /// </summary>
    public UIEventListener[] listener;
    /// <summary>
    /// Init gives all six entries the handler from _args[1]. SetState parses the names of entries 0
    /// and 3 as bytes, so those names must be numeric.
    /// </summary>
    public UIEventListener[] sortFilter;
    /// <summary>
    /// Slots 0 to 3 show reward icons in BindData, and slot 4 is switched on according to the
    /// m_IsGet flag.
    /// </summary>
    public UISprite[] rewards;
    /// <summary>
    /// SetState shows exactly one of tags[0] and tags[1], chosen by the clicked tab.
    /// </summary>
    public Transform[] tags;
    public GameObject detail;
    /// <summary>
    /// Looked up by scene object name in Init. Item sprites in BindData and ShowReward come from
    /// this atlas.
    /// </summary>
    private UIAtlas m_itemIcon;
    /// <summary>
    /// Used for rewards whose atlas name is "button", and for every currency icon in ShowReward.
    /// </summary>
    private UIAtlas m_button;
    /// <summary>
    /// BindData sets this before rows are filled, and the row labels use it as the keyStr key.
    /// </summary>
    public uint curSortType = 1;
    /// <summary>
    /// Isself compares row guids with this, and matching rows get the highlighted background
    /// sprite.
    /// </summary>
    public System.Guid Roleguid = Guid.Empty;
    /// <summary>
    /// Sprite names for the MingCi badge of row indexes 0, 1 and 2, indexed by the row index.
    /// </summary>
    private string[] m_Mc = {"frist","secend","three"};
    /// <summary>
    /// Comes from _args[0] in Init. Entries up to index 26 are read, so the list needs at least 27
    /// strings.
    /// </summary>
    private List<string> _strList = new List<string>();
    private List<SortData> _itemList = new List<SortData>();
    /// <summary>
    /// The caller fills this before ShowReward, which reads at most seven rules.
    /// </summary>
    public List<RewardRule> _rewardRuleList = new List<RewardRule>();
    /// <summary>
    /// Keys are boxed ints (1, 2, 3, 11 to 17 and 24). A boxed int never equals a boxed uint, so
    /// every lookup casts the sort type to int first. An unknown key returns null, which turns into
    /// an empty caption when concatenated.
    /// </summary>
    private Hashtable keyStr = new Hashtable();
    /// <summary>
    /// Pressed buttons snap to this scale and BtnClickScale tweens them back to Vector3.one.
    /// </summary>
    private Vector3 scaleVector = new Vector3(0.92f, 0.92f, 1f);
    public UILabel m_timeover;

    #region A Series Functions
	
    protected override void OnAwake()
    {

    }
    protected override void OnShow(params object[] _args)
    {

    }
    protected override System.Collections.IEnumerator OnStart() 
	{
        yield return true;
    }
    protected override void OnUpdate()
    {

    }
    /// <summary>
    /// _args[0] must be a CloseCallback; it is always called with false, and a missing or wrong
    /// argument throws.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }
    protected override void OnBeginDestroy()
    {

    }
	protected override void OnReShow()
	{
		
	}

#endregion

    /// <summary>
    /// callbackDic must hold an EventDelegate.Callback under "Close". _args[0] is the string list,
    /// _args[1] the sort filter handler, _args[3] the handler for listener 3 and 4, and _args[4]
    /// the row icon handler. Calling Init twice on one instance throws, because keyStr.Add rejects
    /// duplicate keys.
    /// </summary>
    public void Init(Hashtable callbackDic, params object[] _args)
    {
        // GameObject.Find returns null if no object with this name is active, and GetComponent
        // then throws, so both atlas instances must already be in the scene.
        m_itemIcon = GameObject.Find("Atlas_Items(Clone)").GetComponent<UIAtlas>();
        m_button = GameObject.Find("UIButton(Clone)").GetComponent<UIAtlas>();
        EventDelegate.Add(btnClose.onClick, (EventDelegate.Callback)callbackDic["Close"]);

        // Only the tabs go through OnMenuClick, which toggles their look before it requests data.
        listener[0].onClick = OnMenuClick;
        listener[1].onClick = OnMenuClick;
		listener[3].onClick = (UIEventListener.VoidDelegate)_args [3];
		listener[4].onClick = (UIEventListener.VoidDelegate)_args [3];
        m_showInfo = (UIEventListener.VoidDelegate)_args[4];
        // Assumes sortFilter has at least six entries; a shorter array throws
        // IndexOutOfRangeException.
        for (byte i = 0; i < 6; i++)
        {
            sortFilter[i].onClick = (UIEventListener.VoidDelegate)_args[1];
        }
        //筛选排行榜类型
        _strList = (List<string>)_args[0];
        // Labels 5/6 and 7/8 are pairs that get the same text, one for each tab layout.
        labTitle.text = _strList[0];
        labs[5].text = _strList[1];
        labs[6].text = _strList[1];
        labs[7].text = _strList[2];
        labs[8].text = _strList[2];

        labs[0].text = _strList[3];
        labs[1].text = _strList[4];
        labs[2].text = _strList[5];
		// labs[30] and key 24 both use _strList[24], so the title of sort type 24 and its label
		// match.
		labs[30].text = _strList[24];
        labs[11].text = _strList[22];
        labs[12].text = _strList[9];
        labs[21].text = _strList[8] + ":";
        labs[24].text = _strList[8] + ":";

        // Sort types 1 to 3 reuse the captions already shown on labs[0] to labs[2]. Type 13 onward
        // skips _strList[8] and _strList[9], which other labels use.
        keyStr.Add(1, _strList[3]);
        keyStr.Add(2, _strList[4]);
        keyStr.Add(3, _strList[5]);
        keyStr.Add(11, _strList[6]);
        keyStr.Add(12, _strList[7]);
		keyStr.Add(13, _strList[10]);
		keyStr.Add(14, _strList[11]);
		keyStr.Add(15, _strList[12]);
		keyStr.Add(16, _strList[13]);
		keyStr.Add(17, _strList[14]);
		keyStr.Add (24,_strList[24]);

    }

	//点击排行榜按钮
    public void OnMenuClick(GameObject go)
    {
        // Flips children 0 and 1 of the clicked tab to switch its selected look, then disables its
        // collider so a selected tab can't be clicked again. SetState flips the other tab back and
        // re-enables it. This only stays consistent if the two tabs start in opposite states.
        BtnClickScale(go);
        NGUITools.SetActive(go.transform.GetChild(0).gameObject, !go.transform.GetChild(0).gameObject.activeSelf);
        NGUITools.SetActive(go.transform.GetChild(1).gameObject, !go.transform.GetChild(1).gameObject.activeSelf);
        go.collider.enabled = false;
        // A tab named "1" takes the first branch of SetState; any other name takes the second.
        SetState(go.name);
    }
    private void BtnClickScale(GameObject go)
    {
        // For example, a button at scale 1 jumps to 0.92 and grows back to 1 over 0.1 seconds.
        go.transform.localScale = scaleVector;
        TweenScale.Begin(go, 0.1f, Vector3.one);
    }
    /// <summary>
    /// Each branch toggles the other tab, shows its own tag panel and requests the sort type named
    /// by sortFilter[0] or sortFilter[3]. m_send must be assigned by the caller or this throws, and
    /// a non-numeric filter name makes byte.Parse throw.
    /// </summary>
    public void SetState(string stateID)
    {
        if (stateID == "1")
        {
            NGUITools.SetActive(listener[1].transform.GetChild(0).gameObject, !listener[1].transform.GetChild(0).gameObject.activeSelf);
            NGUITools.SetActive(listener[1].transform.GetChild(1).gameObject, !listener[1].transform.GetChild(1).gameObject.activeSelf);
            NGUITools.SetActive(tags[0].gameObject, true);
            NGUITools.SetActive(tags[1].gameObject, false);
            listener[1].collider.enabled = true;
			m_send(byte.Parse(sortFilter[0].name));

        }
        else
        {
            NGUITools.SetActive(listener[0].transform.GetChild(0).gameObject, !listener[0].transform.GetChild(0).gameObject.activeSelf);
            NGUITools.SetActive(listener[0].transform.GetChild(1).gameObject, !listener[0].transform.GetChild(1).gameObject.activeSelf);
            NGUITools.SetActive(tags[0].gameObject, false);
            NGUITools.SetActive(tags[1].gameObject, true);
            listener[0].collider.enabled = true;
			m_send(byte.Parse(sortFilter[3].name));
        }
    }
	//排行榜排名选中按钮
    public void OnItemChange(GameObject go)
    {
        // Registered through m_scroll.SetDelegate in BindData and called when the scroll view
        // rebinds a row. The row's name is its index into _itemList, so a name outside the list
        // throws.
        if (_itemList != null && _itemList.Count != 0)
        {
            int index = int.Parse(go.name);
            // The player's own row gets the "_1" background variant; every other row is reset to
            // the plain one, which matters because rows are reused.
            if (Isself(_itemList[index].m_guid))
            {
                go.transform.Find("0").GetComponent<UISprite>().spriteName = "uibox_selectsever_1";
            }
            else
            {
                go.transform.Find("0").GetComponent<UISprite>().spriteName = "uibox_selectsever";
            }
            // Each row's icon click goes to the handler from _args[4], with the row's GameObject
            // as the sender.
            go.transform.Find("0").GetComponent<UIIconComponent>().SetIconData(_itemList[index].m_Icon, "Lv.");
            go.transform.Find("0").GetComponent<UIEventListener>().onClick = m_showInfo;
            go.transform.Find("0/NormalRank/Name").GetComponent<UILabel>().text = _itemList[index].m_Name;
            // NormalRank and FactionRank are reset on every rebind, because a reused row may have
            // shown a type 24 entry before.
            NGUITools.SetActive(go.transform.Find("0/NormalRank").gameObject, true);
            NGUITools.SetActive(go.transform.Find("0/FactionRank").gameObject, false);
            // The m_bIsZdl flag chooses between Desc with the zhandouli marker and the plain Value
            // label. Both show "caption:value", and the switch below can override the choice.
            if (_itemList[index].m_bIsZdl)
            {
                NGUITools.SetActive(go.transform.Find("0/NormalRank/zhandouli").gameObject, true);
                NGUITools.SetActive(go.transform.Find("0/NormalRank/Desc").gameObject, true);
                NGUITools.SetActive(go.transform.Find("0/NormalRank/Value").gameObject, false);
                NGUITools.SetActive(go.transform.Find("0/NormalRank/Achieve").gameObject, false);
                NGUITools.SetActive(go.transform.transform.Find("0/NormalRank/Level").gameObject, false);
                NGUITools.SetActive(go.transform.transform.Find("0/NormalRank/num").gameObject, false);
                // For example, curSortType 2 and m_Value 350 give _strList[4] + ":350". An
                // unmapped sort type gives ":350".
                go.transform.Find("0/NormalRank/Desc").GetComponent<UILabel>().text = keyStr[(int)curSortType] + ":" + _itemList[index].m_Value;
            }
            else
            {
                NGUITools.SetActive(go.transform.Find("0/NormalRank/zhandouli").gameObject, false);
                NGUITools.SetActive(go.transform.Find("0/NormalRank/Desc").gameObject, false);
                NGUITools.SetActive(go.transform.Find("0/NormalRank/Value").gameObject, true);
                NGUITools.SetActive(go.transform.Find("0/NormalRank/Achieve").gameObject, false);
                NGUITools.SetActive(go.transform.transform.Find("0/NormalRank/Level").gameObject, false);
                NGUITools.SetActive(go.transform.transform.Find("0/NormalRank/num").gameObject, false);
                go.transform.Find("0/NormalRank/Value").GetComponent<UILabel>().text = keyStr[(int)curSortType] + ":" + _itemList[index].m_Value;
            }

            // m_type 1, 2, 3 and 24 set their own layout. Any other value keeps the layout chosen
            // by m_bIsZdl. Types 2 and 3 show the bare number in num, without the caption.
            switch (_itemList[index].m_type)
            {
                case 1:
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/zhandouli").gameObject, true);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Achieve").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Level").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Desc").gameObject, true);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Value").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/num").gameObject, false);
                    go.transform.Find("0/NormalRank/Desc").GetComponent<UILabel>().text = keyStr[(int)curSortType] + ":" + _itemList[index].m_Value;
                    break;
                case 2:
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/zhandouli").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Achieve").gameObject, true);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Level").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Desc").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Value").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/num").gameObject, true);
                    go.transform.Find("0/NormalRank/num").GetComponent<UILabel>().text = _itemList[index].m_Value.ToString();
                    break;
                case 3:
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/zhandouli").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Achieve").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Level").gameObject, true);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Desc").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/Value").gameObject, false);
                    NGUITools.SetActive(go.transform.Find("0/NormalRank/num").gameObject, true);
                    go.transform.Find("0/NormalRank/num").GetComponent<UILabel>().text = _itemList[index].m_Value.ToString();
                    break;
				// Type 24 swaps the whole row to the FactionRank layout. The name goes to
				// FactionName, and the prefixed m_Icon.m_num and m_Value go to FactionLv and
				// PersonNum.
				case 24:
					NGUITools.SetActive(go.transform.Find("0/NormalRank").gameObject, false);
					NGUITools.SetActive(go.transform.Find("0/FactionRank").gameObject, true);
					go.transform.Find("0/FactionRank/FactionName").GetComponent<UILabel>().text = _itemList[index].m_Name;
					go.transform.Find("0/FactionRank/FactionLv").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("FACTION_RANK_LEVEL") + _itemList[index].m_Icon.m_num;
					go.transform.Find("0/FactionRank/PersonNum").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("FACTION_RANK_PERSONNUM") + _itemList[index].m_Value;
					break;
            }

            // Indexes 0 to 2 show a badge sprite instead of text. From index 3 on, RankNum shows
            // index + 1, so index 7 reads "8".
            if (index >= 0 && index <= 2)
            {
                go.transform.Find("0/RankNum").gameObject.SetActive(false);
                go.transform.Find("0/MingCi").GetComponent<UISprite>().spriteName = m_Mc[index];
                go.transform.Find("0/MingCi").gameObject.SetActive(true);
            }
            else
            {
                go.transform.Find("0/MingCi").gameObject.SetActive(false);
                go.transform.Find("0/RankNum").gameObject.SetActive(true);
                go.transform.Find("0/RankNum").GetComponent<UILabel>().text = index >= 0 && index <= 2 ? (index + 1).ToString() : (index + 1).ToString();
            }
        }

    }
    /// <summary>
    /// Called with each server reply. m_DailySortList needs at least two entries, whose keyStr
    /// captions become labs[3] and labs[4]. curSortType is set here before any row reads it.
    /// </summary>
    public void BindData(uint m_SortType, List<SortData> m_List, uint m_Rank, bool m_IsGet, List<byte> m_DailySortList, List<RewardItem> m_reward, uint m_value)
    {
        m_scroll.GetComponent<UIGrid>().Reposition();
        m_scroll.m_scrollView.ResetPosition();
        curSortType = m_SortType;
        labs[3].text = (string)keyStr[(int)m_DailySortList[0]];
        labs[4].text = (string)keyStr[(int)m_DailySortList[1]];
        labs[9].text = _strList[22];
        // Types 1 to 3 and type 24 share labs[10], labs[25] and labs[26] for the player's own
        // rank. Every other type writes labs[13], labs[22]/labs[28] and labs[23]/labs[29].
        if (0 < m_SortType && m_SortType < 4)
        {
            labs[10].text = m_Rank.ToString();
            labs[25].text = keyStr[(int)m_SortType] + ":";
            labs[26].text = m_value.ToString();
        }
		else if(m_SortType == 24)
		{
			// Rank 0 for type 24 shows "--" in both the rank and value labels, and labs[9] and
			// labs[25] switch to the strings of that type.
			if(m_Rank == 0)
			{
				labs[10].text = "--";
				labs[26].text = "--";
			}
			else
			{
				labs[10].text = m_Rank.ToString();
				labs[26].text = m_value.ToString();
			}
			
			labs[9].text = _strList[25];
			labs[25].text = _strList[26] + ":";
		}
        else
        {
            labs[13].text = m_Rank.ToString();
            labs[22].text = keyStr[(int)m_SortType] + ":";
            labs[28].text = keyStr[(int)m_SortType] + ":";
            labs[23].text = m_value.ToString();
            labs[29].text = m_value.ToString();
        }
        // Rank 0 or above 100 counts as off the board and shows the gap text. For example, if the
        // last entry has 500, m_value is 420 and the list has 100 entries, the gap is 80, and %s1
        // and %s2 become "80" and "100". A value at or above the last entry gives gap 0.
        if (m_Rank > 100 || m_Rank == 0)
        {
            if (m_List != null && m_List.Count != 0)
            {
                uint gap = 0;
                if (m_List[m_List.Count - 1].m_Value > m_value)
                {
                    gap = m_List[m_List.Count - 1].m_Value - m_value;
                }
                // gap is a uint, so this check never changes it; the real clamp is the comparison
                // above.
                gap = gap > 0 ? gap : 0;
                labs[27].text = _strList[23].Replace("%s1", gap.ToString()).Replace("%s2", m_List.Count.ToString());
            }
            // Off the board, the reward marker and labs[21]/labs[22] are hidden, and labs[28]
            // carries the caption instead.
            NGUITools.SetActive(rewards[4].gameObject, false);
            NGUITools.SetActive(labs[27].gameObject, true);
            NGUITools.SetActive(labs[21].gameObject, false);
            NGUITools.SetActive(labs[22].gameObject, false);
            NGUITools.SetActive(labs[28].gameObject, true);
        }
        else
        {
            NGUITools.SetActive(labs[27].gameObject, false);
            // On the board, rewards[4] is shown only when m_IsGet is true.
            NGUITools.SetActive(rewards[4].gameObject, m_IsGet);
            NGUITools.SetActive(labs[21].gameObject, true);
            NGUITools.SetActive(labs[22].gameObject, true);
            NGUITools.SetActive(labs[28].gameObject, false);
            // Reward entries beyond the number of sprite slots are skipped.
            for (int i = 0; i < m_reward.Count; i++)
            {
                if (i >= rewards.Length)
                {
                    continue;
                }
                // The atlas name "button" selects the button atlas and any other name selects the
                // item atlas. A sprite name that parses as an int, such as "10023", is then put on
                // the item atlas regardless.
                rewards[i].atlas = m_reward[i].m_atlasName == "button" ? m_button : m_itemIcon;
                rewards[i].spriteName = m_reward[i].m_spriteName;
                int itemId = 0;
                if (int.TryParse(m_reward[i].m_spriteName, out itemId))
                {
                    rewards[i].atlas = GameObject.Find("Atlas_Items(Clone)").GetComponent<UIAtlas>();
                }
                
                labs[15 + i].text = m_reward[i].m_acoumt.ToString();
                // This is always true inside the loop, so it only switches the slot on. Slots left
                // over from a longer earlier reward list are hidden below.
                NGUITools.SetActive(rewards[i].gameObject, i < m_reward.Count);
            }
            // rewards[4] is the "got" marker, not a reward slot.
            for (int i = m_reward.Count; i < 4; i++)
            {
                NGUITools.SetActive(rewards[i].gameObject, false);
            }
        }
        //排行榜数据
        if (m_List != null && m_List.Count != 0)
        {
            // Stores the reference so that later OnItemChange calls read this reply. The loop
            // below fills the rows that already exist the same way OnItemChange does, so changes
            // to row layout belong in both places.
            _itemList = m_List;
            m_scroll.UpdateListItem(m_List.Count);
            m_scroll.SetDelegate(OnItemChange, null);
            List<UIWidget> itemList = m_scroll.GetItemList();

            for (int i = 0; i < itemList.Count; i++)
            {
                // Rows past the list are left to UpdateListItem, which hides them; the grid
                // reposition and scroll reset at the end still run.
                if (i >= m_List.Count)
                {
                    break;
                }
                // The row name, not i, gives the data index, because rows of the looping view can
                // be bound to any position.
                int index = int.Parse(itemList[i].name);
                if (Isself(m_List[index].m_guid))
                {
                    itemList[i].transform.Find("0").GetComponent<UISprite>().spriteName = "uibox_selectsever_1";
                }
                else
                {
                    itemList[i].transform.Find("0").GetComponent<UISprite>().spriteName = "uibox_selectsever";
                }
                itemList[i].transform.Find("0").GetComponent<UIIconComponent>().SetIconData(m_List[index].m_Icon, "Lv.");
                itemList[i].transform.Find("0").GetComponent<UIEventListener>().onClick = m_showInfo;
                itemList[i].transform.Find("0/NormalRank/Name").GetComponent<UILabel>().text = m_List[index].m_Name;
                NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank").gameObject, true);
                NGUITools.SetActive(itemList[i].transform.Find("0/FactionRank").gameObject, false);
                // _itemList refers to m_List here, after the assignment above.
                if (_itemList[index].m_bIsZdl)
                {
                    NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/zhandouli").gameObject, true);
                    NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Desc").gameObject, true);
                    NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Value").gameObject, false);
                    itemList[i].transform.Find("0/NormalRank/Desc").GetComponent<UILabel>().text = keyStr[(int)curSortType] + ":" + _itemList[index].m_Value;
                }
                else
                {
                    NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/zhandouli").gameObject, false);
                    NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Desc").gameObject, false);
                    NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Value").gameObject, true);
                    itemList[i].transform.Find("0/NormalRank/Value").GetComponent<UILabel>().text = keyStr[(int)curSortType] + ":" + _itemList[index].m_Value;
                }

                // Same per-type override as in OnItemChange: types 1 to 3 choose the NormalRank
                // child, and type 24 switches to FactionRank.
                switch (_itemList[index].m_type)
                {
                    case 1:
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/zhandouli").gameObject, true);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Achieve").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Level").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Desc").gameObject, true);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Value").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/num").gameObject, false);
                        itemList[i].transform.Find("0/NormalRank/Desc").GetComponent<UILabel>().text = keyStr[(int)curSortType] + ":" + _itemList[index].m_Value;
                        break;
                    case 2:
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/zhandouli").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Achieve").gameObject, true);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Level").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Desc").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Value").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/num").gameObject, true);
                        itemList[i].transform.Find("0/NormalRank/num").GetComponent<UILabel>().text = _itemList[index].m_Value.ToString();
                        break;
                    case 3:
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/zhandouli").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Achieve").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Level").gameObject, true);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Desc").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/Value").gameObject, false);
                        NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank/num").gameObject, true);
                        itemList[i].transform.Find("0/NormalRank/num").GetComponent<UILabel>().text = _itemList[index].m_Value.ToString();
                        break;
					case 24:
					NGUITools.SetActive(itemList[i].transform.Find("0/NormalRank").gameObject, false);
					NGUITools.SetActive(itemList[i].transform.Find("0/FactionRank").gameObject, true);
					itemList[i].transform.Find("0/FactionRank/FactionName").GetComponent<UILabel>().text = _itemList[index].m_Name;
					itemList[i].transform.Find("0/FactionRank/FactionLv").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("FACTION_RANK_LEVEL") + _itemList[index].m_Icon.m_num;
					itemList[i].transform.Find("0/FactionRank/PersonNum").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("FACTION_RANK_PERSONNUM") + _itemList[index].m_Value;
					break;
                }

                // Same badge rule as in OnItemChange: indexes 0 to 2 use m_Mc sprites, and later
                // indexes show index + 1 as text.
                if (index >= 0 && index <= 2)
                {
                    itemList[i].transform.Find("0/RankNum").gameObject.SetActive(false);
                    itemList[i].transform.Find("0/MingCi").GetComponent<UISprite>().spriteName = m_Mc[index];
                    itemList[i].transform.Find("0/MingCi").gameObject.SetActive(true);
                }
                else
                {
                    itemList[i].transform.Find("0/MingCi").gameObject.SetActive(false);
                    itemList[i].transform.Find("0/RankNum").gameObject.SetActive(true);
                    itemList[i].transform.Find("0/RankNum").GetComponent<UILabel>().text = index >= 0 && index <= 2 ? (index + 1).ToString() : (index + 1).ToString();
                }
            }
        }
        // Runs again after the rows are filled, so the grid lays out the final set and the view
        // scrolls back to the top.
        m_scroll.GetComponent<UIGrid>().Reposition();
        m_scroll.m_scrollView.ResetPosition();
    }

    /// <summary>
    /// Row ownership is decided only by guid equality with Roleguid.
    /// </summary>
    private bool Isself(Guid _guid)
    {
        if(_guid == Roleguid)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// The caller assigns m_send and gets the sort type parsed from a sortFilter name when a tab is
    /// chosen.
    /// </summary>
    public delegate void SendSort(byte index);
    public SendSort m_send;
    /// <summary>
    /// Set from _args[4] in Init and attached to each row icon's onClick.
    /// </summary>
    private UIEventListener.VoidDelegate m_showInfo;
    public UIButton btnClose;
    /// <summary>
    /// The looping scroll view; BindData uses its UIGrid, its m_scrollView, UpdateListItem and
    /// GetItemList.
    /// </summary>
    public LoopScrollView_ZX m_scroll;
    public UILabel labTitle;
    /// <summary>
    /// Fills the reward rule panel under labs[19]. Rule i writes the child named i, and its icons
    /// go to the children named "i/0", "i/1" and so on. The loop stops at seven rules, or returns
    /// early when _rewardRuleList is shorter.
    /// </summary>
    public void ShowReward()
    {
        labs[14].text = _strList[17];
        // The strings hold a literal backslash followed by n, and this turns each pair into a real
        // line break.
        labs[18].text =   _strList[19].Replace("\\n", "\n");
		labs[19].text = _strList[18];
        labs[20].text = _strList[21].Replace("\\n", "\n");
        string formatStr = _strList[20];
        byte count;
        UISprite sp = labs[19].transform.Find("0/0").GetComponent<UISprite>();
        for (byte i = 0; i <= 6; i++ )
        {
            // count is the next free icon slot within rule i and restarts at 0 for each rule.
            count = 0;
            if (i >= _rewardRuleList.Count)
            {
                return;
            }
            // formatStr's "%s" becomes the rank text of this rule, such as "4-10".
            labs[19].transform.Find(i.ToString()).GetComponent<UILabel>().text = formatStr.Replace("%s", FormatStr(i));
            // Non-zero rewards take slots in a fixed order: diamond, gold, exp, honor, huiji,
            // arena, phy, enery, then items. Each one sets the sprite and its Num label, switches
            // the slot on and advances count.
            if (_rewardRuleList[i].m_diamond != 0)
            {
                sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                sp.atlas = m_button;
                sp.spriteName = "ui_gem";
                sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_diamond.ToString();
                NGUITools.SetActive(sp.gameObject, true);
                count++;
            }
            if (_rewardRuleList[i].m_gold != 0)
            {
                sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                sp.atlas = m_button;
                sp.spriteName = "ui_gold";
                sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_gold.ToString();
                NGUITools.SetActive(sp.gameObject, true);
                count++;
            }
            if (_rewardRuleList[i].m_exp != 0)
            {
                sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                sp.atlas = m_button;
                sp.spriteName = "exp";
                sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_exp.ToString();
                NGUITools.SetActive(sp.gameObject, true);
                count++;
            }
            if (_rewardRuleList[i].m_honor != 0)
            {
                sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                sp.atlas = m_button;
                sp.spriteName = "ui_honor";
                sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_honor.ToString();
                NGUITools.SetActive(sp.gameObject, true);
                count++;
            }
            if (_rewardRuleList[i].m_huiji != 0)
            {
                sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                sp.atlas = m_button;
                sp.spriteName = "ui_panda";
                sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_huiji.ToString();
                NGUITools.SetActive(sp.gameObject, true);
                count++;
            }
            if (_rewardRuleList[i].m_arena != 0)
            {
                sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                sp.atlas = m_button;
                sp.spriteName = "ui_arena";
                sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_arena.ToString();
                NGUITools.SetActive(sp.gameObject, true);
                count++;
            }
            if (_rewardRuleList[i].m_phy != 0)
            {
                sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                sp.atlas = m_button;
                sp.spriteName = "ui_button_leg";
                sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_phy.ToString();
                NGUITools.SetActive(sp.gameObject, true);
                count++;
            }
            if (_rewardRuleList[i].m_enery != 0)
            {
                sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                sp.atlas = m_button;
                sp.spriteName = "ui_energy";
                sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_enery.ToString();
                NGUITools.SetActive(sp.gameObject, true);
                count++;
            }
            // m_items is read in pairs: even positions are item ids used as sprite names, odd
            // positions are amounts. For example, {1001, 5} shows sprite "1001" with "5". An odd
            // trailing id sets a sprite but never switches the slot on or advances count.
            if (_rewardRuleList[i].m_items.Length != 0)
            {
                for (byte y = 0; y < _rewardRuleList[i].m_items.Length; y++)
                {
                    if (y % 2 == 0)
                    {
                        sp = labs[19].transform.Find(i + "/" + count).GetComponent<UISprite>();
                        sp.atlas = m_itemIcon;
                        sp.spriteName = _rewardRuleList[i].m_items[y].ToString();
                    }
                    else
                    {
                        sp.transform.Find("Num").GetComponent<UILabel>().text = _rewardRuleList[i].m_items[y].ToString();
                        NGUITools.SetActive(sp.gameObject, true);
                        count++;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Indexes 0 to 2 show a single rank. Later indexes show a range that starts one after the
    /// previous rule's rank. With ranks 1, 2, 3, 10 and 50, index 3 gives "4-10" and index 4 gives
    /// "11-50", so rules must be ordered by ascending m_rank.
    /// </summary>
    private string FormatStr(byte _index)
    {
        string rankText = string.Empty;
        if (0 <= _index && _index <= 2 )
        {
            rankText = _rewardRuleList[_index].m_rank.ToString();
        }
        else
        {
            rankText = (_rewardRuleList[_index - 1].m_rank + 1) + "-" + _rewardRuleList[_index].m_rank;
        }
        return rankText;
    }

    /// <summary>
    /// One leaderboard row. m_type chooses the row layout (1, 2, 3 or 24), and m_Value is the
    /// number shown for the row.
    /// </summary>
    public class SortData
    {
        public Guid m_guid;
        public string m_Name;
        public CustomData_ZX.IconData m_Icon;
        public UInt32 m_Value;
        public bool m_bIsZdl;
        public UInt32 m_type;
        public SortData(Guid _guid, string _name, UInt32 _icon, byte _quality, UInt32 _lv, UInt32 _value,bool bIsZdl,UInt32 _type)
        {
            m_guid = _guid;
            m_Name = _name;
            // Icon id, quality and level are wrapped into IconData with EIconType.MONSTER and 0 as
            // the first argument.
            m_Icon = new CustomData_ZX.IconData(0, _icon, _quality, CustomData_ZX.EIconType.MONSTER, _lv);
            m_Value = _value;
            m_bIsZdl = bIsZdl;
            m_type = _type;
        }
    }
    /// <summary>
    /// One reward for the player's own rank. m_atlasName "button" chooses the button atlas, and
    /// m_acoumt is shown as the amount.
    /// </summary>
    public class RewardItem
    {
        public string m_atlasName;
        public string m_spriteName;
        public uint m_acoumt;
        public RewardItem(){}
    }
    /// <summary>
    /// One reward bracket: m_rank is its last rank. Each non-zero currency field takes an icon
    /// slot, and m_items holds id and amount pairs.
    /// </summary>
    public class RewardRule
    {
        public UInt32 m_rank;
        public UInt32 m_diamond;
        public UInt32 m_gold;
        public UInt32 m_exp;
        public UInt32 m_honor;
        public UInt32 m_huiji;
        public UInt32 m_arena;
        public UInt32 m_phy;
        public UInt32 m_enery;
        public UInt32[] m_items;
        public RewardRule() { }
    }
}
