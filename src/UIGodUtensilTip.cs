/*
 * Fills an NGUI item tooltip. Awake finds its widgets by scene path and hides the required-level
 * row. SetItemData then writes the item's icon, name, attribute and description, and keeps its
 * Guid. Start shows the level row with level 100, so it is visible once the object has started.
 */
using UnityEngine;
using System;

public class UIGodUtensilTip : MonoBehaviour
{
    
    /// <summary>
    /// Plain holder for one item's display values. The constructor copies each argument into the
    /// field of the same meaning.
    /// </summary>
    public class ItemData
    {
        public Guid    m_uid        ;
        public string  m_itemname   ;
        public string  m_Attr       ;
        public string  m_Desc       ;
        public uint    m_iconid     ;
        public uint    m_quality    ;

        public ItemData(Guid _uid, string _itemname, string _Attr, string _Desc, uint _iconid, uint _quality)
        {
            m_uid        = _uid   ;
            m_itemname   = _itemname;
            m_Attr       = _Attr  ;
            m_Desc       = _Desc  ;
            m_iconid     = _iconid;
            m_quality    = _quality;
        }
    }

    private UISprite m_Quality;
    private UISprite m_Item;
    private UILabel m_Attr; 
    private UILabel m_Desc;
    private UILabel m_ItemName;
    private UILabel m_Lv;
    private GameObject m_require;

    private Guid m_guid;
    private string m_strDesc;
    private string m_strAttr;

    private void Awake()
    {
        // GameObject.Find searches the whole scene, not just this object's children, and matches
        // only active objects. If any path is missing, GetComponent runs on null and throws.
        m_Quality = GameObject.Find("Container/Sprite/quality").GetComponent<UISprite>();
        m_Item = GameObject.Find("Container/Sprite/Icon").GetComponent<UISprite>();
        m_ItemName = GameObject.Find("Container/Sprite/itemname").GetComponent<UILabel>();
        m_Attr = GameObject.Find("Container/Sprite/attribute").GetComponent<UILabel>();
        m_Desc = GameObject.Find("Container/Sprite/desc").GetComponent<UILabel>();
        m_Lv = GameObject.Find("Container/Sprite/require/requireLV").GetComponent<UILabel>();

        m_require = GameObject.Find("Container/Sprite/require");
        NGUITools.SetActive(m_require, false);
    }

    /// <summary>
    /// bShow defaults to false, so a call with only a level writes the label but hides the row.
    /// </summary>
    private void SetRequireLv(int lv, bool bShow = false)
    {
        NGUITools.SetActive(m_require, bShow);
        m_Lv.text = lv.ToString();
    }

    public void SetItemData(ItemData _data)
    {
        // The quality frame is always cleared here, whatever the item's m_quality is.
        m_Quality.spriteName = string.Empty;
        // The icon sprite name is the decimal text of the icon id; for example, 1203 becomes
        // "1203".
        m_Item.spriteName = string.Empty + _data.m_iconid;
        SetItemNameText(_data.m_itemname);
        SetAttrText(_data.m_Attr); 
        SetDescText(_data.m_Desc);
        m_guid = _data.m_uid;
    }

    public void SetItemNameText(string str)
    {
        m_ItemName.text = str;
    }

    public void SetAttrText(string str)
    {
        m_Attr.text = str;
    }

    public void SetDescText(string str)
    {
        m_Desc.text = str;
    }

    /// <summary>
    /// Returns Guid.Empty until SetItemData has stored an id.
    /// </summary>
    Guid GetGuid()
    {
        return m_guid;
    }

    // Use this for initialization
    void Start()
    {
           SetRequireLv(100, true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
