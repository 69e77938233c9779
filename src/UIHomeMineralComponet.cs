/*
 * Fills a mineral panel's labels, progress bar and hero icon grid with values the caller passes
 * in. OnEnable writes the fixed localized titles and empties the click lists of four buttons, so
 * handlers must be attached after enabling or the next enable drops them. The Show methods build
 * NGUI rich text, where [rrggbb] starts a colour, [-] ends the latest one and [b] makes bold. Hero
 * icons are cloned from m_iconItem on demand, kept in a map by index, and destroyed on disable.
 */
using System.Collections;
using UnityEngine;

public class UIHomeMineralComponet : MonoBehaviour
{
    public UILabel m_pos;
    public UILabel m_posTitle;
    public UILabel m_title;
    public UILabel m_stationTile;
    public UILabel m_stationContext;
    public UILabel m_relation;
    public UILabel m_relationTitle;
    public UILabel m_occNumLabel;

    //采集消耗
    public UILabel m_costItemLabel;

    //依赖英雄列表
    public UIGrid m_dependHeroGrid;

    //采集进度/产量
    public UILabel m_productAndvanceLabel;
    public UILabel m_productAndvanceTitle;

    //已得奖励
    public UILabel m_alreayGeted;
    public UILabel m_alreayGetedTitle;

    //已被占领
    public UILabel m_alreayOcced;
    public UILabel m_alreayOccedTitle;

    //占领有效时间.
    public UILabel m_productTimeLabel;
    public UILabel m_productTimeTitle;

    //tip
    public UILabel m_tip;

    //有效时间
    public UILabel m_limitTime;

    public UIButton m_overProductButton;
    public UIButton m_attackButton;
    public UIButton m_addCostButton;

    //依赖英雄显示物体
    public GameObject m_iconItem;

    public UILabel m_overProductButtonLabel;
    public UILabel m_attackButtonLabel;

    public UIButton m_QuitButton;

    public UIProgressBar m_andvanceBar;
    public UISprite m_getedRewardIcon;
    public UILabel m_infoTipLabel;

    /// <summary>
    /// Maps a boxed uint index to its icon clone; an int key with the same value would not match.
    /// </summary>
    private Hashtable m_defendItemContainer = new Hashtable();

    void OnEnable()
    {
        m_overProductButtonLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL20");
        m_attackButtonLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL9");
        m_posTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL12"); ;
        m_stationTile.text = LogicHelper.GetUIStringById("HEROOCCMINERAL10"); ;
        m_productAndvanceTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL17");
        m_alreayGetedTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL23");
        m_alreayOccedTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL24");
        m_relationTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL21");
        m_productTimeTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL58");
        m_infoTipLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL59");

        m_overProductButton.onClick.Clear();
        m_attackButton.onClick.Clear();
        m_addCostButton.onClick.Clear();
        m_QuitButton.onClick.Clear();
    }

    public void ShowTitle(string name, uint level)
    {
        // Example: name "Mine" and level 3 give "[b]Mine (3" plus the localized suffix and ")";
        // the bold tag is never closed.
        m_title.text = "[b]" + name + " (" + level + LogicHelper.GetUIStringById("HEROOCCMINERAL11") + ")";
    }

    public void ShowPos(Vector2 pos)
    {
        // Floats are printed as they are, so fractional coordinates keep their decimals.
        m_pos.text = "(" + pos.x + "," + pos.y + ")";
    }

    public void ShowRelation(string relation)
    {
        m_relation.text = relation;
    }

    public void ShowStationContext(string name)
    {
        m_stationContext.text = name;
    }

    public void ShowOccNum(uint currentNum, uint maxNum)
    {
        string scolor = string.Empty;
        if (currentNum >= maxNum)
        {
            scolor = "[ff0000]";
            m_occNumLabel.text = "[993621]" + LogicHelper.GetUIStringById("HEROOCCMINERAL13") + "[-]" + scolor + currentNum + "/" + maxNum + "[-]";
        }
        else
        {
            scolor = "[ffffff]";
            m_occNumLabel.text = "[993621]" + LogicHelper.GetUIStringById("HEROOCCMINERAL13") + "[-]" + scolor + currentNum + "[-]" + "/" + maxNum;
        }
    }

