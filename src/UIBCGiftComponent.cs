/*
 * Holds inspector references for a gift list: the close button, the row template, the grid and the
 * scroll view.
 */
using UnityEngine;

public class UIBCGiftComponent : MonoBehaviour {

    public UIButton m_btnClose;
    public GameObject m_objItemLine;
    public UIGrid m_itemGrid;
    public UIScrollView m_itemScroll;
}
