using UnityEngine;

//服务器列表行
public class UIServerListLine : MonoBehaviour
{
    /// <summary>
    /// 背景图片
    /// </summary>
    public UISprite m_sprbg;

    /// <summary>
    /// 服务器状态图标
    /// </summary>
    public UISprite m_sprSvrState;
    /// <summary>
    /// 角色头像
    /// </summary>
    public UISprite m_sprSvrPlayerIcon;
    /// <summary>
    /// 服务器名称
    /// </summary>
    public UILabel m_labSvrName;

    /// <summary>
    /// 服务器状态名称
    /// </summary>
    public UILabel m_labSvrState;

    /// <summary>
    /// 角色名称
    /// </summary>
    public UILabel m_labPlayerName;

    /// <summary>
    /// 角色等级
    /// </summary>
    public UILabel m_labPlayerLevel;
}
