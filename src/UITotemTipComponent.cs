/*
 * Confirmation tip comparing a current totem with its next one: Init writes caption texts and
 * binds the OK and cancel handlers. It then fills both names in their quality colour, both levels
 * and the gold cost taken from the next one.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITotemTipComponent : MonoBehaviour {

  /// <summary>
  /// 确定按钮
  /// </summary>
  public UIButton m_btnOK;

  /// <summary>
  /// 取消按钮
  /// </summary>
  public UIButton m_btncancel;

  /// <summary>
  /// 当前等级标签;
  /// </summary>
  public UILabel m_curLvl;

  /// <summary>
  /// 下一等级标签;
  /// </summary>
  public UILabel m_tarLvl;

  /// <summary>
  /// 当前通灵名称
  /// </summary>
  public UILabel m_curName;

  /// <summary>
  /// 下一通灵名称标签
  /// </summary>
  public UILabel m_tarName;

  /// <summary>
  /// 消耗标签
  /// </summary>
  public UILabel m_cost;

  public void Init(EventDelegate.Callback _onClickOK,
    EventDelegate.Callback _onClickCancel,
    UITotemComponent.CTotemData _cur,
    UITotemComponent.CTotemData _tar,List<string> _str)
  {
    // _str needs at least five entries: captions for current level, next level and cost go on the
    // parent labels of those value labels, and the last two become the OK and cancel button texts.
    m_curLvl.parent.GetComponent<UILabel>().text = _str[0];
    m_tarLvl.parent.GetComponent<UILabel>().text = _str[1];
    m_cost.parent.GetComponent<UILabel>().text = _str[2];
    m_btnOK.GetComponentInChildren<UILabel>().text = _str[3];
    m_btncancel.GetComponentInChildren<UILabel>().text = _str[4];
    

    EventDelegate.Add(m_btnOK.onClick, _onClickOK);
    EventDelegate.Add(m_btncancel.onClick, _onClickCancel);

    m_curName.text = UILogicHelper.GetQualityColor(_cur.m_name, _cur.m_quality);
    m_tarName.text = UILogicHelper.GetQualityColor(_tar.m_name, _tar.m_quality);
    m_curLvl.text = "Lv." + _cur.m_lv;
    m_tarLvl.text = "Lv." + _tar.m_lv;
    // The cost shown is the next totem's gold cost, not the current one's.
    m_cost.text = _tar.m_goldCost.ToString();
  }

}
