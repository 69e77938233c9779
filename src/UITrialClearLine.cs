/*
 * Holds a title label and an array of bag item slots for one row; it has no code.
 */
using UnityEngine;

public class UITrialClearLine : MonoBehaviour {

  public UILabel m_labTitle;

  public UIBagItem[] m_bagItem;
}
