/*
 * Drives the carnival panel, which has a mission grid, a project grid and a single discounted shop
 * item. Callers pass row data through setGridList and setProGridList, which hand it directly to
 * the two grid components. SetShopData takes the shop item, fills its labels, picks atlases and
 * sprites by item type and flag, and enables or disables the buy button. Pressing the item's
 * quality frame calls COnPress. COnPress forwards the frame's name, an "id+type" string written by
 * SetShopData, to m_delegateClick, so that delegate must be set before presses can reach a
 * handler.
 */
using static CustomData_ZX;
using System.Collections.Generic;
using UnityEngine;

public class UICarnivalComponent : MonoBehaviour
{

    public UIButton btn_Close;
    public UILabel m_CarnivalTime1;
    public UILabel m_CarnivalTime2;
    public GameObject m_Mission;
    public GameObject m_Shop;
    public UISprite m_ItemQuality;
    public UISprite m_ItemBg;
    public UISprite m_ItemIcon;
    public UISprite m_ItemFlag;
    public UILabel m_ItemName;
    public UILabel m_ItemReMainNum;
    public UILabel m_ItemNum;
    public UILabel m_OriginalPrice;
    public UILabel m_NowPrice;
    public UILabel btn_text;
    public UIButton btn_Buy;
    public UIStarLv m_Star;
    public UICarnivalGrid m_grid;
    public UICarnivalProjectGrid m_progrid;
    public UILabel text_mark1;
    public UILabel text_mark2;
    public UILabel text_mark3;
    public UILabel text_mark4;
    public UIButton btn_mark1;
    public UIButton btn_mark2;
    public UIButton btn_mark3;
    public UIButton btn_mark4;
    /// <summary>
    /// Red point markers. SetShopData drives only index 3, the shop's marker, so the array needs at
    /// least four entries.
    /// </summary>
    public GameObject[] m_redpoint = new GameObject[4];
    public delegateClick m_delegateClick = null;
    /// <summary>
    /// Receives the pressed frame's name ("id+type") and the press state from COnPress. If it is
    /// left null, presses are ignored.
    /// </summary>
    public delegate void delegateClick(string id, bool _b);
    #region  数据类
    /// <summary>
    /// Shop row as passed to SetShopData. The buy button stays enabled only when m_state is 0 and
    /// m_remaincount is above 0. Both prices are shown exactly as given, without parsing.
    /// </summary>
    public class CElementStruct
    {
        public uint m_day;
        public string m_fullprice;
        public string m_nowprice;
        public uint m_allcount;
        public uint m_remaincount;
        public uint m_state;
        public string m_itemname;
        public CItemStruct m_itemList;

        public CElementStruct(uint _day, string _fullprice, string _nowprice, uint _allcount, uint _remaincount, uint _state, string _itemname, CItemStruct _itemList)
        {
            m_day = _day;
            m_fullprice = _fullprice;
            m_nowprice = _nowprice;
            m_allcount = _allcount;
            m_remaincount = _remaincount;
            m_state = _state;
            m_itemname = _itemname;
            m_itemList = _itemList;
        }
    }
    /// <summary>
    /// Display data for the item a shop row sells. m_itemtype selects the branch in SetShopData,
    /// and for equipment m_flag picks the icon atlas and flag sprite. Both m_bg and m_flag default
    /// to Normal when omitted.
    /// </summary>
    public class CItemStruct
    {
        public uint m_itemtype;
        public uint m_itemid;
        public uint m_itemnum;
        public uint m_quality;
        public string m_icon;
        public uint m_itemstar;
        public UIBagItem.EItemBgType m_bg;
        public UIBagItem.EItemFalgType m_flag;
        public CItemStruct(uint _itemtype, uint _itemid, uint _itemnum,  uint _quality, string _icon, uint _itemstar, UIBagItem.EItemBgType _bg = UIBagItem.EItemBgType.Normal, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
            {
                m_itemtype = _itemtype;
                m_itemid = _itemid;
                m_itemnum = _itemnum;
                m_quality = _quality;
                m_icon = _icon;
                m_itemstar = _itemstar;
                m_bg = _bg;
                m_flag = _flag;
            }
    }

