using UnityEngine;

/// <summary>
/// 服务器列表行
/// </summary>
public class UIServerListTitleLine: MonoBehaviour
{
    /// <summary>
    /// 背景图片
    /// </summary>
    public UISprite m_sprbg;

    /// <summary>
    /// 标题名称
    /// </summary>
    public UILabel m_labTitle;

    /// <summary>
    /// 选中状态
    /// </summary>
    public GameObject m_selected;
}
