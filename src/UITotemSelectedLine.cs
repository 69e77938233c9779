/*
 * Holds the widgets of one list row: an item icon, name, experience, attribute and count labels,
 * and the m_btnAdd and m_btnJian listeners; it has no code.
 */
using UnityEngine;

public class UITotemSelectedLine : MonoBehaviour {

  public UIIconComponent m_itemIcon;

  public UILabel m_labName;

  public UILabel m_labExp;

  public UILabel m_labExpValue;

  public UILabel m_labAttr;

  public UILabel m_labCount;

  public UIEventListener m_btnAdd;

  public UIEventListener m_btnJian;
}
