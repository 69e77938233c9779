/*
 * Holds parallel lists of per-entry widgets: exchange buttons, descriptions, remaining counts,
 * original and current prices with currency sprites, and item boxes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHalfBuyItemComponent : MonoBehaviour
{
    public List<UIButton> m_btnExchange;
    public List<UILabel> m_btnExchangeTxt;

    public List<UILabel> m_itemDesc;
    public List<UILabel> m_surplusTimes;
    public List<UILabel> m_costPriceTxt;
    public List<UILabel> m_curPriceTxt;

    public List<UILabel> m_costPriceNum;
    public List<UILabel> m_curPriceNum;

    public List<UISprite> m_costType;
    public List<UISprite> m_curType;

    public List<UITreasureBoxItem> m_treasurebox;


}
