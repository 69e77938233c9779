/*
 * Fills one invite row with a friend's icon, job sprite, name, level and up to three buff labels,
 * and tracks whether the row is highlighted.
 */
using System.Collections.Generic;
using UnityEngine;
using static CustomData_ZX;

public class UIInviteFriendsItem : MonoBehaviour
{
    public UIIconComponent m_icon;
    /// <summary>
    /// Indexed by job value, so the job must be 0 to 3.
    /// </summary>
    string[] _JOBSTR = new string[]
    {
        "ui_role_zs",
        "ui_role_fs",
        "ui_role_lr",
        "ui_role_xd",
    };
    public UISprite m_job;
    public UILabel m_name;
    public UILabel m_lv;
    public UILabel[] m_buff = new UILabel[3];
    public UIEventListener m_listener;
    public UISprite m_highlight;
    private bool m_bHighlight;
    public System.Guid m_guid;
    private void Start()
    {

    }
    public void SetItemData(CInviteFriends _data, List<string> _str)
    {
        m_guid = _data.m_guid;
        m_icon.SetIconData(_data.m_icon, "Lv.");
        m_job.spriteName = _JOBSTR[(int)_data.m_job];
        m_name.text = _data.m_name.ToString();
        m_lv.text = "Lv." + _data.m_lv.ToString();
        for (int i = 0; i < m_buff.Length; i++)
        {
            if (i < _data.m_buffs.Length)
            {
                // Buff type 0 reads _str[1], type 1 reads _str[2], and so on. A buff of 5 shows as
                // "name+5%".
                string _buffName = _str[(int)_data.m_buffs[i].m_type + 1];
                m_buff[i].text = _buffName + "+" + _data.m_buffs[i].m_num + "%";
            }
            NGUITools.SetActive(m_buff[i].gameObject, i < _data.m_buffs.Length);
        }
    }
    public bool IsHighLight()
    {
        return m_bHighlight;
    }
    public void HightLightSel(bool _b)
    {
        // The flag and the highlight sprite are set together, so IsHighLight matches what is
        // shown.
        m_bHighlight = _b;
        NGUITools.SetActive(m_highlight.gameObject, m_bHighlight);
    }
}
