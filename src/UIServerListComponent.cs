using UnityEngine;

/// <summary>
/// 服务器列表界面
/// 2013-07-15
/// </summary>
public class UIServerListComponent : MonoBehaviour
{
    /// <summary>
    /// 界面标题
    /// </summary>
    public UILabel m_labTitle;
    /// <summary>
    /// 最近服务器
    /// </summary>
    public UILabel m_labLastLogin;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public UIButton m_btnClose;

    /// <summary>
    /// 标题列表可以uigrid
    /// </summary>
    public UIGrid m_GridTitleList;
    public UIScrollView m_scrollTitleList;
    public LoopScrollView_ZX m_loopScrollTitle;
    /// <summary>
    /// 最后登录
    /// </summary>
    public UIServerListLine m_lineLastServer;
    /// <summary>
    /// 分隔符
    /// </summary>
    public UIServerListLine m_ServerLine;
    /// <summary>
    /// 服务器列表
    /// </summary>
    public UIGrid m_GridServerList;
    public UIScrollView m_ScrollServerList;
}
