/*
 * One row for a mine the player holds or could occupy. It shows the name and level, a technology
 * text, hero icon slots, a give-up button and an occupy button. Callers choose a SetContent
 * overload to store the mine id and callbacks, then call ChangeSelfItem to set the button
 * captions. Both button handlers read m_id and the callback fields at click time, so they always
 * use the latest values. The give-up handler is reset on each enable; the occupy handler is set
 * only by ChangeSelfItem(false).
 */
using static CustomData_ZX;
using UnityEngine;

public class UIGetedMineralItem : MonoBehaviour 
{
    public UILabel m_advanceLabel;            //科技类型标签
    public UIButton m_giveUpButton;           //放弃按钮
    public UILabel m_giveUpButtonLabel;       //放弃按钮标签
    public UIButton m_occButton;              //占领矿山按钮
    public UILabel m_occButtonLabel;          //占领矿山按钮标签
    public UILabel m_nameLabel;               //矿山名字等级
    public GameObject[] m_heroIcons;          //英雄Icon
    public UILabel m_advanceTitleLabel;       //科技标签
    public UILabel m_dependTitleLabel;        //幸运工人标签

    private UIOccFullTipPanelComponent.ActionOneParamter m_giveUpBackCall;
    private UIOccFullTipPanelComponent.ActionOneParamter m_occBackCall;

    private uint m_id;

    void OnEnable()
    {
        m_advanceTitleLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL17");
        m_dependTitleLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL31");
        // Clearing before adding keeps a single give-up handler no matter how many times the row
        // is enabled.
        m_giveUpButton.onClick.Clear();
        m_giveUpButton.onClick.Add(new EventDelegate(() => 
        {
            if (m_giveUpBackCall != null)
            {
                m_giveUpBackCall(m_id);
            }
        }));
    }

	//改变此界面显示
    public void ChangeSelfItem(bool self)
    {
        // For the player's own mine only the give-up caption changes, and the occupy button keeps
        // whatever handler it already had.
        if (self)
        {
            m_giveUpButtonLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL29");
        }
        else
        {
            m_occButton.onClick.Clear();
            m_occButton.onClick.Add(new EventDelegate(() =>
            {
                if (m_occBackCall != null)
                {
                    m_occBackCall(m_id);
                }
            }));
            m_occButtonLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL32");
            m_giveUpButtonLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL16");
        }
    }

	//设置显示信息（只能放弃矿山）
    public void SetContent(string name, uint level, string advance, uint id, UIOccFullTipPanelComponent.ActionOneParamter givveUpBack)
    {
        m_id = id;
        m_giveUpBackCall = givveUpBack;
        // Example: "Iron" at level 3 gives bold "Iron ( 3", then the level suffix and " )". This
        // overload does not touch m_occBackCall.
        m_nameLabel.text = "[b]" + name + " ( " + level +LogicHelper.GetUIStringById("HEROOCCMINERAL11") + " )[-]";
        m_advanceLabel.text = advance;
    }

	//设置显示信息（能占领矿山）
    public void SetContent(string name, uint level, string advance, uint id, UIOccFullTipPanelComponent.ActionOneParamter givveOccBack, UIOccFullTipPanelComponent.ActionOneParamter OccBack)
    {
        m_id = id;
        // The first callback goes to the give-up button and the second to the occupy button.
        m_giveUpBackCall = givveOccBack;
        m_occBackCall = OccBack;
        m_nameLabel.text = "[b]" + name + " ( " + level + LogicHelper.GetUIStringById("HEROOCCMINERAL11") + " )[-]";
        m_advanceLabel.text = advance;
    }

	//设置幸运工人信息
    public void InitHeroIcon(int index, IconData data)
    {
        // index must lie within m_heroIcons; a null slot is skipped.
        GameObject obj = m_heroIcons[index];
        if (obj != null)
        {
            NGUITools.SetActive(obj, true);
            obj.GetComponent<UIIconComponent>().SetIconData(data, "Lv.");
            obj.GetComponent<UIIconComponent>().SetButtonStateAtlas(obj.GetComponent<UIIconComponent>().m_quality.spriteName, true);
        }
    }
}
