/*
 * Draws a small item icon: a quality frame, an icon sprite from the items atlas, an optional type
 * flag and selection mark, and an optional possessed/required count. Both SetItemData overloads
 * fill the frame and icon and store the define id. One overload also toggles the selection mark;
 * the other writes the count through SetNum. SetItemIcon and SetNum look up their child widgets by
 * path when the inspector field is empty, so they also work when those fields are unassigned.
 */
using UnityEngine;

public class UIMaterialIcon : MonoBehaviour {

    public class ItemData
    {
        public ItemData(uint _defineid, uint _iconid, uint _quality, UIBagItem.EItemBgType _bgType = UIBagItem.EItemBgType.Normal, UIBagItem.EItemFalgType _flagType = UIBagItem.EItemFalgType.Normal)
        {
            m_defineid = _defineid;
            m_iconid = _iconid;
            m_quality = _quality;
            m_bgType = _bgType;
            m_flagType = _flagType;
        }

        /// <summary>
        /// This overload takes no define id, so m_defineid stays at zero and GetDefineID on the
        /// icon returns zero.
        /// </summary>
        public ItemData(uint _iconid, uint _quality, UIBagItem.EItemBgType _bgType = UIBagItem.EItemBgType.Normal, UIBagItem.EItemFalgType _flagType = UIBagItem.EItemFalgType.Normal)
        {
            m_iconid = _iconid;
            m_quality = _quality;
            m_bgType = _bgType;
            m_flagType = _flagType;
        }
        public uint m_defineid;
        public uint m_iconid;
        public uint m_quality;
        public UIBagItem.EItemBgType m_bgType;
        public UIBagItem.EItemFalgType m_flagType;
    }

    public UISprite m_quality;
    public UISprite m_item;
    uint m_defineid;
    public UILabel m_numText;
    public GameObject m_select;
    uint m_requireNum;
    uint m_possessNum;
    public GameObject arr;
    public UISprite m_flag;
    public UISprite m_bg;
    void Awake()
    {

    }

    public void SetItemData(ItemData _data, bool select = false)
    {
        m_quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
        m_item.spriteName = _data.m_iconid.ToString();
        m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
        m_defineid = _data.m_defineid;
        // The selection mark and the flag are optional; each is skipped when its field is
        // unassigned.
        if(m_select != null)
        {
            NGUITools.SetActive(m_select, select);
        }

        if (m_flag != null)
        {
            // Flag types not listed here keep the previous flag sprite. Normal shows "1" here but
            // an empty sprite name in the count overload.
            switch (_data.m_flagType)
            {
                case UIBagItem.EItemFalgType.Normal:
                    m_flag.spriteName = "1";
                    break;
                case UIBagItem.EItemFalgType.Fragment:
                    m_flag.spriteName = "piece";
                    break;
                case UIBagItem.EItemFalgType.Stone:
                    m_flag.spriteName = "piece3";
                    break;
            }
        }
    }

    public void SetItemIcon(uint iconID)
    {
        // Finds the sprite at "Container/item" under this object only while the field is empty,
        // then keeps the found component for later calls.
        if(m_item == null)
               m_item = transform.Find("Container/item").GetComponent<UISprite>();
        m_item.spriteName = iconID.ToString();
        m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
    }

    public void SetItemData(ItemData _data, uint possess, uint require)
    {
        m_quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
        m_item.spriteName = string.Empty + (_data.m_iconid);
        m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
        m_defineid = _data.m_defineid;
        SetNum(possess, require);
        if (m_flag != null)
        {
            switch (_data.m_flagType)
            {
                case UIBagItem.EItemFalgType.Normal:
                    m_flag.spriteName = string.Empty;
                    break;
                case UIBagItem.EItemFalgType.Fragment:
                    m_flag.spriteName = "piece";
                    break;
                case UIBagItem.EItemFalgType.Stone:
                    m_flag.spriteName = "piece3";
                    break;
            }
        }
    }

    /// <summary>
    /// For example, possess 3 and require 5 give a red "3/5". Equal counts, such as 5 and 5, count
    /// as enough and are shown in green.
    /// </summary>
    public void SetNum(uint possess, uint require)
    {
        Debug.Log("SetNum()");
        // The label is looked up at the child "num" only once, the first time it is missing.
        if (m_numText == null)
        {
            m_numText = transform.Find("num").GetComponent<UILabel>();
        }

        if (possess < require)
        {
            m_numText.color = Color.red;
        }
        else
        {
            m_numText.color = Color.green;
        }

        m_numText.text = possess.ToString() + "/" + require.ToString();
    }

    public void SetArrVisible(bool _b)
    {
        // Shows or hides the arr object, which must be assigned.
        NGUITools.SetActive(arr, _b);
    }

    public uint GetDefineID()
    {
        return m_defineid;
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
