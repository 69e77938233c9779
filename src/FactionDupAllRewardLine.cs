/*
 * Holds inspector references for one all-rewards row: title, claimed and unclaimed sprites, item
 * icons and the claim listener.
 */
using UnityEngine;

public class FactionDupAllRewardLine : MonoBehaviour {
	public UILabel m_labTitle;
	public UISprite m_sprHaved;
	public UISprite m_sprNotGet;
	public UIBagItem[] m_items;
	public UIEventListener m_btnGetReward;
}
