/*
 * Holds inspector-assigned references to paired normal and JY objects with their selected
 * variants, a quit button and a looping scroll grid.
 */
using UnityEngine;

public class UIDupRankComponet : MonoBehaviour 
{
	public GameObject m_dupNormal;
	public GameObject m_dupJY;
	public GameObject m_dupNormalsSelect;
	public GameObject m_dupJYSelect;
	public UIButton   m_quitButton;
	public GameObject m_leftDownArea;
	public LoopScrollView_ZX m_loopGrid;
}
