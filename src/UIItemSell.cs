/*
 * Drives a sell-quantity dialog. SetItemData shows an item and resets the count to one. The add,
 * subtract and max buttons move m_sellcount within its limits, and each change goes through
 * UpdateData to refresh the count and total-price labels. Holding add or subtract repeats a step
 * of five on a timer until the button is released. The sell button reports the define id and count
 * through m_delegateSendSellReq. SetUIType chooses the upper limit: type 0 caps at 9999 and type 1
 * at m_maxcount, and both are also capped by the possessed count.
 */
using UnityEngine;

public class UIItemSell : MonoBehaviour
{
    public delegate void delegateSendSellReq(uint defineid, uint nums);
    public delegate void delegatePlayClick();

    public class ItemData
    {
        public System.Guid m_uid;
        public UIBagItem.EItemFalgType m_flag;
        public UIBagItem.EItemBgType m_bg;
        public uint m_defineid;
        public string m_itemname;
        public uint m_iconid;
        public uint m_quality;
        public uint m_price;
        public uint m_possessNum;

        public ItemData(System.Guid _uid, uint _defineid, string _itemname,
                        uint _iconid, uint _quality, uint _price, uint _possessNum,
                        UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal,
                        UIBagItem.EItemBgType _bg = UIBagItem.EItemBgType.Normal)
        {
            m_uid = _uid;
            m_defineid = _defineid;
            m_itemname = _itemname;
            m_iconid = _iconid;
            m_quality = _quality;
            m_price = _price;
            m_possessNum = _possessNum;
            m_flag = _flag;
            m_bg = _bg;
        }
    }

    /// <summary>
    /// Called when the player tries to raise the count while it already sits at m_maxcount under UI
    /// type 1.
    /// </summary>
    public EventDelegate.Callback m_ShowMessge;
    public delegateSendSellReq m_delegateSendSellReq;
    /// <summary>
    /// Invoked without a null check by the sell, max and close handlers, so it must be assigned
    /// before those buttons are used.
    /// </summary>
    public delegatePlayClick m_delegatePlayClick;

    public UISprite   m_Quality;
    public UISprite   m_Item;
    public UILabel    m_ItemName;
    public UISprite   m_ItemFlag;
    public UISprite m_ItemBg;
    public UILabel m_SellPrice;
    public UILabel m_Num;

    public GameObject m_BtnSell;
    public GameObject m_BtnClose;
    public GameObject m_possess;

    // +/-按钮
    public GameObject m_BtnSub;
    public GameObject m_BtnAdd;
    public GameObject m_BtnMax;

    public UILabel m_SellCount;
    public UILabel m_GetMoney;

    System.Guid m_guid;
    uint m_defineid;
    /// <summary>
    /// Current quantity: subtract steps floor it at 1 and add steps cap it at the possessed count.
    /// </summary>
    int m_sellcount = 1;
    uint m_sellprice;
    uint m_possessNum = 1;

    uint m_uiType;
    /// <summary>
    /// Upper limit used only when m_uiType is 1.
    /// </summary>
    int m_maxcount = 10;

    /// <summary>
    /// Adds an event listener to each button when one is missing before wiring the clicks; add and
    /// subtract also get press handlers for hold-to-repeat.
    /// </summary>
    void Awake()
    {
        if ((m_BtnSell.GetComponent<UIEventListener>()) == null)
        {
            m_BtnSell.AddComponent<UIEventListener>();
        }
        m_BtnSell.GetComponent<UIEventListener>().onClick = OnSell;
        if ((m_BtnClose.GetComponent<UIEventListener>()) == null)
        {
            m_BtnClose.AddComponent<UIEventListener>();
        }
        m_BtnClose.GetComponent<UIEventListener>().onClick = OnClose;

        if ((m_BtnSub.GetComponent<UIEventListener>()) == null)
        {
            m_BtnSub.AddComponent<UIEventListener>();
        }
        m_BtnSub.GetComponent<UIEventListener>().onClick = OnSub;
        m_BtnSub.GetComponent<UIEventListener>().onPress = OnQuickSub;

        if ((m_BtnAdd.GetComponent<UIEventListener>()) == null)
        {
            m_BtnAdd.AddComponent<UIEventListener>();
        }
        m_BtnAdd.GetComponent<UIEventListener>().onClick = OnAdd;
        m_BtnAdd.GetComponent<UIEventListener>().onPress = OnQuickAdd;

        if ((m_BtnMax.GetComponent<UIEventListener>()) == null)
        {
            m_BtnMax.AddComponent<UIEventListener>();
        }
        m_BtnMax.GetComponent<UIEventListener>().onClick = OnMax;
    }

