/*
 * Screen for robbing other players: it shows the player's own power, name and portrait, up to
 * three opponents with level, power, odds and portrait, and the player's energy. OnAwake finds
 * each opponent's widgets under Frame/Enemy/0 to 2, and Init attaches the caller's handlers.
 * SetOur must run before SetEnemy, because SetEnemy compares each opponent's power with the number
 * SetOur wrote into m_power.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UITotemRobComponent : UIMaster {

  /// <summary>
  /// Widgets of one opponent slot, filled in OnAwake from that slot's child paths.
  /// </summary>
  class CItem
  {
    /// <summary>
    /// 打劫按钮;
    /// </summary>
    public UIButton m_btnRob;

    /// <summary>
    /// Second rob button, shown by SetEnemy only for an opponent weaker than the player.
    /// </summary>
    public UIButton m_btnRobBug;

    /// <summary>
    /// 头像Icon;
    /// </summary>
    public UIIconComponent m_icon;

    /// <summary>
    /// 等级标签;
    /// </summary>
    public UILabel m_lv;

    /// <summary>
    /// 名称标签;
    /// </summary>
    public UILabel m_name;

    /// <summary>
    /// 战力标签;
    /// </summary>
    public UILabel m_power;

    /// <summary>
    /// 概率标签;
    /// </summary>
    public UILabel m_Probability;
  }

  #region UI控件定义
  /// <summary>
  /// Fixed at three slots; loops run to its length, so the prefab needs children named 0, 1 and 2
  /// under Frame/Enemy.
  /// </summary>
  private CItem[] m_enemy = new CItem[3];

  /// <summary>
  ///刷新
  /// </summary>
  public UIButton m_btnRefresh;

  /// <summary>
  /// 关闭按钮;
  /// </summary>
  public UIButton m_btnClose;

  /// <summary>
  /// 战力标签;
  /// </summary>
  public UILabel m_power;

  /// <summary>
  /// 当前体力标签;
  /// </summary>
  public UILabel m_curEnergy;

  /// <summary>
  /// 打劫消耗体力标签;
  /// </summary>
  public UILabel m_expendEnergy;

  /// <summary>
  /// 自己Icon图片;
  /// </summary>
  public UITexture m_RoleHeadIcon;

  /// <summary>
  /// 自己昵称标签;
  /// </summary>
  public UILabel m_RoleName;
  #endregion

  #region 继承接口；
  protected override void OnAwake() {

    for(int i = 0; i < m_enemy.Length; ++i)
    {
      Transform _item = transform.Find("Frame/Enemy/" + i);

      m_enemy[i] = new CItem();
      m_enemy[i].m_btnRob = _item.Find("btnRob").GetComponent<UIButton>();
      m_enemy[i].m_btnRobBug = _item.Find("btnRob_bug").GetComponent<UIButton>();
      m_enemy[i].m_icon = _item.Find("BG/Icon").GetComponent<UIIconComponent>();
      m_enemy[i].m_lv = _item.Find("BG/Level/Label").GetComponent<UILabel>();
      m_enemy[i].m_name = _item.Find("BG/Name").GetComponent<UILabel>();
      m_enemy[i].m_power = _item.Find("BG/Power").GetComponent<UILabel>();
      m_enemy[i].m_Probability = _item.Find("BG/Probability").GetComponent<UILabel>();

    }

  }

  protected override void OnBeginDestroy() {
  }

  /// <summary>
  /// _args[0] must be an EventDelegate.Callback; it is invoked when the screen closes.
  /// </summary>
  protected override void OnClose(params object[] _args) {
      
      ((EventDelegate.Callback)_args[0]).Invoke();
      Debug.Log("OnClose2");
  }

  protected override void OnReShow() {
  }

  protected override void OnShow(params object[] _args) {
  }

  protected override IEnumerator OnStart() {
    yield return true;
  }

  protected override void OnUpdate() {
  }
  #endregion

  #region 逻辑接口
  public void Init(EventDelegate.Callback _setFormation,
    EventDelegate.Callback _onClickRob,
    EventDelegate.Callback _onClickClose,
    EventDelegate.Callback _onClickRefresh,
    EventDelegate.Callback _onClickRobBug
    )
  {
    for(int i = 0; i < m_enemy.Length; ++i)
    {
      // Every slot gets the same two handlers.
      EventDelegate.Add(m_enemy[i].m_btnRob.onClick, _onClickRob);
      EventDelegate.Add(m_enemy[i].m_btnRobBug.onClick, _onClickRobBug);
    }
    

    EventDelegate.Add(m_btnClose.onClick, _onClickClose);
    EventDelegate.Add(m_btnRefresh.onClick, _onClickRefresh);
  }

  public void SetOur(CustomData_ZX.SocialItemData _data)
  {
    m_power.text = _data.m_ZhanLi.ToString();
    m_RoleName.text = _data.m_Name.ToString();
    m_RoleHeadIcon.mainTexture = _data.m_HeadIcon;
  }
  /// <summary>
  /// 设置潜在的三个对手;
  /// </summary>
  /// <param name="_data"></param>
  public void SetEnemy(List<CustomData_ZX.SocialItemData> _data, List<string> _ProbabilityList)
    {
        uint _ZhanLi = 0;
        // Reads the player's power back from the label SetOur filled; if the text is not a number
        // the value stays 0 and no weaker-opponent button is shown.
        uint.TryParse(m_power.text,out _ZhanLi);

    for(int i = 0; i < m_enemy.Length; ++i)
    {
        if (i < _data.Count)
        {
            m_enemy[i].m_name.text = _data[i].m_Name;
            m_enemy[i].m_lv.text = "Lv." + _data[i].m_Level;
            m_enemy[i].m_power.text = _data[i].m_ZhanLi.ToString();
            // _ProbabilityList needs an entry for each opponent shown, and each opponent needs at
            // least one partner for its portrait.
            m_enemy[i].m_Probability.text = _ProbabilityList[i];
            m_enemy[i].m_icon.SetIconData(_data[i].m_Partner[0], "Lv.");

            if (m_enemy[i].m_btnRobBug != null)
            {
                // E.g. player power 5000 against opponent 4200 shows this button; 5000 against
                // 5000 hides it.
                m_enemy[i].m_btnRobBug.gameObject.SetActive(_data[i].m_ZhanLi < _ZhanLi);
            }
        }

        // The whole slot, the rob button's parent, is hidden when fewer than three opponents are
        // given.
        NGUITools.SetActive(m_enemy[i].m_btnRob.transform.parent.gameObject, (i < _data.Count) ? true : false);
    }
  }

  public void SetEnergy(string _curEnergy, string _costEnergy)
  {
    m_curEnergy.text = _curEnergy;
    m_expendEnergy.text = _costEnergy;
  }
  #endregion
}
