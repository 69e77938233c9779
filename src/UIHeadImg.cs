/*
 * Fills a partner portrait from a PartnerData. SetData writes each assigned widget and skips any
 * left null in the inspector, so one component serves prefabs that carry only some of these
 * widgets.
 */
using UnityEngine;

public class UIHeadImg : MonoBehaviour
{
    public class PartnerData
    {
        public uint m_iconid;
        public uint m_level;
        public uint m_color;
        public uint m_starlv;

        public PartnerData(uint _iconid, uint _level, uint _color,uint _starlv)
        {
            m_iconid = _iconid;
            m_level = _level;
            m_color = _color;
            m_starlv = _starlv;
        }
    }

    public UISprite     m_PartnerIcon;
    public UISprite     m_Icon;
    public UISprite     m_PartnerColor;
    public UILabel      m_PartnerLevel;
    public UIStarLv     m_StarLv;

    public void SetData(PartnerData data)
    {
        if (m_Icon != null)
        {
            // Both icon sprites get the same name, so iconid 1001 gives "icon_1001" on each of
            // them.
            m_Icon.spriteName = "icon_" + data.m_iconid.ToString();
        }
        if (m_PartnerIcon != null)
        {
            m_PartnerIcon.spriteName = "icon_" + data.m_iconid.ToString();
        }
        if (m_PartnerColor != null)
        {
            m_PartnerColor.spriteName = "uibox_quality0"+data.m_color.ToString();
        }
        if (m_PartnerLevel != null)
        {
            // Level 12 shows as "Lv.12".
            m_PartnerLevel.text = "Lv."+data.m_level.ToString();
        }
        if(m_StarLv != null)
        {
            // The star level is passed on unchanged to the star widget.
            m_StarLv.SetStarLvVisible(data.m_starlv);
        }
    }
    void Awake()
	{

	}

	// Use this for initialization
	void Start () {
	}	
}