    void OnSell(GameObject obj)
    {

        if (m_delegateSendSellReq == null)
        {
            Debug.Log("m_delegateSendSellReq is NULL!");
            return;
        }

        m_delegateSendSellReq(GetDefineID(), GetSellCount());

        m_delegatePlayClick();

    }

    void QuickSub()
    {
        // A step of five floored at 1, so a count of 3 becomes -2 and is raised to 1.
        m_sellcount -= 5;
        if (m_sellcount <= 1)
        {
            m_sellcount = 1;            
        }
        UpdateData(m_sellcount);
    }

    void OnQuickSub(GameObject obj, bool IsDown)
    {
        if (IsDown)
        {
            Debug.Log("Pressing...");
            // InvokeRepeating finds QuickSub by its name, so renaming that method stops the hold
            // from working. The first step comes after 0.8 seconds, then one every 0.3 seconds
            // until the release cancels it.
            InvokeRepeating("QuickSub", 0.8f, 0.3f);
        }
        else
        {
            Debug.Log("UnPressing...");
            CancelInvoke("QuickSub");
			UILogicHelper.PlaySoundById(17);
        }
    }

    void QuickAdd()
    {
        // The message is raised before the step, and only when the count was already at the type 1
        // limit.
        if (m_sellcount == m_maxcount && m_uiType == 1 && m_ShowMessge != null)
        {
            m_ShowMessge();
        }
        m_sellcount += 5;
        if(m_uiType == 0)
        {
            if (m_sellcount >= 9999)
            {
                m_sellcount = 9999;
            }
        }
        else if(m_uiType == 1)
        {
            if (m_sellcount >= m_maxcount)
            {
                m_sellcount = m_maxcount;
            }
        }

        // After the type limit, the count is also capped by the possessed number: with 7 possessed
        // under type 0, 5 plus 5 becomes 10 and is cut to 7.
        if (m_sellcount >= (int)m_possessNum)
        {
            m_sellcount = (int)m_possessNum;
        }

        UpdateData(m_sellcount);
    }

    void OnQuickAdd(GameObject obj, bool IsDown)
    {
        if (IsDown)
        {
            Debug.Log("Pressing...");
            InvokeRepeating("QuickAdd", 0.8f, 0.3f);
        }
        else
        {
            Debug.Log("UnPressing...");
            CancelInvoke("QuickAdd");
			UILogicHelper.PlaySoundById(17);
        }
    }

    void OnSub(GameObject obj)
    {
        m_sellcount --;
        if (m_sellcount <= 1)
        {
            m_sellcount = 1;
        }
        UpdateData(m_sellcount);
		UILogicHelper.PlaySoundById(17);
    }

    void OnAdd(GameObject obj)
    {
        if (m_sellcount == m_maxcount && m_uiType == 1 && m_ShowMessge != null)
        {
            m_ShowMessge();
        }
        m_sellcount ++;
        // Any type other than 0 or 1 skips both limits here, leaving only the possessed-count cap.
        if(m_uiType == 0)
        {
            if (m_sellcount >= 9999)
            {
                m_sellcount = 9999;
            }
        }
        else if(m_uiType == 1)
        {
            if (m_sellcount >= m_maxcount)
            {
                m_sellcount = m_maxcount;
            }
        }

        if (m_sellcount >= (int)m_possessNum)
        {
            m_sellcount = (int)m_possessNum;
        }

        UpdateData(m_sellcount);
		UILogicHelper.PlaySoundById(17);
    }

