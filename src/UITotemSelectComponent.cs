/*
 * Holds the widgets of a selection panel: labels for needed and gained experience and the enter
 * button text, a grid with its scroll views, and enter and close listeners; it has no behaviour of
 * its own.
 */
using UnityEngine;

public class UITotemSelectComponent : MonoBehaviour {

  public UILabel m_labNeedExp;

  public UILabel m_labNeedExpValue;

  public UILabel m_labGetExp;

  public UILabel m_labGetExpValue;

  public UILabel m_labBtnEnter;

  public UIGrid m_grid;

  public UIScrollView m_listScroll;

  public LoopScrollView_ZX m_loopScroll;

  public UIEventListener m_btnEnter;

  public UIEventListener m_btnClose;
}
