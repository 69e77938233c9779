/*
 * One formation slot. It shows a hero icon, keeps the hero's Guid, and tracks highlight, die and
 * defend flags. Each of the three setters recomputes the shared m_diestate overlay, but from a
 * different subset of the flags, so the overlay follows whichever setter ran last.
 */
using UnityEngine;
using static CustomData_ZX;
using System;

public class UISetFormationItem : MonoBehaviour 
{
    public UIIconComponent m_icon;
    public UISprite m_highlight;
    public UISprite m_diestate;
    public UILabel m_dielabel;

    private Guid m_guid;
    private bool m_bHL = false;
    private bool m_bDie = false;
    private bool m_bDefend = false;                 // 用于职业矿英雄成功防守节点 

    #region 公有函数
    public void SetItemData(CustomData_ZX.FormationItemData _itemData)
    {
        m_icon.SetIconData(_itemData.m_icon, "Lv.");
        m_guid = _itemData.m_guid;
        // Reapplies the stored highlight before the die state is set, so a reused item keeps its
        // selection.
        HightLightSel(m_bHL);
        SetDieState(_itemData.m_bDie);
    }

    public Guid GetGuid()
    {
        return m_guid;
    }

    public void HightLightSel(bool _b)
    {
        m_bHL = _b;
        m_diestate.gameObject.SetActive(m_bHL || m_bDie || m_bDefend);
        NGUITools.SetActive(m_highlight.gameObject, m_bHL);
    }

    public bool IsHighLightSel()
    {
        return m_bHL;
    }

    public void SetDieState(bool _b)
    {
        m_bDie = _b;
        m_diestate.gameObject.SetActive(m_bDie || m_bHL);
        NGUITools.SetActive(m_dielabel.gameObject, m_bDie);
    }

    public void SetHeroOccDefendState(bool _b)
    {
        m_bDefend = _b;
        m_diestate.gameObject.SetActive(m_bDefend || m_bHL);
        // Overwrites m_dielabel's text, which SetDieState never sets, so the defend and die states
        // share one label.
        m_dielabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL42");
        NGUITools.SetActive(m_dielabel.gameObject, m_bDefend);
    }

    public bool IsDefend()
    {
        return m_bDefend;
    }

    public bool IsDie()
    {
        return m_bDie;
    }
    #endregion 公有函数
}
