/*
 * Holds widgets for one screen: level, item name, gold cost, level and progress labels, matching
 * attribute name and value label arrays, a main item with material and effect slots, clear, close,
 * begin and one-key-add listeners, two progress sliders and effect objects; it has no behaviour.
 */
using UnityEngine;

public class UITotemStrongComponent : MonoBehaviour {

  public UILabel m_labLevel;

  public UILabel m_labItemName;

  public UILabel m_labCostGold;

  public UILabel m_labLevelValue;

  public UILabel m_labProgressValue;

  public UILabel[] m_labAttrs;

  public UILabel[] m_labAttrValues;

  public UIEquipItem m_itemIcon;

  public UIEquipItem[] m_itemMaterials;

  public UIEquipItem[] m_effMaterials;

  public UIEventListener[] m_btnClears;

  public UIEventListener m_btnClose;

  public UIEventListener m_btnBegin;

  public UIEventListener m_btnOneKeyAdd;

  public UISlider m_nowProgress;

  public UISlider m_addProgress;

  public GameObject m_btnZuDang;

  public GameObject m_MainEffect;

  public GameObject[] m_itemEffects;
}
