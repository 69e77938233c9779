/*
 * Fills an item detail tip with the icon, quality frame, stars, flag, name, attribute and
 * description text, possessed count and price. It keeps the item's uid and define id for later
 * reads through GetGuid and GetDefineID. SetItemData does all the filling in one pass, and an
 * extra description passed to it also switches the detail button's caption.
 */
using UnityEngine;

public class UIItemTip : MonoBehaviour
{
    public class ItemData
    {
        public System.Guid m_uid;
        public uint m_defineid;
        public string m_itemname;
        /// <summary>
        /// An empty string here hides the attribute block and moves the description up in
        /// SetItemData.
        /// </summary>
        public string m_Attr;
        public string m_Desc;
        public uint m_iconid;
        public uint m_quality;
        public uint m_price;
        /// <summary>
        /// Shown exactly as given, without any parsing.
        /// </summary>
        public string m_possessNum;
        public uint m_star;
        public UIBagItem.EItemBgType m_bgType;
        public UIBagItem.EItemFalgType m_flag;

        public ItemData(System.Guid _uid, uint _defineid, string _itemname,
                        string _Attr, string _Desc,
                        uint _iconid, uint _quality, uint _price, string _possessNum, uint _star,
                        UIBagItem.EItemBgType _bgType = UIBagItem.EItemBgType.Normal,
                        UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
        {
            m_uid = _uid;
            m_defineid = _defineid;
            m_itemname = _itemname;
            m_Attr = _Attr;
            m_Desc = _Desc;
            m_iconid = _iconid;
            m_quality = _quality;
            m_price = _price;
            m_possessNum = _possessNum;
            m_star = _star;
            m_bgType = _bgType;
            m_flag = _flag;
        }
    }

    public UISprite m_Quality;
    public UISprite m_Item;
    public UILabel  m_Attr;
    public UILabel  m_Desc;
    public UILabel m_ItemName;
    public UILabel m_SellPrice;
    public UILabel m_Num;
    public UISprite m_iconFlag;

    public GameObject m_BtnDetail;
    public GameObject m_BtnSell;

    public UIStarLv m_Star;

    public GameObject m_possess;

    public GameObject m_attrBg;

    System.Guid m_guid;
    uint m_defineid;
    string m_strDesc;
    string m_strAttr;

    /// <summary>
    /// Only makes sure both buttons carry an event listener; no handler is assigned here.
    /// </summary>
    void Awake()
    {
        if (m_BtnDetail.GetComponent<UIEventListener>() == null)
        {
            m_BtnDetail.AddComponent<UIEventListener>();
        }
        if (m_BtnSell.gameObject.GetComponent<UIEventListener>() == null)
        {
            m_BtnSell.gameObject.AddComponent<UIEventListener>();
        }

    }

    void SetSellPrice(uint price)
    {
        m_SellPrice.text = price.ToString();
    }

    void SetPossessNum(string num)
    {
        if (m_Num == null)
        {
            // Lazy lookup of the count label under possess/num when it was not assigned.
            m_Num = transform.Find("possess/num").GetComponent<UILabel>();
        }
        m_Num.text = num;
    }

    public void SetItemData(ItemData _data, string exDesc = "")
    {
        // The quality number is appended to the frame name. The item atlas is set first, so only
        // Stone items below replace it.
        m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
        m_Item.spriteName = _data.m_iconid.ToString();
        m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
        m_Star.SetStarLvVisible(_data.m_star);

        // When the flag sprite is absent, the switch is skipped, but a Stone item still takes the
        // monster atlas icon.
        if(m_iconFlag != null)
        {
            switch(_data.m_flag)
            {
                case UIBagItem.EItemFalgType.Normal:
                    {
                        m_iconFlag.spriteName = "0";
                    }

                    break;
                case UIBagItem.EItemFalgType.Fragment:
                    {
                        m_iconFlag.spriteName = "piece";
                    }

                    break;
                case UIBagItem.EItemFalgType.Stone:
                    {
                        m_iconFlag.spriteName = "piece3";
                        m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                        m_Item.spriteName = "icon_" + _data.m_iconid.ToString();
                    }

                    break;
            }
        }
        else if (_data.m_flag == UIBagItem.EItemFalgType.Stone)
        {
            m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
            m_Item.spriteName = "icon_" + _data.m_iconid.ToString();
        }
        
        SetItemNameText(_data.m_itemname, _data.m_quality);
        SetAttrText(_data.m_Attr);
        // exDesc is appended directly to the item's description with no separator.
        SetDescText(_data.m_Desc + exDesc);

        // The top anchor keeps the description pinned to the top edge of its target: 200 pixels
        // below it without attributes, 422 below with them. The attribute label and background are
        // toggled only when m_attrBg is assigned.
        if (_data.m_Attr == string.Empty)
        {
            m_Desc.topAnchor.Set(1.0f, -200);
            if (m_attrBg != null)
            {
                NGUITools.SetActive(m_Attr.gameObject, false);
                NGUITools.SetActive(m_attrBg, false);
            }
        }
        else
        {
            m_Desc.topAnchor.Set(1.0f, -422);
            if (m_attrBg != null)
            {
                NGUITools.SetActive(m_Attr.gameObject, true);
                NGUITools.SetActive(m_attrBg, true);
            }
        }

        SetPossessNum(_data.m_possessNum);
        SetSellPrice(_data.m_price);

        m_guid = _data.m_uid;
        m_defineid = _data.m_defineid;

        // A non-empty exDesc relabels the detail button with the TITLE_HECHENG string instead of
        // TITLE_XIANGQING.
        if (exDesc == string.Empty)
        {
            m_BtnDetail.transform.Find("Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("TITLE_XIANGQING");
        }
        else
        {
            m_BtnDetail.transform.Find("Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("TITLE_HECHENG");
        }

    }

    public void SetItemNameText(string str, uint color)
    {
        m_ItemName.text = str;
        // The name colour comes from the quality value, the same number used for the frame sprite.
        m_ItemName.color = UILogicHelper.GetQualityColor(color);
    }

    public void SetAttrText(string str)
    {
        m_Attr.text = str;
    }

    public void SetDescText(string str)
    {
        m_Desc.text = str;
    }

    public System.Guid GetGuid()
    {
        return m_guid;
    }

    public uint GetDefineID()
    {
        return m_defineid;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
