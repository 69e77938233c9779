/*
 * Holds inspector-assigned labels, a click listener, an object and item slots for one row, with no
 * logic.
 */
using UnityEngine;

public class UIWorldBossRewardLine : MonoBehaviour
{
    public UILabel m_labTitle;
    public UILabel m_labDesc;
    public UILabel m_labBtnGet;

    public GameObject m_objGeted;
    public UIEventListener m_btnGet;

    public UIBagItem[] m_itemReward;
}
