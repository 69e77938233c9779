using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Trial tower window; all content is set by the caller.
/// </summary>
public class UITrialTowerComponent : UIMaster
{


    #region 界面组件
    /// <summary>
    /// 挑战排行;
    /// </summary>
    public GameObject m_btnRank;

    /// <summary>
    /// 更换对手按钮;
    /// </summary>
    public GameObject m_btnRefresh;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject m_btnClose;

    /// <summary>
    /// 当前层数;
    /// </summary>
    public GameObject m_textCurFloorNum;

    /// <summary>
    /// 当前历史最高层数;
    /// </summary>
    public GameObject m_textMaxPassNum;

    /// <summary>
    /// 挑战层数
    /// </summary>
    public GameObject m_Floors;

    /// <summary>
    /// 头像Icon;
    /// </summary>
    public GameObject m_HeadIcon;

    /// <summary>
    /// 潜在奖励场景
    /// </summary>
    public GameObject[] m_RewardsMaybe = new GameObject[3];

    /// <summary>
    /// 首通奖励场景
    /// </summary>
    public GameObject[] m_RewardsFirst = new GameObject[3];

    /// <summary>
    /// 开始挑战;
    /// </summary>
    public GameObject m_btnStart;

    /// <summary>
    /// 挑战失败后 一键通关;
    /// </summary>
    public GameObject m_btnClear;


    /// <summary>
    /// 挑战失败后 一键通关按钮;
    /// </summary>
    public GameObject m_btnResetBlood;

    /// <summary>
    /// 匹配中 一键通关;
    /// </summary>
    public GameObject m_btnOnekeyClear;


    /// <summary>
    /// 匹配到NPC后 领取按钮;
    /// </summary>
    public GameObject m_btnReceve;


    /// <summary>
    /// 匹配到NPC后 继续挑战按钮;
    /// </summary>
    public GameObject m_btnCancel;

    /// <summary>
    /// 宝箱场景
    /// </summary>
    public GameObject[] m_BoxItems = new GameObject[3];


    /// <summary>
    /// No other use here.
    /// </summary>
    public GameObject m_textPrice;


    public GameObject m_textTalk;

    public UIGrid m_grid;
    /// <summary>
    /// 潜在奖励标签
    /// </summary>
    public UILabel UIText_RewardsMaybe;

    /// <summary>
    /// 首次通关奖励标签
    /// </summary>
    public UILabel UIText_RewardsFirst;

    /// <summary>
    /// 排行标签
    /// </summary>
    public UILabel UIText_btnRank;

    /// <summary>
    /// 更换标签
    /// </summary>
    public UILabel UIText_btnRefresh;

    /// <summary>
    /// 当前层数标签
    /// </summary>
    public UILabel UIText_CurFloorNum;

    /// <summary>
    /// 标题标签
    /// </summary>
    public UILabel UIText_Title;

    /// <summary>
    /// 一键通关标签
    /// </summary>
    public UILabel UIText_btnClear;

    /// <summary>
    /// 恢复气血
    /// </summary>
    public UILabel UIText_btnResetBlood;

    /// <summary>
    /// 开始挑战
    /// </summary>
    public UILabel UIText_btnStart;

    /// <summary>
    /// 宝箱奖励标签
    /// </summary>
    public UILabel UIText_BoxItemsTitle;

    /// <summary>
    /// 历史最高层数
    /// </summary>
    public UILabel UIText_MaxPassNum;

    /// <summary>
    /// 重新匹配
    /// </summary>
    public UILabel UIText_btnCancel;
    #endregion


    #region 继承接口
    protected override void OnAwake()
    {
    }

    /// <summary>
    /// 继承打开
    /// </summary>
    /// <param name="_args"></param>
    protected override void OnShow(params object[] _args)
    {
    }

    /// <summary>
    /// 继承关闭
    /// </summary>
    /// <param name="_args"></param>
    protected override void OnClose(params object[] _args)
    {
        //调用关闭后的回调
        UIMaster.CloseCallback EndFunc = (UIMaster.CloseCallback)_args[0];
        EndFunc(false);
    }


    protected override void OnReShow()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnUpdate()
    {
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }
    #endregion


}
