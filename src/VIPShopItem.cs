/*
 * Fills one row from a CElementStruct and forwards clicks on its icon to m_delegatevip with the
 * row's id. SetVIPShopData first restores shared state, then picks the flag sprite by charge type
 * and the background, name and numbered badge by item type, and stores the struct for
 * GetVIPShopData. VIPShopGrid reuses rows, so anything a case leaves unset keeps its previous
 * value.
 */
using System.Collections.Generic;
using UnityEngine;

public class VIPShopItem : MonoBehaviour
{

    public UILabel m_itemname;

    public UILabel m_itemdemand;


    public UILabel m_itemprice;

    public UILabel m_itembuynum;

    public UISprite m_itemBg;

    public GameObject m_item;
    public   List<CElementStruct> list;

    public GameObject m_flag;

    /// <summary>
    /// Set by SetVIPShopData and read by OnClickIcon. It is null until the first call, but the
    /// click handler is attached only inside that call.
    /// </summary>
    private CElementStruct m_data = null;

    public UISprite m_zs;

    public class CElementStruct
    {
        public int m_gid = 0;


        public string text_itemname = string.Empty;
       
        public string text_itemdemand = string.Empty;
       
        public string text_itemprice = string.Empty;
      

        public uint m_itemtype = 0;

        public string m_itemicon;
      
        public string text_itembuynum = string.Empty;
     

        public bool m_show = false;

        /// <summary>
        /// Chooses the badge sprite for item types 3 to 5, clamped to 1 to 6.
        /// </summary>
        public int m_index;

        public uint m_chargetype = 0;
        public CElementStruct(int gid, string _itemname,string _itemdemand, string _itemprice, uint _itemtype, string _itemicon,string _itembuynum,bool _show,int _index,uint _chargetype)
        {
            text_itemname = _itemname;
            text_itemdemand = _itemdemand;
            text_itemprice = _itemprice;
            m_gid = gid;
            m_itemtype = _itemtype;


            m_itemicon=_itemicon;

            text_itembuynum = _itembuynum;

            m_show = _show;

            m_index = _index;

            m_chargetype = _chargetype;
        }
    }

    public delegate void deletevip(uint id);
    public deletevip m_delegatevip = null;

    public void SetVIPShopData(CElementStruct data)
    {
        m_itemdemand.text = data.text_itemdemand;
        m_itemprice.text = data.text_itemprice;
        NGUITools.SetActive(m_itemprice.transform.parent.gameObject, true);

        //set flag active
        NGUITools.SetActive(m_flag.gameObject, data.m_show);

      
        // Charge type 0 and any unlisted value leave the flag's sprite as it was; m_show alone
        // decides whether the flag is visible.
        switch (data.m_chargetype)
        {
            case 0:
                break;
            case 1:
                m_flag.GetComponent<UISprite>().spriteName = "recharge";
                break;

            //多倍充值获得
            case 2:
                m_flag.GetComponent<UISprite>().spriteName = "multcharge1";
                break;

            //多倍充值赠送
            case 3:
                
                m_flag.GetComponent<UISprite>().spriteName = "multcharge2";
                break;

            default:
                break;
        }

        m_zs.gameObject.SetActive(false);
        //buy num
        if (data.text_itembuynum == "0")
        {
            // A buy count of exactly "0" shows nothing; any other text, including empty, is shown
            // as given.
            m_itembuynum.text = string.Empty;
        }
        else
        {
            m_itembuynum.text = data.text_itembuynum;
        }
        bool showZs = false;
        // Types 1 and 2 hide the name and set a card background. Types 3 and 4 show the name, use
        // "Zs1" and clear the buy count set above. Type 5 keeps the previous background. Other
        // types leave the name and background untouched.
        switch (data.m_itemtype)
        {
            //month card1
            case 1:
                m_itemname.gameObject.SetActive(false);
                m_itemBg.spriteName = "MonthCard1";
                break;

            //month card2
            case 2:
                m_itemname.gameObject.SetActive(false);
                m_itemBg.spriteName = "MonthCard2";
                break;

            case 3:
                m_itemname.gameObject.SetActive(true);
                m_itemname.text = data.text_itemname;
                m_itemBg.spriteName = "Zs1";
                m_itembuynum.text = string.Empty;
                showZs = true;
                break;
            case 4:
                m_itemname.gameObject.SetActive(true);
                m_itemname.text = data.text_itemname;
                m_itemBg.spriteName = "Zs1";
                m_itembuynum.text = string.Empty;
                showZs = true;
                break;
            //vipshop 
            case 5:
                showZs = true;
                m_itemname.gameObject.SetActive(true);
                m_itemname.text = data.text_itemname;
                // Hides the whole price group; the top of this method shows it again for other types.
                NGUITools.SetActive(m_itemprice.transform.parent.gameObject,false);
               
                break;
            default:
                break;
        }
        if (showZs)
        {
            NGUITools.SetActive(m_zs.gameObject, true);
            // Clamps the badge to 1 through 6: index 8 shows "6", 0 shows "1" and 4 shows "4".
            if (data.m_index > 6)
            {
                m_zs.spriteName = "6";
            }
            else if (data.m_index < 1)
            {
                m_zs.spriteName = "1";
            }
            else
            {
                m_zs.spriteName = data.m_index.ToString();
            }
        }
        else
        {
            NGUITools.SetActive(m_zs.gameObject, false);
        }

        // Assigning with = rather than adding keeps exactly one handler on the icon even when a
        // row is set many times.
        m_item.transform.GetComponent<UIEventListener>().onClick = OnClickIcon;

        m_data = data;
    }

    public CElementStruct GetVIPShopData()
    {
        return m_data;
    }
   
    //icon click
    public void OnClickIcon(GameObject obj)
    {
        // m_delegatevip must be set, which VIPShopGrid does on each AddGridItem call. A negative
        // m_gid makes uint.Parse throw an OverflowException.
        m_delegatevip(uint.Parse(m_data.m_gid.ToString()));
    }
}
