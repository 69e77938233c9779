/*
 * Drives a mineral panel showing position, progress, rewards, a grid of hero icons, a list of
 * event rows and a pop-up tip. OnEnable writes the localized titles, clears four buttons' click
 * lists, resets the time label to "0", hooks the tip's confirm button to CloseTipPanel and
 * switches to the normal button layout. Callers then fill the panel through the Show and Add
 * methods. Hero icons and event rows are each cached by index and reused; on disable the icons are
 * destroyed but the event rows are only hidden.
 */
using System.Collections;
using UnityEngine;

public class UIManagerHomeMineralComponent : MonoBehaviour
{
    public UILabel m_posTitle;
    public UILabel m_productAndvanceTitle;
    public UILabel m_alreayGetedTitle;
    public UILabel m_alreayOccedTitle;

    public UILabel m_pos;
    public UILabel m_title;
    public UILabel m_stationTile;

    //采集进度/产量
    public UILabel m_productAndvanceLabel;

    //已得奖励
    public UILabel m_alreayGeted;

    //已被占领
    public UILabel m_alreayOcced;

    //依赖英雄列表
    public UIGrid m_dependHeroGrid;
    public GameObject m_iconItem;

    //查看事件日志
    public UILabel m_evenTitlelabel;

    public UITable m_eventGrid;
    public GameObject m_eventItem;

    //采集按钮
    public UIButton m_collectButton;
    public UIButton m_collectButton2;
    public UIButton m_giveUpButton;
    public UILabel m_collectButtonLabel;
    public UILabel m_collectButtonLabel2;
    public UILabel m_giveUpButtonLabel;

    //采集战报
    public GameObject m_tipPanel;

    public UIButton m_QuitButton;

    public UISprite m_rewardIcon;
    public UIProgressBar m_andvanceBar;

    public UILabel m_productTimeLabel;
    public UILabel m_productTimeTitle;

    private Hashtable m_defendItemContainer = new Hashtable();
    /// <summary>
    /// Event rows keyed by boxed int index; this map is not cleared on disable, so the same row
    /// objects are reused across enables.
    /// </summary>
    private Hashtable m_eventItemContainer = new Hashtable();

    void OnEnable()
    {
        m_collectButtonLabel.text = m_collectButtonLabel2.text = LogicHelper.GetUIStringById("HEROOCCMINERAL28");
        m_giveUpButtonLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL29"); ;
        m_evenTitlelabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL30");
        m_stationTile.text = LogicHelper.GetUIStringById("HEROOCCMINERAL31"); ;
        m_posTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL12");
        m_productAndvanceTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL17");
        m_alreayGetedTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL23");
        m_alreayOccedTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL24");
        m_productTimeTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL58");

        m_collectButton2.onClick.Clear();
        m_collectButton.onClick.Clear();
        m_giveUpButton.onClick.Clear();
        m_QuitButton.onClick.Clear();
        // The label reads "0" until ShowProductTime runs, which blanks it for zero seconds.
        m_productTimeLabel.text = "0";

        // The close handler is added once; EventDelegate.Add skips it when already in the list.
        EventDelegate.Add(m_tipPanel.GetComponent<UITipPanel>().m_beSure.onClick, CloseTipPanel);
        // Starts in the normal layout, with the second collect button hidden.
        ShowCollectPanel(false);
    }
    
    /// <summary>
    /// true shows only the second collect button; false shows the normal collect and give-up
    /// buttons and hides the second one.
    /// </summary>
    public void ShowCollectPanel(bool state)
    {
        //普通采集按钮和放弃资源点按钮
        NGUITools.SetActive(m_giveUpButton.gameObject, !state);
        NGUITools.SetActive(m_collectButton.gameObject, !state);

        //第二采集按钮
        NGUITools.SetActive(m_collectButton2.gameObject, state);
    }

    public void ShowTitle(string name, uint level)
    {
        m_title.text = "[b]" + name + " (" + level + LogicHelper.GetUIStringById("HEROOCCMINERAL11") + ")";
    }

    public void ShowPos(Vector2 pos)
    {
        // The int cast drops the fraction toward zero, e.g. (12.7, -3.2) shows "(12,-3)".
        m_pos.text = "(" + (int)pos.x + "," + (int)pos.y + ")";
    }

