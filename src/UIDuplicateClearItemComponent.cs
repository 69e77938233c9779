/*
 * Fills one result row with up to ten reward icons, a gold value, an exp value and a label. When
 * there are more than five icons, a second icon row is switched on, and GetItemHigh reports the
 * taller height.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDuplicateClearItemComponent : MonoBehaviour {
    private const uint _MAX = 10;
    public UILabel m_label;
    public UILabel m_exp;
    public UILabel m_gold;
    public UIIconComponent[] m_icon = new UIIconComponent[_MAX];
    public GameObject m_item2;

    private void Destroy()
    {
        m_label = null;
        m_icon = null;
    }

    public float GetItemHigh()
    {
        if (m_item2.activeSelf)
        {
            // 415 with the second icon row shown, against 245 for a single row.
            return 345f + 70f;
        }
        return 245f;
    }

    /// <summary>
    /// _sptName and _bgName default to null but are indexed for every icon, so each needs at least
    /// _iconData.Count entries.
    /// </summary>
    public void SetItemData(List<CustomData_ZX.IconData> _iconData,uint _gold,uint _exp,string _index,List<string> _sptName = null,List<string> _bgName = null)
	{
        for(uint i = 0;i < _MAX;i++)
        {
            if (i < _iconData.Count)
            {
                m_icon[i].SetIconData(_iconData[(int)i], string.Empty);
                var _item = m_icon[i].transform.Find("tag").GetComponent<UISprite>();
                _item.spriteName = _sptName[(int)i];
                // An empty sprite name hides the tag sprite instead of showing it blank.
                NGUITools.SetActive(_item.gameObject, _sptName[(int)i] == string.Empty? false:true);
                _item = m_icon[i].transform.Find("BG").GetComponent<UISprite>();
                _item.spriteName = _bgName[(int)i];
                NGUITools.SetActive(_item.gameObject, _bgName[(int)i] == string.Empty ? false : true);
            }
            // Slots past the icon count keep their old data but have their quality object hidden.
            NGUITools.SetActive(m_icon[i].m_quality.gameObject, (i < _iconData.Count));
            
        }
        NGUITools.SetActive(m_item2, (_iconData.Count > 5));
        m_gold.text = _gold.ToString();
        m_exp.text = _exp.ToString();
        m_label.text = _index;
	}
}
