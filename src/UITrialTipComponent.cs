using UnityEngine;

/// <summary>
/// Prompt offering to go now or keep matching.
/// </summary>
public class UITrialTipComponent : MonoBehaviour {

  /// <summary>
  /// 判断标签
  /// </summary>
  public UILabel m_labTip;

  /// <summary>
  /// 立即前往按钮上的标签
  /// </summary>
  public UILabel m_labGoto;

  /// <summary>
  /// 继续匹配按钮的标签
  /// </summary>
  public UILabel m_labContinue;

  /// <summary>
  /// 前往按钮
  /// </summary>
  public UIEventListener m_btnGoto;

  /// <summary>
  /// 关闭按钮
  /// </summary>
  public UIEventListener m_btnClose;

  /// <summary>
  /// 继续匹配按钮
  /// </summary>
  public UIEventListener m_btnContinue;
}
