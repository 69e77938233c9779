using UnityEngine;

/// <summary>
/// Inspector references for the spirit list window.
/// </summary>
public class UITotemListComponent : MonoBehaviour {
  /// <summary>
    /// Grid控件;
  /// </summary>
  public UIGrid m_grid;

  /// <summary>
  /// 描述标签;
  /// </summary>
  public UILabel m_labDesc;

  /// <summary>
  /// 跳转注灵按钮;
  /// </summary>
  public UIEventListener m_btnGoto;

  /// <summary>
  /// 关闭按钮;
  /// </summary>
  public UIEventListener m_btnClose;

  public LoopScrollView_ZX m_loopScroll;
}

/// <summary>
/// References for one row of the spirit list.
/// </summary>
public class UITotemListLine : MonoBehaviour
{
  /// <summary>
  /// 名称标签;
  /// </summary>
  public UILabel m_labName;

  /// <summary>
  /// 属性标签;
  /// </summary>
  public UILabel m_labAttr;
    /// <summary>
    /// 契魂标签
    /// </summary>
  public GameObject m_qihunTip;
  /// <summary>
  /// 选择按钮拥有该通灵;
  /// </summary>
  public GameObject m_objHave;

  /// <summary>
  /// 选择通灵按钮拥有该通灵;
  /// </summary>
  public GameObject m_objNotHave;

  /// <summary>
  /// 物品Icon;
  /// </summary>
  public UIIconComponent m_itemicon;
}
