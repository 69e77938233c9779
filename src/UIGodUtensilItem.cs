/*
 * Shows one item tile. SetItemData copies an ItemData into the quality frame sprite, the icon from
 * the items atlas and an optional name label, then keeps the define id and quality so GetDefineID
 * and m_Color can read them later.
 */
using UnityEngine;

public class UIGodUtensilItem : MonoBehaviour
{
    public class ItemData
    {
        public uint m_defineid;
        public uint m_iconid;
        public uint m_quality;
        public uint m_level;
        public string m_itemname;

        public ItemData(uint _defineid, uint _iconid, uint _quality, uint _level, string _itemname = "")
        {
            m_defineid = _defineid;
            m_iconid = _iconid;
            m_quality = _quality;
            m_level = _level;
            m_itemname = _itemname;
        }
    }
    public UISprite m_quality;
    public UISprite m_item;
	public uint	    m_defineid;
	public UILabel	m_itemname;
    public uint m_Color;

    void Awake()
    {

    }

    public void SetItemData(ItemData _data)
    {
        // A null argument leaves every widget and every stored value as it was.
        if (_data == null)
        {
            return;
        }
        // The quality number is appended as decimal text, so quality 2 gives "uibox_sqquality02".
        m_quality.spriteName = "uibox_sqquality0" + _data.m_quality;
        m_item.spriteName = _data.m_iconid.ToString();
        m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
        if (m_itemname != null)
        {
            m_itemname.text = _data.m_itemname;
            m_itemname.color = UILogicHelper.GetQualityColor(_data.m_quality);
        }
        m_defineid = _data.m_defineid;
        m_Color = _data.m_quality;
    }

    public uint GetDefineID()
    {
        return m_defineid;
    }

    // Use this for initialization
    void Start()
    {

    }

}
