/*
 * Drives a totem screen with three equip slots and a bag list of totem icons. Init stores click
 * and press delegates, labels the buttons and disables swallow and replace. SetTotemBag then
 * clones a template icon once per bag entry and attaches those delegates, so Init must run first.
 * SelItem picks the equip slot stored in m_srcIndex. SetExpBar and SetCost then write to that
 * slot, and the buttons are enabled only while a slot is selected. SetTotemEquip redraws all three
 * slots as filled, usable-empty or locked. Effect methods replay a level-up effect, float text
 * lines one after another, and run a stored callback after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITotemComponent : MonoBehaviour
{
    /// <summary>
    /// Name of the child object that each bag icon holds as its minus button.
    /// </summary>
    private const string _MINUSNAME = "minus";

    public UIWidget m_AddEffectWidget;

    public UITexture m_textureBg;

    public GameObject m_TotemItem;
    /// <summary>
    /// The delegates stored by Init and attached to every bag clone in SetTotemBag.
    /// </summary>
    private UIEventListener.VoidDelegate m_delegateIconClick;
    private UIEventListener.VoidDelegate m_delegateMinusClick;
    private UIEventListener.BoolDelegate m_delegateIconPress;

    /// <summary>
    /// Equip slot chosen by SelItem. It starts at 0, so SetExpBar and SetCost write to slot 0 until
    /// a slot is selected.
    /// </summary>
    private int m_srcIndex;

    public UIButton m_btnTunshi;
    public UIButton m_btnReplace;

    public GameObject m_lvupEffect;

    public UILabel m_Title;
    public UILabel m_labBtn;
    public UIEventListener m_btnList;
    /// <summary>
    /// Per-totem data from the caller. The bag uses the define id, icon id, quality and amount. The
    /// equip slots also use the experience, level, name and font colour, and a define id of 0 marks
    /// an empty slot.
    /// </summary>
    public class CTotemData
    {
        public string m_strPartnerId;
        public uint m_uPos;
        public uint m_type;
        public uint m_defineid;
        public uint m_iconId;
        public uint m_quality;
        public string m_name;
        public uint m_lv;
        public uint m_exp;
        public uint m_curExp;
        public uint m_maxExp;
        public uint m_amount;
        public uint m_allExp;
        public uint m_goldCost;
        public string[] m_Attr;
        public Color m_fontcolor;
        public bool m_bActiveQiHun;
    }
    /// <summary>
    /// The three equip slots. Init and SetTotemEquip loop over exactly three of them.
    /// </summary>
    public UITotemItemComponent[] m_TotemData = new UITotemItemComponent[3];

    public GameObject[] m_Txt_effect = new GameObject[3];

    /// <summary>
    /// Bag icons created by the latest SetTotemBag call, kept so the next call can destroy them.
    /// </summary>
    private List<GameObject> m_clones = new List<GameObject>();

    /// <summary>
    /// Text shown instead of the experience numbers when a slot's maximum experience is 0; Init
    /// sets it from _uiStr[3].
    /// </summary>
    private string m_MaxLvTip = string.Empty;

    void Awake()
    {
    }
    /// <summary>
    /// _uiStr is read at indices 0, 3 and 4, so it needs at least five entries. Slot click handlers
    /// are assigned, not added, so each call replaces the previous one. Both action buttons stay
    /// disabled until SelItem receives a real index.
    /// </summary>
    public void Init(UIEventListener.VoidDelegate _iconClick, EventDelegate.Callback _tunshiClick, UIEventListener.VoidDelegate _selectShengHeng, UIEventListener.VoidDelegate _onClickMinus, EventDelegate.Callback _onClickReplace, List<string> _uiStr, UIEventListener.BoolDelegate _iconPress)
    {
        EventDelegate.Add(m_btnTunshi.onClick, _tunshiClick);
        EventDelegate.Add(m_btnReplace.onClick, _onClickReplace);

        for (int i = 0; i < 3; ++i)
        {
            m_TotemData[i].m_item.onClick = _selectShengHeng;
        }
        m_btnTunshi.transform.Find("Label").GetComponent<UILabel>().text = _uiStr[0];
        m_btnTunshi.isEnabled = false;
        m_btnReplace.isEnabled = false;

        m_delegateMinusClick = _onClickMinus;
        m_delegateIconClick = _iconClick;
        m_delegateIconPress = _iconPress;
        m_MaxLvTip = _uiStr[3];
        m_labBtn.text = _uiStr[4];
    }

    /// <summary>
    /// Fills the bag with one copy of m_TotemItem per entry, beside it and named by index; earlier
    /// copies are removed.
    /// </summary>
    public void SetTotemBag(List<CTotemData> _data)
    {
        // Destroys the previous call's icons first, so repeated calls never leave duplicates.
        foreach (GameObject _old in m_clones)
        {
            NGUITools.Destroy(_old);
        }
        m_clones.Clear();
        for (int i = 0; i < _data.Count; i++)
        {
            // Clones go under the template's parent, so they are siblings of the template and
            // share its layout.
            GameObject _clone = NGUITools.AddChild(m_TotemItem.transform.parent.gameObject, m_TotemItem);
            m_clones.Add(_clone);
            // Each clone is named after its list index, for example "0", "1" and "2" for three
            // entries.
            _clone.name = i.ToString();
            _clone.GetComponent<UIIconComponent>().SetIconData(new CustomData_ZX.IconData(_data[i].m_defineid,
                            _data[i].m_iconId, _data[i].m_quality, CustomData_ZX.EIconType.DEFAULT, _data[i].m_amount, 0), "Lv.");
            UIEventListener.Get(_clone).onClick = m_delegateIconClick;
            UIEventListener.Get(_clone).onPress = m_delegateIconPress;
            UIEventListener.Get(_clone.transform.Find(_MINUSNAME).gameObject).onClick = m_delegateMinusClick;
            // A clone copies the template's active state, and the template is hidden at the end of
            // the first call. Each clone is therefore switched on explicitly.
            NGUITools.SetActive(_clone, true);
        }
        NGUITools.SetActive(m_TotemItem, false);
    }

    /// <summary>
    /// When go is null, the icon is found by its index in the bag clones; otherwise go's own icon
    /// is used. The minus button is shown unless _showMinus is false.
    /// </summary>
    public void SetTotemBagNum(GameObject go, int _index, string _num, bool _showMinus = true)
    {
        UIIconComponent uiIcon = null;
        if (go == null)
        {
            uiIcon = m_clones[_index].GetComponent<UIIconComponent>();
        }
        else
        {
            uiIcon = go.GetComponent<UIIconComponent>();
        }
        uiIcon.SetAmountLabel(_num, false, false);
        NGUITools.SetActive(uiIcon.transform.Find(_MINUSNAME).gameObject, _showMinus);
    }

    public void SetMinusVisible(Transform _t, bool _showMinus)
    {
        NGUITools.SetActive(_t.Find(_MINUSNAME).gameObject, _showMinus);
    }
    /// <summary>
    /// Fills the selected slot's bar with the current-to-maximum ratio, for example 30 of 120 gives
    /// 0.25 and the text "30/120". A maximum of 0 gives a full bar with the text str, which is
    /// empty by default.
    /// </summary>
    public void SetExpBar(uint _curExp, uint _maxExp, uint _lv,string str="")
    {
        if (_maxExp > 0)
        {
            m_TotemData[m_srcIndex].m_expBar.value = (float)_curExp / (float)_maxExp;
            m_TotemData[m_srcIndex].m_expText.text = _curExp + "/" + _maxExp;
        }
        else
        {
            m_TotemData[m_srcIndex].m_expBar.value=1f;
            m_TotemData[m_srcIndex].m_expText.text = str;
        }
    }

    /// <summary>
    /// Shows the cost in the selected slot, white when affordable and red otherwise. A cost of 0
    /// hides the whole cost group.
    /// </summary>
    public void SetCost(uint _cost, bool isEnough = true)
    {
        m_TotemData[m_srcIndex].m_gold.text = _cost.ToString();
        if (isEnough)
        {
            m_TotemData[m_srcIndex].m_gold.color = Color.white;
        }
        else
        {
            m_TotemData[m_srcIndex].m_gold.color = Color.red;
        }
        NGUITools.SetActive(m_TotemData[m_srcIndex].m_gold.transform.parent.gameObject, _cost != 0);
    }

    /// <summary>
    /// Any index other than -1 highlights only that slot, shows only its cost and enables both
    /// buttons. -1 hides the highlight and cost of the last selected slot and disables the buttons,
    /// but keeps m_srcIndex unchanged.
    /// </summary>
    public void SelItem(int _index)
    {
        if (_index != -1)
        {
            m_srcIndex = _index;
            for (int i = 0; i < m_TotemData.Length; i++)
            {
                NGUITools.SetActive(m_TotemData[i].m_highlight.gameObject, i == m_srcIndex);
                NGUITools.SetActive(m_TotemData[i].m_gold.gameObject, i == m_srcIndex);
            }
            m_btnTunshi.isEnabled = true;
            m_btnReplace.isEnabled = true;
        }
        else
        {
            NGUITools.SetActive(m_TotemData[m_srcIndex].m_highlight.gameObject, false);
            NGUITools.SetActive(m_TotemData[m_srcIndex].m_gold.gameObject, false);
            m_btnTunshi.isEnabled = false;
            m_btnReplace.isEnabled = false;
        }
    }

    /// <summary>
    /// Each of the three slots is drawn as filled, empty and usable (index below _canUseNum), or
    /// empty and locked. The visibility lines below index _data[i] for every slot, so _data needs
    /// three entries.
    /// </summary>
    public void SetTotemEquip(List<CTotemData> _data, uint _canUseNum, string _strEquip,string _canNotUse)
    {
        for (int i = 0; i < 3; ++i)
        {
            // A filled slot shows icon, level, name and experience. A maximum of 0 shows a full
            // bar with the max-level text.
            if (i < _data.Count && _data[i].m_defineid != 0)
            {
                m_TotemData[i].m_totemIcon.SetIconData(new CustomData_ZX.IconData(_data[i].m_defineid, _data[i].m_iconId, _data[i].m_quality, CustomData_ZX.EIconType.TOTEM, 0, 0, -1, -1), "Lv.");
                if (_data[i].m_maxExp > 0)
                {
                    m_TotemData[i].m_expBar.value = (float)_data[i].m_curExp / (float)_data[i].m_maxExp;
                    m_TotemData[i].m_expText.text = _data[i].m_curExp + "/" + _data[i].m_maxExp;
                }
                else
                {
                    m_TotemData[i].m_expBar.value = 1;
                    m_TotemData[i].m_expText.text = m_MaxLvTip;
                }  
                Debug.Log(string.Empty);
                m_TotemData[i].m_lv.text = "Lv." + _data[i].m_lv;
                m_TotemData[i].m_name.text = _data[i].m_name;
                m_TotemData[i].m_name.color = _data[i].m_fontcolor;

                NGUITools.SetActive(m_TotemData[i].m_Tips.gameObject, false);



            }
            else if (i < (int)_canUseNum)
            {
                m_TotemData[i].m_Tips.text = _strEquip;
            }
            else if ((i - 1) < _canNotUse.Split('$').Length&&(i-1)>=0)
            {
                m_TotemData[i].m_Tips.text = _canNotUse.Split('$')[(i-1)];
            }
            // The tip is shown only for empty slots and the info group only for filled ones.
            NGUITools.SetActive(m_TotemData[i].m_Tips.gameObject, _data[i].m_defineid == 0);
            NGUITools.SetActive(m_TotemData[i].m_info, !(_data[i].m_defineid == 0));
            NGUITools.SetActive(m_TotemData[i].m_add.gameObject, (_data[i].m_defineid != 0) && (i < _canUseNum));

            m_TotemData[i].GetComponent<UISprite>().spriteName = "uibox_bg2";

            // An empty usable slot gets a green cross and a white tint, with both add sub-markers
            // hidden.
            if (_data[i].m_defineid == 0 && i < _canUseNum)
            {
                m_TotemData[i].m_add.spriteName = "ui_cross_green";
                m_TotemData[i].m_add_kzb.transform.parent.gameObject.SetActive(true);
                NGUITools.SetActive(m_TotemData[i].m_add.gameObject, true);
                m_TotemData[i].m_add_kzb.gameObject.SetActive(false);
                m_TotemData[i].m_add_no_kzb.gameObject.SetActive(false);

                m_TotemData[i].m_sprBg.color = new Color(1, 1, 1);
                m_TotemData[i].m_sprQuality.color = new Color(1, 1, 1);

            }
            else if (_data[i].m_defineid == 0 && i >= _canUseNum)
            {
                m_TotemData[i].m_add_kzb.transform.parent.gameObject.SetActive(true);
                m_TotemData[i].m_add.spriteName = "ui_cross_black";
                m_TotemData[i].m_sprBg.color = new Color(0, 1, 1);
                m_TotemData[i].m_sprQuality.color = new Color(0, 1, 1);
                NGUITools.SetActive(m_TotemData[i].m_add.gameObject, true);
                m_TotemData[i].m_add_kzb.gameObject.SetActive(false);
                m_TotemData[i].m_add_no_kzb.gameObject.SetActive(false);
                m_TotemData[i].transform.Find("eq_kuang").GetComponent<UIWidget>().color = new Color(0, 255, 255);
                m_TotemData[i].GetComponent<UISprite>().spriteName = "uibox_bg2";
            }
            else
            {
                // A filled slot is untinted and its add marker hidden, whatever was set above.
                m_TotemData[i].m_sprBg.color = new Color(1, 1, 1);
                m_TotemData[i].m_sprQuality.color = new Color(1, 1, 1);
          

                NGUITools.SetActive(m_TotemData[i].m_add.gameObject, false);
            }
        }
    }

    /// <summary>
    /// Moves the shared level-up effect onto the slot at a fixed local offset. It turns the effect
    /// off and on again so that it restarts even if it was already active.
    /// </summary>
    public void ShowTotemSwallowEffect(int _index)
    {
        if (_index < m_TotemData.Length && m_lvupEffect != null)
        {
            m_lvupEffect.transform.parent = m_TotemData[_index].transform;
            m_lvupEffect.transform.localPosition = new Vector3(-161f, -70f);

            NGUITools.SetActive(m_lvupEffect, false);
            NGUITools.SetActive(m_lvupEffect, true);
        }
    }

    public void ShowTotemUpLvAttrChnage(int _index, string attrs)
    {
        if (_index < m_TotemData.Length && m_lvupEffect != null)
        {
            m_TotemData[_index].SetAttrChangeStr(attrs);
        }
    }

    private EventDelegate.Callback callBack = null;

    /// <summary>
    /// Keeps only the first argument, which must be an EventDelegate.Callback.
    /// </summary>
    public void SetCallBack(params System.Object[] _callback)
    {
        callBack = (EventDelegate.Callback)_callback[0];
    }

    /// <summary>
    /// Runs the stored callback 0.3 seconds later; nothing happens if none was set.
    /// </summary>
    public void StartCallBack()
    {
        StartCoroutine(delegateFunc());
    }

    IEnumerator delegateFunc()
    {
        yield return new WaitForSeconds(0.3f);
        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// Splits _str on ';' and floats each piece as a copy of slot _index's text template, fading
    /// and moving it. Each copy is destroyed after 1.1 s, and copies start 0.3 s apart, so "A;B;C"
    /// spawns labels at 0, 0.3 and 0.6 s.
    /// </summary>
    IEnumerator Playtxt_effect(string _str, int _index)
    {
        string[] attr = _str.Split(';');

        for (int i = 0; i < attr.Length; i++)
        {
            GameObject clone = Instantiate(m_Txt_effect[_index]) as GameObject;
            clone.transform.parent = m_Txt_effect[_index].transform.parent;
            // Scale is reset to 1 after setting the parent, so each copy keeps the template's
            // local size.
            clone.transform.localScale = new Vector3(1, 1, 1);
            clone.GetComponent<UILabel>().text = attr[i];
            clone.GetComponent<TweenAlpha>().PlayForward();
            clone.GetComponent<TweenPosition>().PlayForward();
            Destroy(clone, 1.1f);
            yield return new WaitForSeconds(.3f);
        }
    }
    public void SetAttrChangeStr_new(string str,int _index)
    {
        StartCoroutine(Playtxt_effect(str, _index));
    }
}
