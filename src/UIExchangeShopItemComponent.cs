/*
 * Holds the widgets of one exchange-shop cell, which the shop panel overwrites each time it fills
 * the cell with an item.
 */
using UnityEngine;

public class UIExchangeShopItemComponent : MonoBehaviour
{
	public GameObject m_btnBuy;

	public UILabel m_btnText;

	public UILabel m_cost;

	public UILabel m_name;

	public UIIconComponent m_icon;

	public UISprite m_moneyPic;

	public UISprite m_tagSpt;

	public UISprite m_bgSpt;

	public GameObject m_soldOut;

	public UILabel m_limitbuy;

	public UIEventListener m_EventListener;

	public byte m_index;

	private void Start()
	{
	}
}
