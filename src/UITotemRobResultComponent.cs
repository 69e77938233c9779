/*
 * Result screen for a robbery: success or failure art, reward counts for energy, honour and gold,
 * and up to two extra item rewards. OnShow takes the retry and close handlers from _args[0] and
 * _args[1], and SetUIData fills the panel. OnStart begins a coroutine that after two seconds hides
 * the robbery effect and reveals the result panel. On close it calls the CloseCallback in _args[0]
 * with false.
 */
using UnityEngine;
using System.Collections;
public class UITotemRobResultComponent : UIMaster {

    public enum ERobResultType
    {
      Success,

      Failed
    }
    public enum ERobWinType
    {
        Win,

        Failed
    }

    #region UI控件定义
    /// <summary>
    /// 胜利机动;
    /// </summary>
    public GameObject m_RobResultSuccess;

    /// <summary>
    /// 失败机动;
    /// </summary>
    public GameObject m_RobResultFailed;

    /// <summary>
    /// 打劫成功标题;
    /// </summary>
    public UILabel m_RobSuccess;

    /// <summary>
    /// 奖励体力标签;
    /// </summary>
    public UILabel m_RewardEnergy;

    /// <summary>
    /// 奖励荣誉标签;
    /// </summary>
    public UILabel m_RewardHonor;

    /// <summary>
    /// 奖励金币标签;
    /// </summary>
    public UILabel m_RewardGold;

    /// <summary>
    /// 额外奖励标签
    /// </summary>
    public UISprite m_textExRewards;
    /// <summary>
    /// 额外奖励标签;
    /// </summary>
    public UIBagItem[] m_ExRewards = new UIBagItem[2];

    /// <summary>
    /// 再战按钮;
    /// </summary>
    public GameObject m_btnRetry;

    /// <summary>
    /// 关闭按钮;
    /// </summary>
    public GameObject m_btnEsc;

    /// <summary>
    /// 打劫特效
    /// </summary>
    public UITexture m_RobEffect;

    /// <summary>
    /// 结算界面
    /// </summary>
    public GameObject m_ResultPanel;
    #endregion

    #region 继承接口
    protected override void OnAwake() {
  }

  protected override void OnClose(params object[] _args) {
      UIMaster.CloseCallback EndFunc = (UIMaster.CloseCallback)_args[0];
       EndFunc.Invoke(false);
  }

  /// <summary>
  /// Both buttons need a UIEventListener already on them; assigning onClick replaces any earlier
  /// handler instead of adding one.
  /// </summary>
  protected override void OnShow(params object[] _args) {
        if(m_btnRetry != null)
        {
            m_btnRetry.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];
        }
        if(m_btnEsc != null)
        {
            m_btnEsc.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[1];
        }
  }

  protected override void OnReShow() {
  }

  protected override void OnBeginDestroy() {
  }

  protected override void OnUpdate() {
  }

  protected override IEnumerator OnStart() {

        // The coroutine runs on this component, so it stops if the object is deactivated or
        // destroyed before two seconds pass.
        StartCoroutine(ShowResultPanel());
        yield return true;
  }

  #endregion

  #region 逻辑接口
  /// <summary>
  /// 设置界面;
  /// </summary>
  /// <param name="_bWin"></param>
  public void SetUIData(bool _bWin, string _resultType, int _energy, int _honor, int _gold, UIBagItem.ItemData[] _exRewards)
  {
    // Exactly one of the success and failure objects is shown, picked by _bWin.
    NGUITools.SetActive(m_RobResultSuccess, _bWin);
    NGUITools.SetActive(m_RobResultFailed, !_bWin);

    if(m_RobSuccess != null)
      m_RobSuccess.text = _resultType;

    if(m_RewardEnergy != null)
      m_RewardEnergy.text = _energy.ToString();

    if (m_RewardHonor != null)
    {
        m_RewardHonor.text = _honor.ToString();

        // Zero honor or gold hides its label.
        NGUITools.SetActive(m_RewardHonor.gameObject, _honor != 0);
    }

    if (m_RewardGold != null)
    {
        m_RewardGold.text = _gold.ToString();

        NGUITools.SetActive(m_RewardGold.gameObject, _gold != 0);
    }

    //额外奖励;
    for(int i = 0; i < m_ExRewards.Length; ++i)
    {
      // All slots are hidden first, so slots filled by an earlier call do not stay visible.
      NGUITools.SetActive(m_ExRewards[i].gameObject, false);
    }
    if(_exRewards != null && _exRewards.Length > 0)
    {
      // Only two extra reward slots exist; a longer array throws. Null entries leave their slot
      // hidden.
      for(int i = 0; i < _exRewards.Length; ++i)
      {
        if (_exRewards[i] != null)
        {
          m_ExRewards[i].SetItemData(_exRewards[i]);
          NGUITools.SetActive(m_ExRewards[i].gameObject, true);
        }
      }
    }
  }
  #endregion
    private IEnumerator ShowResultPanel()
    {
        // Until this wait ends the effect stays visible and the result panel keeps whatever active
        // state it had.
        yield return new WaitForSeconds(2f);
        if(m_RobEffect!=null)
        {
            NGUITools.SetActive(m_RobEffect.gameObject, false);
        }
        if(m_ResultPanel !=null)
        {
            NGUITools.SetActive(m_ResultPanel.gameObject, true);
        }

    }
}
