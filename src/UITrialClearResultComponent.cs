/*
 * Holds widgets for a result panel: a row template, a close listener, a scroll view, a mask
 * object, an item grid, and title and description labels.
 */
using UnityEngine;

public class UITrialClearResultComponent : MonoBehaviour {

  public UITrialClearLine m_clearLine;

  public UIEventListener m_btnClose;

  public UIScrollView m_lineScroll;

  public GameObject m_mask1;

  public UIGrid m_itemGrid;

  public UILabel m_labTitle;

  public UILabel m_labDesc;
}