    public void ShowCostNum(uint currentItemNum, uint costNum)
    {
        string scolor = string.Empty;
        if (currentItemNum < costNum)
        {
            scolor = "[ff0000]";
        }
        else
        {
            scolor = "[c0ff3e]";
        }
        m_costItemLabel.text = "[993621]" + LogicHelper.GetUIStringById("HEROOCCMINERAL15") + "[-]" + scolor + costNum + "[-]";
    }

    public void ShowProductAndvance(uint currentNum, uint maxNum)
    {
        if (currentNum == maxNum)
        {
            m_productAndvanceLabel.text = "[b][ff0000]" + currentNum + "/" + maxNum + "[-][-]";
        }
        else
        {
            m_productAndvanceLabel.text = "[b][c0ff3e]" + currentNum + "[-][-]/" + maxNum;
        }

        // The bar takes the ratio, e.g. 30 of 120 gives 0.25; with maxNum 0 the float division
        // yields NaN or infinity rather than throwing.
        m_andvanceBar.value = (float)currentNum / (float)maxNum;
    }

    public void ShowAlreadyGeted(uint currentNum, string itemName, bool showIcon = true)
    {
        if (showIcon)
        {
            m_alreayGeted.text = currentNum + string.Empty;
            m_getedRewardIcon.spriteName = itemName;
        }
        else
        {
            m_alreayGeted.text = itemName + "x" + currentNum;
            m_getedRewardIcon.spriteName = string.Empty;
        }
    }

    public void ShowAlreadyRubed(uint currentNum, uint maxNum)
    {
        // Example: 10 and 50 give "10%(" plus the localized text and "50%)".
        m_alreayOcced.text = currentNum + "%(" + LogicHelper.GetUIStringById("HEROOCCMINERAL25") + maxNum + "%)";
    }

    public void ShowTipInfo()
    {
        m_tip.text = LogicHelper.GetUIStringById("HEROOCCMINERAL26");
    }


    public void ShowProductTime(uint secondTime)
    {
        // secondTime is unsigned, so this branch is taken only for zero.
        if (secondTime <= 0)
        {
            m_productTimeLabel.text = string.Empty;
        }
        else
        {
            m_productTimeLabel.text = string.Empty + UILimitTimeHeroComponent.GetFormatTime(secondTime);
        }

    }

    public void ShowLimitTime(uint secondTime)
    {
        if (secondTime <= 0)
        {
            m_limitTime.text = string.Empty;
        }
        else
        {
            // The time is shown red and bold in hour-minute-second form, followed by a localized
            // suffix.
            m_limitTime.text = "[ff0000][b]" + UILimitTimeHeroComponent.GetFormatHMSTime(secondTime) + "[-][-] " + LogicHelper.GetUIStringById("HEROOCCMINERAL27");
        }
    }

    public void AddDependHeroItem(uint index, CustomData_ZX.IconData data)
    {
        GameObject go = null;
        GameObject template = m_iconItem;

        // The first call for an index clones the template under the grid; later calls with that
        // index reuse the clone and only refresh its data.
        if (!m_defendItemContainer.ContainsKey(index))
        {
            go = NGUITools.AddChild(m_dependHeroGrid.gameObject, template);
            m_defendItemContainer[index] = go;
        }
        else
        {
            go = m_defendItemContainer[index] as GameObject;
        }

        // Runs for new and reused clones alike, so a reused clone that was hidden is shown again.
        NGUITools.SetActive(go, true);
        go.GetComponent<UIIconComponent>().SetIconData(data, "Lv.");
        // Receives the quality sprite name as it stands after SetIconData, together with false.
        go.GetComponent<UIIconComponent>().SetButtonStateAtlas(go.GetComponent<UIIconComponent>().m_quality.spriteName, false);
    }

    /// <summary>
    /// The cloned icons are destroyed with the index map, so the next enable starts with an empty
    /// grid.
    /// </summary>
    void OnDisable()
    {
        foreach (var item in m_defendItemContainer.Values)
        {
            GameObject.Destroy(item as GameObject);
        }
        m_defendItemContainer.Clear();
    }
}
