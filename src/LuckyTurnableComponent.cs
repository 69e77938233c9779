/*
 * Holds inspector references for a turntable panel's icon, labels, roll and quit buttons and node
 * container.
 */
using UnityEngine;
using static CustomData_ZX;

public class LuckyTurnableComponent : MonoBehaviour
{
    public UITexture m_textureIcon;
    public UILabel m_timeLabel;
    public UILabel m_infoTitle;
    public UILabel m_infoContent;
    public GameObject m_rollButton;
    public UIButton m_quitButton;
    public GameObject m_nodes;
}