    void OnMax(GameObject obj)
    {
        if (m_sellcount == m_maxcount && m_uiType == 1 && m_ShowMessge != null)
        {
            m_ShowMessge();
        }


        // Max jumps straight to the smaller of the possessed count and the type limit; for
        // example, 30 possessed under type 1 gives 10. For other types the count is left as it is.
        if (m_uiType == 0)
        {
            if(m_possessNum > 9999)
            {
                m_sellcount = 9999;
            }
            else
            {
                m_sellcount = (int)m_possessNum;
            }
        }
        else if (m_uiType == 1)
        {
            if((int)m_possessNum > m_maxcount)
            {
                m_sellcount = m_maxcount;
            }
            else
            {
                m_sellcount = (int)m_possessNum;
            }
        }

        UpdateData(m_sellcount);

        m_delegatePlayClick();
    }

    void OnClose(GameObject obj)
    {
        // Closing only hides the dialog object; the stored item and count stay until the next
        // SetItemData.
        NGUITools.SetActive(gameObject, false);

        m_delegatePlayClick();
    }

    void UpdateData(int toSell)
    {
        SetSellCount((uint)toSell);
        // The total is the count times the unit price, so 4 at a price of 25 shows 100.
        SetGetMoney((uint)toSell * m_sellprice);
    }

    void SetSellCount(uint toSell)
    {
        m_SellCount.text = toSell.ToString() + "/" + m_possessNum.ToString();
    }

    void SetGetMoney(uint money)
    {
        m_GetMoney.text = money.ToString();
    }

    public void SetItemData(ItemData _data)
    {
        m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
        m_Item.spriteName = _data.m_iconid.ToString();

        // Stone items switch to the monster atlas with an "icon_" prefix; flag values not listed
        // keep the previous atlas and flag sprite.
        switch (_data.m_flag)
        {
            case UIBagItem.EItemFalgType.Normal:
                m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                m_ItemFlag.spriteName = string.Empty;
                break;
            case UIBagItem.EItemFalgType.Stone:
                {
                    m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                    m_Item.spriteName = "icon_" + _data.m_iconid;
                    m_ItemFlag.spriteName = "piece3";
                }
                
                break;
            case UIBagItem.EItemFalgType.Fragment:
                {
                    m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                    m_ItemFlag.spriteName = "piece";
                }                
                break;
            default:
                break;
        }
        // Price and possessed count are stored before UpdateData(1), so the first count label and
        // total already use this item's values.
        SetItemNameText(_data.m_itemname);
        SetSellPrice(_data.m_price);
        SetPossessNum(_data.m_possessNum);

        UpdateData(1);
        m_guid = _data.m_uid;
        m_defineid = _data.m_defineid;
        m_sellcount = 1;
    }

    void SetSellPrice(uint price)
    {
        m_SellPrice.text = price.ToString();
        m_sellprice = price;
    }

    void SetPossessNum(uint num)
    {
        if(m_Num == null)
        {
            // Lazy lookup when the label was not assigned in the inspector; the path is relative
            // to this object.
            m_Num = transform.Find("Container/possess/num").GetComponent<UILabel>();
        }

        m_Num.text = num.ToString();
        m_possessNum = num;
    }

    public void SetItemNameText(string str)
    {
        m_ItemName.text = str;
    }

    public System.Guid GetGuid()
    {
        return m_guid;
    }

    public uint GetDefineID()
    {
        return m_defineid;
    }

    public uint GetSellCount()
    {
        return (uint)m_sellcount;
    }

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Only 0 and 1 have their own limits in the add and max handlers.
    /// </summary>
    public void SetUIType(uint _type)
    {
        m_uiType = _type;
    }
}
