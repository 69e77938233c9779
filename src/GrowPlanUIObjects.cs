/*
 * Holds the widgets of two plan panels and turns clicks on their buy buttons into calls on
 * delegates that the owning code supplies. Awake hooks each buy button through UIEventListener, so
 * both button fields must be set before the object wakes. The award lists go straight to the two
 * grid components. The labels and sprites are public for other code to set, and this class writes
 * none of them.
 */
using UnityEngine;
using System.Collections.Generic;
using GM_Example;
public class GrowPlanUIObjects : MonoBehaviour
{
    public UIAcitivityBestPlanGrid m_bestPlanGrid;
    public UIActivityGoodPlanGrid m_goodPlanGrid;
    public delegate void BuyGoodPlanDelegate();
    public delegate void BuyBestPlanDelegate();
    public UILabel m_bestCostMoneyLabel;
    public UILabel m_bestgetMoneyLabel;
    public UILabel m_bestLvLimitLabel;
    public UILabel m_bestPlayCostMoneyLabel;
    public UIButton m_bestPlayBuyButton;
    public GameObject m_bestPlayHasBuySprite;

    public UILabel m_goodCostMoneyLabel;
    public UILabel m_goodgetMoneyLabel;
    public UILabel m_goodLvLimitLabel;
    public UILabel m_goodPlayCostMoneyLabel;
    public UIButton m_goodPlayBuyButton;
    public GameObject m_goodPlayHasBuySprite;

    public BuyGoodPlanDelegate m_buyGoodPlanDelegate;//购买成长计划单次购买按钮回调方法
    public BuyBestPlanDelegate m_buyBestPlanDelegate;//购买至尊计划单次购买按钮回调方法
    void Awake()
    {
        // Uses += so any click handlers already on these buttons are kept.
        UIEventListener.Get(m_bestPlayBuyButton.gameObject).onClick += BestPlanBuyButtonHandler;
        UIEventListener.Get(m_goodPlayBuyButton.gameObject).onClick += GoodPlanBuyButtonHandler;
    }

    /// <summary>
    /// 设置至尊计划右侧奖励
    /// </summary>
    /// <param name="list">数据模型</param>
    public void SetBestPlanAwardGridList(List<UIActivityAwardGroup.PlayerGrowUpModel> list)
    {
        m_bestPlanGrid.AddGridItem(list);
    }
    /// <summary>
    /// 设置进阶计划右侧奖励
    /// </summary>
    /// <param name="list">数据模型</param>
    public void SetGoodPlanAwardGridList(List<UIActivityAwardGroup.PlayerGrowUpModel> list)
    {
        m_goodPlanGrid.AddGridItem(list);
    }
    /// <summary>
    /// 至尊计划购买按钮代理
    /// </summary>
    /// <param name="go"></param>
    public void BestPlanBuyButtonHandler(GameObject go)
    {
        // Called with no null check, so m_buyBestPlanDelegate must be assigned before the button
        // can be clicked.
        m_buyBestPlanDelegate();
    }
    /// <summary>
    /// 成长计划购买按钮代理
    /// </summary>
    /// <param name="go"></param>
    public void GoodPlanBuyButtonHandler(GameObject go)
    {
        // Same precondition: m_buyGoodPlanDelegate must be assigned before any click.
        m_buyGoodPlanDelegate();
    }
}
