/*
 * Fills a material tip panel from ItemData: the quality frame, icon, name, attribute and
 * description texts, possessed count and required level. AdjustUI then chooses which buttons are
 * shown for the given UIState. Init must run first to wire the merge, OK and close buttons to
 * Expand and Close. Awake records the description's position, which SetAttrText later restores.
 * The owner takes part through delegates. m_delegateCanEquip is needed when m_itemType is
 * Material, m_delegateGetSubMaterial when the state is Merge, and m_delegateClose when OK or close
 * is clicked. m_delegateExFuc is optional and runs after Expand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMaterialTip : MonoBehaviour
{
    public class ItemData
    {
        public ItemData(Guid _uid, uint _defineid, string _itemname, string _Attr, string _Desc, uint _iconid,
            uint _quality, uint _requireLv, uint _possessNum)
        {
            m_uid = _uid;
            m_defineid = _defineid;
            m_itemname = _itemname;
            m_Attr = _Attr;
            m_Desc = _Desc;
            m_iconid = _iconid;
            m_quality = _quality;
            m_requireLv = _requireLv;
            m_possessNum = _possessNum;
        }

        public Guid m_uid;
        public uint m_defineid;
        public string m_itemname;
        public string m_Attr;
        public string m_Desc;
        public uint m_iconid;
        public uint m_quality;
        public uint m_requireLv;
        public uint m_possessNum;
    }


    public enum UIState : int
    {
        OK = 0,
        CanEquip,
        CanNotEquip,
        Merge,
        GodUtensilTip
    }

    // According to Item to be defined there 3 Item types
    public enum ItemType : int
    {
        Material = 0,
        Totem,
        Sculptine
    }
    /// <summary>
    /// Set by the owner. SetUIData calls the can-equip delegate, and AdjustUI's Merge case calls
    /// the sub-material delegate without null checks.
    /// </summary>
    public delegateGetSubMaterial m_delegateGetSubMaterial;
    public delegateCanEquip m_delegateCanEquip;
    public delegateClose m_delegateClose;
    public delegateExFuc m_delegateExFuc;

    public UISprite m_Quality;
    public UISprite m_Item;
    public UILabel m_Attr;
    public UILabel m_Desc;
    public UILabel m_ItemName;
    public UILabel m_Lv;
    public UILabel m_Num;
    public UILabel m_BtnText;
    public UISprite m_iconBG;

    public UIButton m_replace;
    public UIButton m_strong;
    public GameObject m_ex;
    public GameObject m_lvupEffect;
    public GameObject m_Txt_effect;

    // two level tips
    public GameObject m_BtnMergeFormular;   // merge button
    public GameObject m_BtnEquip;           // equip button
    public GameObject m_BtnOK;              // confirm button
    public GameObject m_BtnClose;

    public GameObject m_AttrBg;             // attribue image region
    public GameObject m_possess;            // possess button
    bool m_bExpand;
    /// <summary>
    /// The description's layout position, taken in Awake. SetAttrText restores it whenever the
    /// attribute text is not empty.
    /// </summary>
    Vector3 m_DescPos;

    public GameObject m_MergeFormular;

    /// <summary>
    /// Set by SetUIData and returned by GetGuid and GetDefineID. AdjustUI's Merge case reads
    /// m_defineid.
    /// </summary>
    Guid m_guid;
    uint m_defineid;
    string m_strDesc;
    string m_strAttr;

    /// <summary>
    /// Set per tip and separate from the numeric _itemType passed to SetUIData. The Material value
    /// makes SetUIData query m_delegateCanEquip and use the items atlas.
    /// </summary>
    public ItemType m_itemType;

    public UISprite m_Flag;

    public UILabel m_btnDis;
    public UILabel m_btnStrong;

    void Awake()
    {
        m_DescPos = m_Desc.transform.localPosition;
    }

    public void     Init()
    {
        // Each listener is added only if missing, and onClick is assigned rather than added to, so
        // calling Init again does not stack handlers.
        if(m_BtnMergeFormular.GetComponent<UIEventListener>()==null)
            m_BtnMergeFormular.AddComponent<UIEventListener>();
        m_BtnMergeFormular.GetComponent<UIEventListener>().onClick = Expand;

        // The equip button gets a listener but no click handler here.
        if (m_BtnEquip.gameObject.GetComponent<UIEventListener>() == null)
            m_BtnEquip.gameObject.AddComponent<UIEventListener>();

        if(m_BtnOK.GetComponent<UIEventListener>()==null)
            m_BtnOK.AddComponent<UIEventListener>();
        m_BtnOK.GetComponent<UIEventListener>().onClick = Close;

        if (m_BtnClose.GetComponent<UIEventListener>() == null)
            m_BtnClose.AddComponent<UIEventListener>();
        m_BtnClose.GetComponent<UIEventListener>().onClick = Close;

        // Init also stops the panel's tweener, re-enables the equip button and puts the tip body
        // at (0, -36, 0), which undoes an earlier Expand.
        GetComponent<UITweener>().enabled = false;

        SetButtonEnable(m_BtnEquip, true);
        SetTipPos(0.0f, -36.0f, 0.0f);

        m_btnDis.text = LogicHelper.GetUIStringById("ROLEATTRIBUTE_DIS");
        m_btnStrong.text = LogicHelper.GetUIStringById("ROLEATTRIBUTE_STRONG");
    }
    /// <summary>
    /// The possess row is hidden only for GodUtensilTip. Every state shows exactly one action
    /// button: OK, equip or merge.
    /// </summary>
    void AdjustUI(UIState eState)
    {
        switch (eState)
        {
            case UIState.GodUtensilTip:
                NGUITools.SetActive(m_possess, false);
                NGUITools.SetActive(m_BtnOK, true);
                NGUITools.SetActive(m_BtnMergeFormular, false);
                NGUITools.SetActive(m_BtnEquip, false);
                break;
            case UIState.OK:
                NGUITools.SetActive(m_possess, true);
                NGUITools.SetActive(m_BtnOK, true);
                NGUITools.SetActive(m_BtnMergeFormular, false);
                NGUITools.SetActive(m_BtnEquip, false);
                break;
            case UIState.CanEquip:
                NGUITools.SetActive(m_possess, true);
                NGUITools.SetActive(m_BtnOK, false);
                NGUITools.SetActive(m_BtnMergeFormular, false);
                NGUITools.SetActive(m_BtnEquip, true);
                SetButtonEnable(m_BtnEquip, true);
                break;
            // CanNotEquip shows the equip button without touching its enabled flag; Expand
            // disables the button before switching to this layout.
            case UIState.CanNotEquip:
                NGUITools.SetActive(m_possess, true);
                NGUITools.SetActive(m_BtnOK, false);
                NGUITools.SetActive(m_BtnMergeFormular, false);
                NGUITools.SetActive(m_BtnEquip, true);
                break;
            case UIState.Merge:
                NGUITools.SetActive(m_possess, true);
                NGUITools.SetActive(m_BtnOK, false);
                NGUITools.SetActive(m_BtnMergeFormular, true);
                NGUITools.SetActive(m_BtnEquip, false);
                {
                    Debug.Log("m_delegateGetSubMaterial == null?" + (m_delegateGetSubMaterial == null));
                    // If the delegate returns no sub-materials, the merge label gets one localized
                    // text; if it returns any, it gets the other.
                    List<uint> subList = m_delegateGetSubMaterial(m_defineid);
                    if (subList.Count == 0)
                    {
                        m_BtnMergeFormular.transform.Find("Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("HUOQUTUJING");
                    }
                    else
                    {
                        m_BtnMergeFormular.transform.Find("Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("HECHENGGONGSHI");
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Both the OK and close buttons route here, and m_delegateClose must be set.
    /// </summary>
    void Close(GameObject obj)
    {
        m_delegateClose();
    }

    /// <summary>
    /// Disables equip, switches to the CanNotEquip layout, which hides the merge button, and shifts
    /// the body to (-255, 0, 0). It then runs the optional delegate.
    /// </summary>
    void Expand(GameObject Obj)
    {
        Debug.Log("expand");
        SetButtonEnable(m_BtnEquip, false);
        AdjustUI(UIState.CanNotEquip);
        SetTipPos(-255.0f, 0.0f, 0.0f);

        if (m_delegateExFuc != null)
        {
            m_delegateExFuc();
        }
    }
    #region helper function

    public delegate bool delegateCanEquip(uint defineid);
    public delegate List<uint> delegateGetSubMaterial(uint defineid);
    public delegate void delegateClose();
    public delegate void delegateExFuc();

    /// <summary>
    /// The object must carry a UIButton.
    /// </summary>
    public void SetButtonEnable(GameObject _btnObj, bool bSet)
    {
        _btnObj.GetComponent<UIButton>().isEnabled = bSet;
    }

    void SetRequireLv(uint lv, Color color)
    {
        m_Lv.text = LogicHelper.GetUIStringById("NEED_PLAYER_LVL") + lv.ToString();
        m_Lv.color = color;
    }

    void SetPossessNum(uint num)
    {
        if (m_Num == null)
        {
            m_Num = transform.Find("Container/Sprite/possess/num").GetComponent<UILabel>();
        }
        // The number replaces "%d" in the localized text and is wrapped in NGUI colour markup, so
        // 12 becomes "[ffb42e]12[-]".
        m_Num.text = LogicHelper.GetUIStringById("UIMSSHOP_HAS").Replace("%d", "[ffb42e]" + num + "[-]");
    }

    public void SetUIData(ItemData _data, UIState eState, uint _itemType, UIBagItem.EItemFalgType _flagType = UIBagItem.EItemFalgType.Normal)
    {
        if (_itemType==1 || _itemType ==2)
        {
            // For _itemType 1 or 2, the text after the first '+' in the name is added to the frame
            // name. For example, "Sword+3" with quality 4 gives "uibox_sqquality04_3", and a name
            // with no '+' gives "uibox_sqquality04". This branch keeps whatever atlas is current.
            var strlisl = _data.m_itemname.Split('+');
            if (strlisl.Length > 1)
            {
                m_Quality.spriteName = "uibox_sqquality0" + _data.m_quality.ToString()+"_" +strlisl[1];
            }
            else
            {
                m_Quality.spriteName = "uibox_sqquality0" + _data.m_quality.ToString();
            }
            m_Item.spriteName = string.Empty + (_data.m_iconid);
        }
        else if (_itemType == 7)
        {
            m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
            m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Totem");
            m_Item.spriteName = string.Empty + (_data.m_iconid);
        }
        else
        {
            m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
            m_Item.spriteName = string.Empty + (_data.m_iconid);
        }

        SetItemNameText(_data.m_itemname, _data.m_quality);
        SetAttrText(_data.m_Attr);
        SetDescText(_data.m_Desc);
        SetPossessNum(_data.m_possessNum);
        // This switch runs after the atlas choice above, so Material always ends on the items
        // atlas, even when _itemType is 7.
        switch (m_itemType)
        {
            case ItemType.Material:
                {
                    m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");

                    // When the delegate allows equipping, the level label is hidden. Otherwise it
                    // is shown in red with the required level.
                    if (m_delegateCanEquip(_data.m_defineid))
                    {
                        Debug.Log("can euqip");
                        NGUITools.SetActive(m_Lv.gameObject, false);
                        SetRequireLv(_data.m_requireLv, Color.green);
                    }
                    else
                    {
                        Debug.Log("can not euqip");
                        NGUITools.SetActive(m_Lv.gameObject, true);
                        SetRequireLv(_data.m_requireLv, Color.red);
                    }
                    break;
                }

            case ItemType.Totem:
                {
                    break;
                }
        }

        // The flag is set only when m_Flag is assigned; flag values not listed leave it unchanged.
        switch (_flagType)
        {
            case UIBagItem.EItemFalgType.Normal:
                if (m_Flag != null)
                {
                    m_Flag.spriteName = "0";
                }
                break;
            case UIBagItem.EItemFalgType.Stone:
                if (m_Flag != null)
                {
                    m_Flag.spriteName = "piece3";
                }
                break;
            case UIBagItem.EItemFalgType.Fragment:
                if (m_Flag != null)
                {
                    m_Flag.spriteName = "piece";
                }
                break;
        }
        // These are stored before AdjustUI because its Merge case passes m_defineid to the
        // sub-material delegate.
        m_guid = _data.m_uid;
        m_defineid = _data.m_defineid;
        AdjustUI(eState);
    }

    /// <summary>
    /// Refreshes the visuals and texts for a totem using the totem atlas. It does not change the
    /// possessed count, the buttons or the stored ids.
    /// </summary>
    public void update_totemui(ItemData _data)
    {
        m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
        m_iconBG.spriteName = "uibox_bg2";
        m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Totem");
        m_Item.spriteName = string.Empty + (_data.m_iconid);

        SetItemNameText(_data.m_itemname, _data.m_quality);
        SetAttrText(_data.m_Attr);
        SetDescText(_data.m_Desc);
    }
    public void SetItemNameText(string str, uint color)
    {
        m_ItemName.text = str;
        // The name colour is looked up from the quality value.
        m_ItemName.color = UILogicHelper.GetQualityColor(color);
    }

    public void SetAttrText(string str)
    {
        // A null str is not equal to string.Empty, so it takes the second branch and keeps the
        // background shown.
        m_Attr.text = str;

        // An empty attribute hides its background and moves the description into its place; a
        // later text that is not empty puts them back.
        if (str == string.Empty)
        {
            NGUITools.SetActive(m_AttrBg, false);
            m_Desc.transform.localPosition = m_AttrBg.transform.localPosition;
        }
        else
        {
            NGUITools.SetActive(m_AttrBg, true);
            m_Desc.transform.localPosition = m_DescPos;
        }

        // Desc and Attr use one scroll to scroll
        transform.Find("Container/Sprite/Scroll View").GetComponent<UIScrollView>().Scroll(-1.0f);
        transform.Find("Container/Sprite/Scroll View").GetComponent<UIScrollView>().Scroll(+1.0f);
    }

    public void SetDescText(string str)
    {
        m_Desc.text = str;
    }

    public void SetTipPos(float x, float y, float z)
    {
        // Moves the "Container/Sprite" body. Init puts it at (0, -36, 0) and Expand at (-255, 0,
        // 0).
        transform.Find("Container/Sprite").gameObject.transform.localPosition = new Vector3(x, y, z);
    }

    public Guid GetGuid()
    {
        return m_guid;
    }

    public uint GetDefineID()
    {
        return m_defineid;
    }

    IEnumerator Playtxt_effect(string _str)
    {
        // Each ';'-separated part gets its own clone of the text effect. For example, "A;B;C"
        // makes three clones started 0.3 s apart, the last one at 0.6 s.
        string[] attr = _str.Split(';');
        for (int i = 0; i < attr.Length; i++)
        {
            GameObject clone = UnityEngine.Object.Instantiate(m_Txt_effect) as GameObject;
            // The clone is parented beside the template with unit scale, so it lines up with the
            // template.
            clone.transform.parent = m_Txt_effect.transform.parent;
            clone.transform.localScale = new Vector3(1, 1, 1);
            clone.GetComponent<UILabel>().text = attr[i];
            clone.GetComponent<TweenAlpha>().PlayForward();
            clone.GetComponent<TweenPosition>().PlayForward();
            // Each clone is destroyed 1.1 s after it starts, so with three parts the last one is
            // gone about 1.7 s after the call.
            Destroy(clone, 1.1f);
            yield return new WaitForSeconds(0.3f);
        }
    }

    public void SetAttrChangeStr(string str)
    {
        // The coroutine runs on this component, so deactivating the panel stops any remaining
        // parts.
        StartCoroutine(Playtxt_effect(str));
    }

    /// <summary>
    /// Calls the optional extra delegate, the same one Expand calls.
    /// </summary>
    void RunDelegate()
    {
        if (m_delegateExFuc != null)
            m_delegateExFuc();
    }
    #endregion

    void Start()
    {

    }

    void Update()
    {

    }
}
