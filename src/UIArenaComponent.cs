/*
 * Drives an arena screen. Init binds the caller's button callbacks from a Hashtable and fills
 * static labels from a string list. SetOur and SetEnemy fill the player's team and up to three
 * opponents, and UpdateData shows weekly points, the current reward tier, the next tier and the
 * weekly rank. OnUpdate advances a local clock from the start time given to Init and redraws a
 * countdown to the next full hour about once per second. The labs array is addressed by fixed
 * indexes, so its inspector order must match them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIArenaComponent : UIMaster {
    public UILabel[] labs;
    public UIButton[] btns;
    public UIIconComponent[] m_our = new UIIconComponent[4];
    public UILabel m_tishi_weishagnbang;

    /// <summary>
    /// One arena participant: the first partner supplies the level text and the head icon, and a
    /// weekly rank of 0 is shown as not ranked.
    /// </summary>
    public class ItemData
    {
        public string m_Name;
        public uint m_ZhanLi;
        public List<CustomData_ZX.IconData> m_Partner = new List<CustomData_ZX.IconData>();
        public uint m_RankWeek = 0;
        public uint m_PintWeek = 0;
        public ItemData(string _name, uint _zhanli, List<CustomData_ZX.IconData> _partner, uint _rankWeek = 0,uint _pointWeek = 0)
        {
            m_Name = _name;
            m_ZhanLi = _zhanli;
            m_Partner = _partner;
            m_RankWeek = _rankWeek;
            m_PintWeek = _pointWeek;
        }
    }

    public class RewardItem
    {
        public uint m_beginScore;
        public uint m_endScore;
        public uint m_diamondNum;
        public uint m_velvetNum;
        public uint m_arenaNum;
    }

    private class ChallengeList
    {
        public UIButton btnChallenge;
        public UIButton btnHeadImg;
        public UIWidget widInfo;
        public UILabel labFightPowerValue;
        public UILabel labLevelNum;
        public UILabel labName;
        public UILabel labRankValue;
        public UILabel labRankValue1;
    }

    public UIIconComponent sptPlayerHead;

    private ChallengeList[] m_enemy = new ChallengeList[3];
    public UIPanel pPlayInfo;
    public UILabel labWeekInfo;

    public UIWidget widChalleng;
    public UIButton btnClose;
    public UIPanel pMask;
    public UILabel labTitle;

    private string strTips1 = string.Empty;
    private string strTips2 = string.Empty;
    private string strNextTier = string.Empty;

    public UIIconComponent[] iconList = new UIIconComponent[4];
    private string m_weishangbang = string.Empty;
    private DateTime m_startTime;
    private DateTime _hourLater;
    private DateTime _next;
    private DateTime lastTime;
    private TimeSpan _diff;

    protected override void OnAwake()
    {
        
        // Each opponent slot must exist under widChalleng as a child named "0", "1" or "2" holding
        // BtnChallenge, Head and Info. Info must hold the value labels found below.
        for (int i = 0; i < 3; ++i)
        {
            m_enemy[i] = new ChallengeList();
            m_enemy[i].btnChallenge = widChalleng.transform.Find(i + "/BtnChallenge").GetComponent<UIButton>();
            m_enemy[i].btnHeadImg = widChalleng.transform.Find(i + "/Head").GetComponent<UIButton>();
            m_enemy[i].widInfo = widChalleng.transform.Find(i + "/Info").GetComponent<UIWidget>();
            m_enemy[i].labFightPowerValue = m_enemy[i].widInfo.transform.FindChild("FightPowerValue").GetComponent<UILabel>();
            m_enemy[i].labLevelNum = m_enemy[i].widInfo.transform.Find("Level/LevelNum").GetComponent<UILabel>();
            m_enemy[i].labName = m_enemy[i].widInfo.transform.FindChild("Name").GetComponent<UILabel>();
            m_enemy[i].labRankValue = m_enemy[i].widInfo.transform.FindChild("RankValue").GetComponent<UILabel>();
            m_enemy[i].labRankValue1 = m_enemy[i].widInfo.transform.FindChild("RankValue1").GetComponent<UILabel>();
            
        }
    }

    protected override void	OnBeginDestroy()
    {

    }
    /// <summary>
    /// Expects _args[0] to be a CloseCallback and calls it with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        (_args[0] as CloseCallback)(false);
    }
    protected override void	OnReShow()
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
        // Time.deltaTime is in seconds, so the clock moves forward by frame time from the value
        // set in Init.
        m_startTime = m_startTime.AddSeconds(Time.deltaTime);
        if (m_startTime > lastTime.AddSeconds(1))
        {
            lastTime = m_startTime;
            _hourLater = m_startTime.AddHours(1);
            // Cutting the time one hour ahead down to its whole hour gives the next full hour. At
            // 10:42:15 the hour later is 11:42:15 and the next full hour is 11:00:00, so the
            // difference is 17 min 45 s and the label shows "17:45".
            _next = new DateTime(_hourLater.Year, _hourLater.Month, _hourLater.Day, _hourLater.Hour, 0, 0);
            _diff = (_next.Subtract(m_startTime)).Duration();
            labs[10].text = _diff.Minutes.ToString("00") + ":" + (_diff.Seconds ).ToString("00");
        }
    }

    public void Init( Hashtable callbackDic,List<string> strList,DateTime startTime)
    {
        // callbackDic must map each key used here, including Challenge and HeadImg below, to an
        // EventDelegate.Callback.
        EventDelegate.Add(btns[0].onClick, (EventDelegate.Callback)callbackDic["Change"]);
        EventDelegate.Add(btns[1].onClick, (EventDelegate.Callback)callbackDic["BattleRecords"]);
        EventDelegate.Add(btns[2].onClick, (EventDelegate.Callback)callbackDic["Exchange"]);
        EventDelegate.Add(btns[3].onClick, (EventDelegate.Callback)callbackDic["RankList"]);
        EventDelegate.Add(btns[4].onClick, (EventDelegate.Callback)callbackDic["ChangeOhter"]);
        EventDelegate.Add(btnClose.onClick, (EventDelegate.Callback)callbackDic["Close"]);
        EventDelegate.Add(btns[5].onClick, (EventDelegate.Callback)callbackDic["Mask"]);

        // strList entries go to fixed label slots, not in list order. Indexes 0 to 8 fill the
        // first block, and 17 to 23 fill the week info, the title, the tier texts and the
        // not-ranked text, so the list needs at least 24 entries.
        labs[0].text = strList[0];
        labs[1].text = strList[1];
        labs[3].text = strList[2];
        labs[4].text = strList[3];
        labs[5].text = strList[4];
        labs[6].text = strList[5];
        labs[7].text = strList[6];
        labs[9].text = strList[7];
        labs[18].text = strList[8];
        labs[19].text = strList[19];
        labs[21].text = strList[20];
        // UpdateData chooses between strTips1 and strTips2 by _isOpen. strNextTier keeps the raw
        // template with its %d placeholder.
        strTips1 = strList[20];
        labs[24].text = strNextTier = strList[21];
        strTips2 = strList[22];
        labTitle.text = strList[18]; ;
        m_weishangbang = strList[23];
        for (int i = 0; i < 3; i++)
        {
            EventDelegate.Add(m_enemy[i].btnChallenge.onClick, (EventDelegate.Callback)callbackDic["Challenge"]);
            EventDelegate.Add(m_enemy[i].btnHeadImg.onClick, (EventDelegate.Callback)callbackDic["HeadImg"]);
        }
        labs[11].text = strList[1];
        labWeekInfo.text = strList[17];

        // Starting one second early, with lastTime set to the same value, delays the first
        // countdown redraw until just over one second of frame time has passed.
        m_startTime = startTime.AddSeconds(-1);
        lastTime = m_startTime;
    }
    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
    /// <summary>
    /// With 2 partners, icons 0 and 1 are filled and shown, and icons 2 and 3 are hidden.
    /// </summary>
    public void SetOur(ItemData _data)
    {
        labs[2].text = _data.m_ZhanLi.ToString();
        for (int i = 0; i < m_our.Length; i++)
        {
            if (i < _data.m_Partner.Count)
            {
                m_our[i].SetIconData(_data.m_Partner[i], "Lv.");
            }
            NGUITools.SetActive(m_our[i].gameObject, i < _data.m_Partner.Count);
        }
    }

    public void SetEnemy(uint _rankWeek,uint _pointWeek,List<ItemData> _data, List<RewardItem> _rewardList,byte _isOpen = 0)
    {
        for (int i = 0; i < m_enemy.Length; i++)
        {
            if (i < _data.Count)
            {
                m_enemy[i].labName.text = _data[i].m_Name;
                // Every opponent shown needs at least one partner, because partner 0 supplies the
                // level text and the head icon.
                m_enemy[i].labLevelNum.text = "Lv." + _data[i].m_Partner[0].m_num.ToString();
                m_enemy[i].labFightPowerValue.text = _data[i].m_ZhanLi.ToString();
                m_enemy[i].btnHeadImg.transform.FindChild("HeadImg").GetComponent<UIIconComponent>().SetIconData(_data[i].m_Partner[0],"Lv.");
                if (_data[i].m_RankWeek == 0)
                {
                    m_enemy[i].labRankValue.text = string.Empty;
                    m_enemy[i].labRankValue1.text = m_weishangbang;
                }
                else
                {
                    m_enemy[i].labRankValue.text = _data[i].m_RankWeek.ToString();
                    m_enemy[i].labRankValue1.text = string.Empty;
                }
                
            }
            // The whole slot is shown or hidden through the challenge button's parent. With two
            // opponents, the third slot is hidden and keeps its old text.
            NGUITools.SetActive(m_enemy[i].btnChallenge.transform.parent.gameObject, i < _data.Count);
        }
        UpdateData(_rankWeek, _pointWeek, _rewardList, _isOpen);
    }

    /// <summary>
    /// Fills the detail panel for one opponent. Unlike SetEnemy, it prints the rank number even
    /// when the rank is 0, and it works over four icon slots.
    /// </summary>
    public void ShowEnemyInfo(ItemData item)
    {
        labs[15].text = item.m_Name;
        labs[16].text = "Lv." + item.m_Partner[0].m_num.ToString();
        labs[12].text = item.m_ZhanLi.ToString();
        labs[17].text = item.m_RankWeek.ToString();
        for (int i = 0; i < 4; i++)
        {
             if (i < item.m_Partner.Count)
             {
                 iconList[i].SetIconData(item.m_Partner[i], "Lv.");
             }
            NGUITools.SetActive(iconList[i].gameObject, i < item.m_Partner.Count);
        }

        sptPlayerHead.SetIconData(item.m_Partner[0],"Lv.");
    }
    public void UpdateData(uint _rankWeek, uint _pointWeek, List<RewardItem> _rewardList,byte _isOpen = 0)
    {
        labs[20].text = _pointWeek.ToString();
        // Finds the tier whose inclusive range contains the points. With tiers 0–99 and 100–299
        // and 150 points, the second tier's amounts show, and because it is the last tier the
        // next-tier label hides. If several ranges match, the last one wins; if none match, the
        // tier labels keep their earlier text.
        for (int i = 0; i < _rewardList.Count; i++)
        {
            if (_pointWeek >= _rewardList[i].m_beginScore && _pointWeek <= _rewardList[i].m_endScore) 
            {
                if (_isOpen != 0)
                {
                    labs[21].text = strTips1;
                }
                else
                {
                    labs[21].text = strTips2;
                }
                
                labs[22].text = _rewardList[i].m_diamondNum.ToString();
                labs[13].text = _rewardList[i].m_velvetNum.ToString();
                labs[23].text = _rewardList[i].m_arenaNum.ToString();
                if (i != _rewardList.Count - 1)
                {
                    NGUITools.SetActive(labs[24].gameObject, true);
                    labs[25].text = _rewardList[i + 1].m_diamondNum.ToString();
                    labs[14].text = _rewardList[i + 1].m_velvetNum.ToString();
                    labs[26].text = _rewardList[i + 1].m_arenaNum.ToString();
                    // The next tier's start score replaces %d, wrapped in NGUI colour markup. For
                    // a next tier starting at 100, the text contains "[3E89C7]100[-]".
                    labs[24].text = strNextTier.Replace("%d", "[3E89C7]"+_rewardList[i+1].m_beginScore+"[-]");
                }
                else
                {
                    NGUITools.SetActive(labs[24].gameObject, false);
                    // 已经最高级 然后取消此项的显示
                }
            }

        }

        // A weekly rank of 0 hides the rank label and shows the not-ranked text stored by Init.
        if (_rankWeek == 0)
        {
            NGUITools.SetActive(labs[8].gameObject, false);
            NGUITools.SetActive(m_tishi_weishagnbang.gameObject, true);
            m_tishi_weishagnbang.text = m_weishangbang;
        }
        else
        {
            NGUITools.SetActive(labs[8].gameObject, true);
            labs[8].text = Format(_rankWeek.ToString());
            NGUITools.SetActive(m_tishi_weishagnbang.gameObject, false);
        }
    }

    /// <summary>
    /// Puts "A" before each character, so rank "12" becomes "A1A2"; an empty string gives an empty
    /// result.
    /// </summary>
    private string Format(string _value)
    {
        string retVal = string.Empty;
        for (int i = 0; i < _value.Length; ++i)
        {
            retVal += "A" + _value[i];
        }

        return retVal;
    }
}