    public void ShowProductAndvance(uint currentNum, uint maxNum)
    {
        // Only an exact match turns the whole text red; any other value shows just the current
        // number in green.
        if (currentNum == maxNum)
        {
            m_productAndvanceLabel.text = "[b][ff0000]" + currentNum + "/" + maxNum + "[-][-]";
        }
        else
        {
            m_productAndvanceLabel.text = "[b][c0ff3e]" + currentNum + "[-][-]/" + maxNum;
        }
        // Example: 45 of 90 gives 0.5; with maxNum 0 the division yields NaN or infinity.
        m_andvanceBar.value = (float)currentNum / (float)maxNum;
    }

    public void ShowAlreadyGeted(uint currentNum, string itemName, bool showIcon = true)
    {
        if (showIcon)
        {
            m_alreayGeted.text = currentNum + string.Empty;
            m_rewardIcon.spriteName = itemName;
        }
        else
        {
            m_alreayGeted.text = itemName + "x" + currentNum;
            m_rewardIcon.spriteName = string.Empty;
        }
    }

    public void ShowAlreadyRubed(uint currentNum, uint maxNum)
    {
        m_alreayOcced.text = currentNum + "%(" + LogicHelper.GetUIStringById("HEROOCCMINERAL25") + maxNum + "%)";
    }
    
    public void ShowProductTime(uint secondTime)
    {
        // Unsigned, so only zero blanks the label.
        if (secondTime <= 0)
        {
            m_productTimeLabel.text = string.Empty;
        }
        else
        {
            m_productTimeLabel.text = string.Empty + UILimitTimeHeroComponent.GetFormatTime(secondTime);
        }
    }

    //采集战报
    public void ShowTipPanel()
    {
        // The panel opens with empty content and is hidden again through CloseTipPanel, which
        // OnEnable hooks to the confirm button.
        NGUITools.SetActive(m_tipPanel, true);
        m_tipPanel.GetComponent<UITipPanel>().SetContent(string.Empty);
    }

    public void CloseTipPanel()
    {
        NGUITools.SetActive(m_tipPanel, false);
    }
    public void AddDependHeroItem(uint index, CustomData_ZX.IconData data)
    {
        GameObject go = null;
        GameObject template = m_iconItem;

        // A new index clones the template under the grid; a repeated index reuses its clone and
        // refreshes the data.
        if (!m_defendItemContainer.ContainsKey(index))
        {
            go = NGUITools.AddChild(m_dependHeroGrid.gameObject, template);
            m_defendItemContainer[index] = go;
        }
        else
        {
            go = m_defendItemContainer[index] as GameObject;
        }

        NGUITools.SetActive(go, true);
        go.GetComponent<UIIconComponent>().SetIconData(data, "Lv.");
        go.GetComponent<UIIconComponent>().SetButtonStateAtlas(go.GetComponent<UIIconComponent>().m_quality.spriteName, false);
    }

    public void AddEventItem(int index, string eventStr)
    {
        GameObject go = null;
        GameObject template = m_eventItem;

        // Rows use int keys, separate from the uint hero keys; a reused row may have been hidden
        // by OnDisable, so it is reactivated before its text is set.
        if (!m_eventItemContainer.ContainsKey(index))
        {
            go = NGUITools.AddChild(m_eventGrid.gameObject, template);
            m_eventItemContainer[index] = go;
        }
        else
        {
            go = m_eventItemContainer[index] as GameObject;
        }

        NGUITools.SetActive(go, true);
        go.GetComponent<UIEventItemComponent>().SetContent(eventStr);
    }
    /// <summary>
    /// The hero icons are destroyed with their map; the event rows are kept, hidden, and
    /// AddEventItem shows those it refills.
    /// </summary>
    void OnDisable()
    {
        foreach (var item in m_defendItemContainer.Values)
        {
            GameObject.Destroy(item as GameObject);
        }
        m_defendItemContainer.Clear();
        foreach (var item in m_eventItemContainer.Values)
        {
            NGUITools.SetActive(item as GameObject, false);
        }
    }
}
