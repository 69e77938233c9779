/*
 * Displays one leisure entry on a grid row and keeps the entry it was given. CElementStruct
 * carries the texts, gid and flags. SetLeisureData copies them onto the labels, sets visibility
 * from the flags and stores the entry for GetLeisureData, which LeisureGrid reads when the row is
 * clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeisureItem : MonoBehaviour {

    public UILabel text_LeisureName;
    public UILabel text_LeisureDemand;
    public UILabel text_LeisureLevel;
    public UITexture m_bg;
    public GameObject m_unlock;
    public GameObject m_title;
    public GameObject m_leisure;
    public GameObject m_bottom;
    public GameObject m_redpoint;

    /// <summary>
    /// Plain data for one row; m_bComplete starts false and m_Texture is filled in only by
    /// SetLeisureData.
    /// </summary>
    public class CElementStruct
    {
        public string m_name = string.Empty;
		
		public string m_demand = string.Empty;

        public string m_level = string.Empty;

        public int m_gid;

        public bool m_show;

        public bool m_showredpoint;

        public bool m_bComplete = false;

        public UITexture m_Texture;

        public CElementStruct(int gid,string _name, string _demand, string _level, bool _show,bool _showredpoint)
		{
            m_gid = gid;
			m_name = _name;
			m_demand = _demand;
            m_level = _level;
            m_show = _show;
            m_showredpoint = _showredpoint;
            m_bComplete = false;
        }
    }

    public void SetLeisureData(CElementStruct data)
    {
        text_LeisureName.text = data.m_name;
        text_LeisureDemand.text = data.m_demand;
        text_LeisureLevel.text = data.m_level;
        // Hands this row's background texture back to the caller through the shared entry object.
        data.m_Texture = m_bg;
        NGUITools.SetActive(text_LeisureLevel.gameObject, data.m_show);
        NGUITools.SetActive(m_redpoint.gameObject, data.m_showredpoint);
        // A name equal to the literal text "null" marks a locked entry: the unlock object is shown
        // and title, level and bottom are hidden, overriding m_show. Only this branch touches
        // those three objects.
        if (data.m_name == "null")
        {
            NGUITools.SetActive(m_unlock.gameObject, true);
            NGUITools.SetActive(m_title.gameObject, false);
            NGUITools.SetActive(text_LeisureLevel.gameObject, false);
            NGUITools.SetActive(m_bottom.gameObject, false);
        }
        m_data = data;
    }

    public CElementStruct GetLeisureData()
    { 
        return m_data;
    }
    private CElementStruct m_data;

    public List<CElementStruct> list;

    /// <summary>
    /// Signature that LeisureGrid uses for m_delegate, receiving the clicked row's gid.
    /// </summary>
    public delegate void deleteleisure(uint id);
    public deleteleisure m_deleteleisure;
}
