/*
 * Drives a limited-time hero summon window: callers push data through the public Update/Add
 * methods, which set label text, colors and visibility. Reward and ranking rows are cloned from
 * templates the first time an id is seen and cached in two Hashtables. OnShow hides every cached
 * row, so only rows added again become visible, and OnClose destroys them.
 * UILimitHeroScoreRankItem fills one ranking row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILimitHeroScoreRankItem : MonoBehaviour
{
    public UISprite m_rankIcon;
    public UILabel m_nameLabel;
    public UILabel m_scoreLabel;
    public UILabel m_scoreRankLabel;

    /// <summary>
    /// Ranks 1–3 show a medal sprite and hide the number label; higher ranks do the reverse. Rank 0
    /// also takes the medal branch but matches no case, so the sprite name stays as it was.
    /// </summary>
    public void SetContent(uint rank, string name, uint score)
    {
        if (rank <= 3)
        {
            NGUITools.SetActive(m_rankIcon.gameObject, true);
            NGUITools.SetActive(m_scoreRankLabel.gameObject, false);
            if (rank == 1)
            {
                m_rankIcon.spriteName = "frist";
            }
            else if (rank == 2)
            {
                m_rankIcon.spriteName = "secend";
            }
            else if (rank == 3)
            {
                m_rankIcon.spriteName = "three";
            }
        }
        else
        {
            NGUITools.SetActive(m_rankIcon.gameObject, false);
            NGUITools.SetActive(m_scoreRankLabel.gameObject, true);
            m_scoreRankLabel.text = rank + string.Empty;
        }
        m_nameLabel.text = name;
        m_scoreLabel.text = score + string.Empty;
    }
}

public class UILimitTimeHeroComponent : UIMaster {

    public enum Rank
    {
        First = 1,
        Secend = 2,
        Three = 3
    }

    public UILabel m_titleName;

    public UILabel m_activeTime;

    public LoopScrollView_ZX m_scroeRankGrid;
    
    public GameObject m_scroeRankItem;    //分数排行榜Item

    public UITable m_rankRewardGrid;

    public GameObject m_rankRewardItemOne;      //1-3名排名奖励

    public GameObject m_rankRewardItemTwo;      //4名及以后排名奖励

    public GameObject m_heroHeadContainer;

    public UIButton m_callHeroOnce;

    public UILabel m_callHeroOnceInfoLabel; //召唤一次信息

    public UIButton m_callHeroTen;

    public GameObject m_callHeroTenInfoLabel;   //召唤十次信息

    public UILabel m_getFiveStarHeroNeedNumLabel;

    public UILabel m_curScoreLabel;

    public UILabel m_curRankLabel;

    public UIButton m_closeButton;

    public UIButton m_goToShop;

    public UIButton m_wenHao;

    public UILabel m_discountLabel;

    public GameObject m_infoPanel;

    public UILabel m_infoText;

    public UILabel m_freeDiamondOnceLabel;

    public UILabel m_dimaondOnceLabel;

    public GameObject m_freeDiamondOnceIcon;

    public GameObject m_callGetFiveStarHeroGo;

    public GameObject m_fiveStarHeroStrGo;

    /// <summary>
    /// Reward rows keyed by reward id; entries live until OnClose.
    /// </summary>
    private Hashtable m_rankRewardItemContainer = new Hashtable();

    /// <summary>
    /// Ranking rows keyed by rank, which is also the rank passed to each row.
    /// </summary>
    private Hashtable m_rankingItemContainer = new Hashtable();

    /// <summary>
    /// Clearing these onClick lists drops any handlers already on the prefab. The localized texts
    /// are fixed once here, and each FindChild path must exist or GetComponent throws.
    /// </summary>
    protected override void OnAwake()
    {
        m_callHeroTen.onClick.Clear();
        m_closeButton.onClick.Clear();
        m_callHeroOnce.onClick.Clear();
        m_goToShop.onClick.Clear();
        m_wenHao.onClick.Clear();
        m_heroHeadContainer.GetComponent<UIButton>().onClick.Clear();
        m_infoPanel.transform.FindChild("BLACK - BG").GetComponent<UIButton>().onClick.Clear();
        transform.FindChild("UILabel/Info").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_01");
        transform.FindChild("UIButtonAtlas/CallOnce/buyvalue").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_02");
        transform.FindChild("UIButtonAtlas/CallTen/buyvalue").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_03");
        transform.FindChild("UILabel/NotCanFiveStarStr/CenterLabel").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_04");
        transform.FindChild("UILabel/NotCanFiveStarStr/Pre").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_05");
        transform.FindChild("UILabel/NotCanFiveStarStr/CenterLabel/Last").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_06");
    }

    public void UpdataHeroContainer(string name, uint headId, uint quality, int starLevel)
    {
        // Forwards all hero display data to the UILimitHeroItemContainer on the head object.
        m_heroHeadContainer.GetComponent<UILimitHeroItemContainer>().SetContent(name, headId, quality, starLevel);
    }

    /// <summary>
    /// The first call for an id clones a template into the grid and caches it; later calls reuse
    /// and refill the same row. Ids 1–3 use m_rankRewardItemOne; id 5 uses m_rankRewardItemTwo.
    /// </summary>
    public void AddRankRewardItem(uint id, uint startIndex, uint lastIndex, string rewardInfo)
    {
        GameObject item = null;
        var cloneGo = GetNeedRewardItemCloneByID(id);
        if (!m_rankRewardItemContainer.ContainsKey(id))
        {
            item = NGUITools.AddChild(m_rankRewardGrid.gameObject, cloneGo);
            m_rankRewardItemContainer[id] = item;
        }
        else
        {
            item = m_rankRewardItemContainer[id] as GameObject;
        }
        // Reactivation is needed because OnShow deactivates every cached row.
        NGUITools.SetActive(item, true);
        item.GetComponent<UILimitHeroRankItem>().SetContent(id, startIndex, lastIndex, rewardInfo);
    }

    /// <summary>
    /// Same clone-or-reuse rule as AddRankRewardItem, but always from m_scroeRankItem. Id 2 makes
    /// the row show the second medal.
    /// </summary>
    public void AddRankingItem(uint id, string name, uint score)
    {
        GameObject item = null;
        var cloneGo = m_scroeRankItem;
        if (!m_rankingItemContainer.ContainsKey(id))
        {
            item = NGUITools.AddChild(m_scroeRankGrid.gameObject, cloneGo);
            m_rankingItemContainer[id] = item;
        }
        else
        {
            item = m_rankingItemContainer[id] as GameObject;
        }
        NGUITools.SetActive(item, true);
        item.GetComponent<UILimitHeroScoreRankItem>().SetContent(id, name, score);
    }

    private GameObject GetNeedRewardItemCloneByID(uint id)
    {
        return id <= 3 ? m_rankRewardItemOne : m_rankRewardItemTwo;
    }

    /// <summary>
    /// time &lt;= 0 without isClose leaves the label unchanged. With isClose it shows the over
    /// text. A positive time shows a countdown after either the end-time or the call-time prefix,
    /// chosen by isClose.
    /// </summary>
    public void UpdateActiveEndTime(int time, bool isClose)
    {
        if (time <= 0)
        {
            if (isClose)
            {
                m_activeTime.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_ACTIVEOVER");
            }
        }
        else
        {
            if (isClose)
            {
                m_activeTime.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_ACTIVEOVERTIME") + GetFormatTime((uint)time);
            }
            else
            {
                m_activeTime.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_CALLHEROTIME") + GetFormatTime((uint)time);
            }
        }
    }

    public void UpdateDimondTen(uint dimond, float discount, bool diamondNotFull = false)
    {
        // Discount is divided by ten, so 85 displays as "8.5" followed by the discount text.
        m_discountLabel.text = (discount / 10.0f).ToString() + LogicHelper.GetUIStringById("LIMITTIMEHERO_DISCOUNT");
        m_callHeroTenInfoLabel.GetComponent<UILabel>().text = dimond + string.Empty;
        m_callHeroTenInfoLabel.GetComponent<UILabel>().color = diamondNotFull ? Color.red : Color.green;
    }

    /// <summary>
    /// freeCD &lt;= 0 shows only the free label. Otherwise it shows cost, icon and countdown:
    /// freeCD 3725 gives "01:02:05" plus the LIMITTIMEHERO_08 text, and the cost turns red when
    /// diamondNotFull is set.
    /// </summary>
    public void UpdateDimondOnce(int freeCD, float dimondcost, bool diamondNotFull = false)
    {

        if (freeCD <= 0)
        {
            NGUITools.SetActive(m_callHeroOnceInfoLabel.gameObject, false);
            NGUITools.SetActive(m_freeDiamondOnceLabel.gameObject, true);
            NGUITools.SetActive(m_dimaondOnceLabel.gameObject, false);
            NGUITools.SetActive(m_freeDiamondOnceIcon, false);

            m_freeDiamondOnceLabel.color = Color.green;
            m_freeDiamondOnceLabel.text = LogicHelper.GetUIStringById("UITREASUREBOX_FREE_COST");
        }
        else
        {
            NGUITools.SetActive(m_callHeroOnceInfoLabel.gameObject, true);
            NGUITools.SetActive(m_freeDiamondOnceLabel.gameObject, false);
            NGUITools.SetActive(m_dimaondOnceLabel.gameObject, true);
            NGUITools.SetActive(m_freeDiamondOnceIcon, true);

            m_dimaondOnceLabel.text = dimondcost  + string.Empty;
            m_dimaondOnceLabel.color = diamondNotFull ? Color.red : Color.green;
            m_callHeroOnceInfoLabel.color = Color.white;
            m_callHeroOnceInfoLabel.text = GetFormatHMSTime((uint)freeCD) + LogicHelper.GetUIStringById("LIMITTIMEHERO_08");
        }
    }

    /// <summary>
    /// Zero swaps the count text for m_callGetFiveStarHeroGo; any other number is shown as the
    /// count.
    /// </summary>
    public void CallAgainGetFreeHeroNum(uint num)
    {
        if (num == 0)
        {
            NGUITools.SetActive(m_fiveStarHeroStrGo, false);
            NGUITools.SetActive(m_callGetFiveStarHeroGo, true);
        }
        else
        {
            NGUITools.SetActive(m_fiveStarHeroStrGo, true);
            NGUITools.SetActive(m_callGetFiveStarHeroGo, false);
            m_getFiveStarHeroNeedNumLabel.text = num + string.Empty;
        }
    }

    public void UpdateScoreAndRanking(uint score, uint rank)
    {
        m_curScoreLabel.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_SCORE") + score;
        m_curRankLabel.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_RANK") + rank;
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    /// <summary>
    /// Rows are hidden rather than destroyed, so the following Add calls reuse them.
    /// </summary>
    protected override void OnShow(params object[] _args)
    {
        foreach (var item in m_rankRewardItemContainer.Values)
        {
            NGUITools.SetActive(item as GameObject, false);
        }

        foreach (var item in m_rankingItemContainer.Values)
        {
            NGUITools.SetActive(item as GameObject, false);
        }
    }

    /// <summary>
    /// The first value is a count of hours, e.g. 3725 becomes hours 1, minutes 2,
    /// seconds 5.
    /// </summary>
    public static string GetFormatTime(uint secondTime)
    {
        // Hour and minute parts are omitted when zero, but seconds always appear. 59 gives "59"
        // plus the second text; 3600 gives the hour text, then "0" and the second text.
        uint hour = secondTime / 3600;
        uint min = (secondTime % 3600) / 60;
        uint sec = (secondTime % 3600) % 60;

        string hourStr = hour > 0 ? hour + LogicHelper.GetUIStringById("STR_HOUR") : string.Empty;
        string minStr = min > 0 ? min + LogicHelper.GetUIStringById("STR_MIN") : string.Empty;
        string sStr = sec + LogicHelper.GetUIStringById("STR_SECEND");

        return hourStr + minStr + sStr;
    }

    /// <summary>
    /// Hours do not wrap at 24 and "00" only sets a minimum width, so 90000 gives "25:00:00".
    /// </summary>
    public static string GetFormatHMSTime(uint secondTime) 
    {
        uint h = secondTime / 3600;
        uint m = (secondTime % 3600) / 60;
        uint s = (secondTime % 3600) % 60;

        return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
    }

    public void ShowInfoPanel(string info)
    {
        m_infoText.text = info;
        NGUITools.SetActive(m_infoPanel, true);
    }

    public void CloseInfoPanel()
    {
        NGUITools.SetActive(m_infoPanel, false);
    }

    protected override void OnReShow() { }
    protected override void OnUpdate() { }
    protected override void OnBeginDestroy() { }
    /// <summary>
    /// The rows are destroyed with their caches, so the next show builds them afresh.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        foreach (var item in m_rankRewardItemContainer.Values)
        {
            GameObject.Destroy(item as GameObject);
        }
        foreach (var item in m_rankingItemContainer.Values)
        {
            GameObject.Destroy(item as GameObject);
        }
        // Clearing runs after both loops, since changing a Hashtable while enumerating its Values
        // invalidates the enumerator.
        m_rankRewardItemContainer.Clear();
        m_rankingItemContainer.Clear();
    }
}