    #endregion

    #region 初始化
  
    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
    public void setGridList(List<UICarnivalItem.CElementStruct> list)
    {
        m_grid.AddGridItem(list);
    }
    public void setProGridList(List<UICarnivalProject.CElementStruct> list)
    {
        m_progrid.AddGridItem(list);
    }
    /// <summary>
    /// A null row leaves every widget as it was. Otherwise the shared fields are filled first, and
    /// then the item-type switch sets the icon, count, quality frame and press name. An item type
    /// outside the three cases leaves those widgets showing the previous item.
    /// </summary>
    public void SetShopData(CElementStruct data)
    {
        if (null != data)
        {
            m_ItemName.text = data.m_itemname;
            // Name colour follows the item's quality value.
            m_ItemName.color = UILogicHelper.GetQualityColor(data.m_itemList.m_quality);
       
            // The localized format receives the remaining count as its only argument.
            string remainFormat = LogicHelper.GetUIStringById("CARNIVAL_REMAINCOUNT");
            m_ItemReMainNum.text = string.Format(remainFormat, data.m_remaincount);

            m_OriginalPrice.text = data.m_fullprice.ToString();
            m_NowPrice.text = data.m_nowprice.ToString();
            btn_text.text = LogicHelper.GetUIStringById("CARNIVAL_BUY");
            m_Star.SetStarLvVisible(data.m_itemList.m_itemstar);
            // The item is buyable only when the state is 0 and stock remains. For example, state 0
            // with 2 left enables the collider, sets the normal sprite and shows red point 3.
            // State 0 with 0 left, or any non-zero state, disables the collider so the button
            // ignores clicks.
            if (0 == data.m_state && data.m_remaincount > 0)
            {
                btn_Buy.GetComponent<BoxCollider>().enabled = true;
                btn_Buy.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                NGUITools.SetActive(m_redpoint[3].gameObject, true);
            }
            else
            {
                btn_Buy.GetComponent<BoxCollider>().enabled = false;
                btn_Buy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
                NGUITools.SetActive(m_redpoint[3].gameObject, false);
            }
            switch (data.m_itemList.m_itemtype)
            {
                // Money always uses the frame "uibox_itemquality03" (the string followed by 3),
                // whatever m_quality holds. Its press name uses the coin id in place of an item
                // id.
                case (uint)CSCommon.ItemType.ItemType_Money:
                    {
                        m_ItemIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemIcon.spriteName = data.m_itemList.m_icon;
                        m_ItemNum.text = data.m_itemList.m_itemnum.ToString();
                        m_ItemQuality.GetComponent<UISprite>().spriteName = "uibox_itemquality0" + 3;
                        m_ItemBg.spriteName = "uibox_bg2";
                        NGUITools.SetActive(m_ItemFlag.gameObject, false);

                        m_ItemQuality.transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemQuality.name = (int)UIBagItem.EItemIDEnum.EJinBiID + "+" + data.m_itemList.m_itemtype;
                    }
                    break;
                // Equipment first picks icon and flag by m_flag, then background by m_bg. A flag
                // outside the three cases leaves the icon, count and press name unchanged.
                case (uint)CSCommon.ItemType.ItemType_Equip:
                    switch (data.m_itemList.m_flag)
                    {
                        case UIBagItem.EItemFalgType.Normal:
                            m_ItemIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                            m_ItemIcon.spriteName = data.m_itemList.m_icon;
                            m_ItemNum.text = data.m_itemList.m_itemnum.ToString(); 
                            m_ItemQuality.gameObject.SetActive(true);
                            // The quality value is appended directly, so quality 4 gives
                            // "uibox_itemquality04".
                            m_ItemQuality.GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_itemList.m_quality;
                            NGUITools.SetActive(m_ItemFlag.gameObject, false);

                            m_ItemQuality.transform.GetComponent<UIEventListener>().onPress = COnPress;
                            // The press name is the item id, "+", then the item type. For example,
                            // id 1005 and type 2 give "1005+2", which COnPress passes on
                            // unchanged.
                            m_ItemQuality.name = data.m_itemList.m_itemid + "+" + data.m_itemList.m_itemtype;
                            break;
                        case UIBagItem.EItemFalgType.Stone:
                            // Stone items take their icon from the monster atlas with an "icon_"
                            // prefix and show the "piece3" flag.
                            m_ItemIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                            m_ItemIcon.spriteName = "icon_" + data.m_itemList.m_icon;
                            m_ItemNum.text = data.m_itemList.m_itemnum.ToString(); 
                            m_ItemQuality.gameObject.SetActive(true);
                            m_ItemQuality.GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_itemList.m_quality;
                            m_ItemFlag.gameObject.SetActive(true);
                            m_ItemFlag.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                            m_ItemFlag.spriteName = "piece3";
                            m_ItemQuality.transform.GetComponent<UIEventListener>().onPress = COnPress;
                            m_ItemQuality.name = data.m_itemList.m_itemid + "+" + data.m_itemList.m_itemtype;
                            break;
                        case UIBagItem.EItemFalgType.Fragment:
                            m_ItemIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                            m_ItemIcon.spriteName = data.m_itemList.m_icon;
                            m_ItemNum.text = data.m_itemList.m_itemnum.ToString(); 
                            m_ItemQuality.gameObject.SetActive(true);
                            m_ItemQuality.GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_itemList.m_quality;
                            m_ItemFlag.gameObject.SetActive(true);
                            m_ItemFlag.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                            m_ItemFlag.spriteName = "piece";

                            m_ItemQuality.transform.GetComponent<UIEventListener>().onPress = COnPress;
                            m_ItemQuality.name = data.m_itemList.m_itemid + "+" + data.m_itemList.m_itemtype;
                            break;
                    }
                    // All three background kinds set the same atlas and sprite.
                    switch (data.m_itemList.m_bg)
                    {
                        case UIBagItem.EItemBgType.Normal:
                            m_ItemBg.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                            m_ItemBg.spriteName = "uibox_bg2";
                            break;
                        case UIBagItem.EItemBgType.Crystal:
                            m_ItemBg.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                            m_ItemBg.spriteName = "uibox_bg2";
                            break;
                        case UIBagItem.EItemBgType.GodUtensil:
                            m_ItemBg.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                            m_ItemBg.spriteName = "uibox_bg2";
                            break;
                    }
                    break;
                  // God-body items use the purple quality frame whatever m_quality holds, and put
                  // a fixed god-utensil id in the press name.
                  case (uint)CSCommon.ItemType.ItemType_GodBody:
                    {
                        m_ItemIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_ItemIcon.spriteName = data.m_itemList.m_icon;
                        m_ItemNum.text = data.m_itemList.m_itemnum.ToString();
                        m_ItemQuality.GetComponent<UISprite>().spriteName = "uibox_itemquality0" + (int)CSCommon.ItemQuality.ItemQuality_Purple;
                        m_ItemBg.spriteName = "uibox_bg2";
                        NGUITools.SetActive(m_ItemFlag.gameObject, false);
                        m_ItemQuality.transform.GetComponent<UIEventListener>().onPress = COnPress;
                        m_ItemQuality.name = (int)UIBagItem.EItemIDEnum.GodutensillZhuangBeiID + "+" + data.m_itemList.m_itemtype;
                    }
                    break;
            }
        }
    }

    #region

    /// <summary>
    /// Every SetShopData branch registers this on the quality frame's UIEventListener. Here obj is
    /// that frame, so obj.name carries the "id+type" key.
    /// </summary>
    void COnPress(GameObject obj, bool _b)
    {
        if(null != m_delegateClick)
        {
            m_delegateClick(obj.name, _b);
        }
    }
    #endregion
    #endregion

}
