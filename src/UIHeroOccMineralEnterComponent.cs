/*
 * Mine entry dialog. Each enable drops the quit and enter button handlers and refills the title,
 * info title and requirement captions from localized strings.
 */
using UnityEngine;

public class UIHeroOccMineralEnterComponent : MonoBehaviour
{
    public UIButton m_QuitButton;
    public UIButton m_EnterButton;
    public UILabel m_demand;
    public UILabel m_count;
    public UILabel m_timesssss;
    public UILabel m_title;
    public UILabel m_InfoTitle;

    void OnEnable()
    {
        // Handlers must be added after the dialog is enabled, because enabling clears them.
        m_QuitButton.onClick.Clear();
        m_EnterButton.onClick.Clear();
        Init();
    }

    public void Init()
    {
        m_InfoTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL60");
        m_title.text = LogicHelper.GetUIStringById("HEROOCCMINERAL61");
        m_demand.text = LogicHelper.GetUIStringById("HEROOCCMINERAL39");
    }
}
