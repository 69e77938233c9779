/*
 * Shows a mineral point's title, position, progress bar, a count label and a reset countdown.
 * OnEnable writes the localized titles and clears the quit and occupy buttons' click lists, so
 * their handlers must be added after enabling. ShowCostNum and ShowOccNum write the same label, so
 * whichever runs last decides its text.
 */
using UnityEngine;

public class UINobodyMineralComponent : MonoBehaviour
{
    public UILabel m_pos;
    public UILabel m_posTitle;
    public UILabel m_title;
    public UILabel m_stationTile;
    public UILabel m_stationContent;
    public UILabel m_productAndvanceTitle;

    //采集进度/产量
    public UILabel m_productAndvanceLabel;
    public UILabel m_occNumLabel;
    public UIButton m_occButton;
    public UILabel m_occButtonlabel;

    public UIButton m_QuitButton;
    public UILabel m_resetTimeLabel;

    public UIProgressBar m_andvanceBar;

    void OnEnable()
    {
        m_occButtonlabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL32");
        m_stationTile.text = LogicHelper.GetUIStringById("HEROOCCMINERAL10"); ;
        m_stationContent.text = LogicHelper.GetUIStringById("HEROOCCMINERAL33");
        m_productAndvanceTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL17");
        m_posTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL12"); ;

        m_QuitButton.onClick.Clear();
        m_occButton.onClick.Clear();
    }

    public void ShowTitle(string name, uint level)
    {
        m_title.text = "[b]" + name + " (" + level + LogicHelper.GetUIStringById("HEROOCCMINERAL11") + ")";
    }

    /// <summary>
    /// Red when the held amount is below the cost, green otherwise; only costNum is printed.
    /// </summary>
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
        m_occNumLabel.text = "[993621]" + LogicHelper.GetUIStringById("HEROOCCMINERAL15") + "[-]" + scolor + costNum + "[-]";
    }


    /// <summary>
    /// Same colour rule as ShowCostNum, but the printed number is currentNum, under a different
    /// localized caption.
    /// </summary>
    public void ShowOccNum(uint currentNum, uint needCostNum)
    {
        string scolor = string.Empty;
        if (currentNum < needCostNum)
        {
            scolor = "[ff0000]";
        }
        else
        {
            scolor = "[c0ff3e]";
        }
        m_occNumLabel.text = "[993621]" + LogicHelper.GetUIStringById("HEROOCCMINERAL13") + "[-]" + scolor + currentNum + "[-]";
    }

    public void ShowPos(Vector2 pos)
    {
        // Floats are printed unconverted, so fractional coordinates keep their decimals.
        m_pos.text = "(" + pos.x + "," + pos.y + ")";
    }

    public void ShowProductAndvance(uint currentNum, uint maxNum)
    {
        // The current value is green even when it equals maxNum; the bar gets the ratio, e.g. 20
        // of 80 gives 0.25.
        m_productAndvanceLabel.text = "[b][c0ff3e]" + currentNum + "[-][-]/" + maxNum;
        m_andvanceBar.value = (float)currentNum / (float)maxNum;
    }

    public void ShowResetTime(uint secondTime)
    {
        // Unsigned, so only zero blanks the label.
        if (secondTime <= 0)
        {
            m_resetTimeLabel.text = string.Empty;
        }
        else
        {
            m_resetTimeLabel.text = "[ff0000][b]" + UILimitTimeHeroComponent.GetFormatHMSTime(secondTime) + "[-][-] " + LogicHelper.GetUIStringById("HEROOCCMINERAL38");
        }
    }
}
