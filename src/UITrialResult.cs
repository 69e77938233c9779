using UnityEngine;

/// <summary>
/// Inspector references for the trial result window.
/// </summary>
public class UITrialResult : MonoBehaviour {

  /// <summary>
  /// OK按钮
  /// </summary>
  public UIEventListener m_btnOK;

  /// <summary>
  /// 标题
  /// </summary>
  public UILabel m_labTitle;

  /// <summary>
  /// 按钮上的文字
  /// </summary>
  public UILabel m_labBtnText;

  /// <summary>
  /// 正常掉落列数
  /// </summary>
  public UIScrollView m_scroll;

  /// <summary>
  /// 正常掉落行数
  /// </summary>
  public UIGrid m_grid;

  /// <summary>
  /// 物品
  /// </summary>
  public GameObject m_icon;
}
