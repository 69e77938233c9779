/*
 * Holds inspector references for the activity screen: title and requirement labels, two panels,
 * three right-hand pages, the picture holder and the grid.
 */
using UnityEngine;

public class UIActivitySharedObjects : MonoBehaviour {

	public UILabel m_ActivityTitle;
	public UILabel m_ActivityDemand;
	public UILabel m_VIPDemand;
	public UILabel m_PowerDemand;
	public GameObject PanelOne;
	public GameObject PanelTwo;
	public GameObject m_rightPageOne;
	public GameObject m_rightPageTwo;
	public GameObject m_rightPageThree;
	public GameObject m_picTransform;
	public UIActivityGrid m_grid;
}
