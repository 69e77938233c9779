/*
 * Reusable icon slot: Awake resolves any unassigned sprite, label and slider references by looking
 * up named children under the quality sprite, then captures their starting colors. SetIconData
 * chooses an atlas and sprite from the icon type, builds the quality frame name, and drives the
 * amount label, rank stars and hp/mp bars from an IconData. SetIconColor switches between the
 * captured colors and gray, so it relies on Awake having run; SetIconData forces Awake itself if
 * Unity has not called it yet.
 */
using UnityEngine;

public class UIIconComponent : MonoBehaviour
{

    public enum EIconState
    {
        NORMAL = 0,
        DISABLE
    }

    private const string _ICONNAME = "icon";
    private const string _AMOUNT = "amount";
    private const string _RANKLV = "ranklv";
    private const string _HPBAR = "hp";
    private const string _MPBAR = "mp";

    /// <summary>
    /// Shared by every instance and loaded once by GetAtlas; MONSTER and MONSTERSTONE icons use the
    /// cached monster atlas, while the other types look their atlas up again on each call.
    /// </summary>
    private static UIAtlas m_itemIcon;
    private static UIAtlas m_monsterIcon;

    public UILabel m_count;
    public UISprite m_icon;
    public UISprite m_quality;
    public UISprite[] m_ranklv;
    public UISlider m_hpbar;
    public UISlider m_mpbar;
    public UILabel m_dieLabel;
    /// <summary>
    /// Colors captured in Awake so SetIconColor(NORMAL) can restore them after a gray or red tint.
    /// </summary>
    private Color _Cquality;
    private Color _Cicon;
    private Color _Ccount;
    private Color _Cranklv;

    /// <summary>
    /// Guards Awake so that the forced call from SetIconData and Unity's own call run the setup
    /// only once.
    /// </summary>
    bool _bAwake = false;

    static void GetAtlas()
    {
        if (m_itemIcon == null)
            m_itemIcon = UILogicHelper.GetAtlasByName("Atlas_Items");
        if (m_monsterIcon == null)
            m_monsterIcon = UILogicHelper.GetAtlasByName("Atlas_Monsters");
    }

    void Awake()
    {
        if (_bAwake) return;
        _bAwake = true;
        GetAtlas();

        // The quality sprite defaults to the component's own sprite, and every lookup below
        // searches its children, so it must resolve or the Find calls throw on null.
        if (m_quality == null)
            m_quality = GetComponent<UISprite>();

        if (m_icon == null)
        {
            Transform icon = m_quality.transform.Find(_ICONNAME);
            if (icon != null)
            {
                m_icon = icon.GetComponent<UISprite>();
            }
            else
            {
                // Fallback when no child is named icon: the loop keeps the last direct child that
                // carries a UISprite.
                foreach (Transform tr in transform)
                {
                    UISprite sp = tr.GetComponent<UISprite>();
                    if (sp != null)
                        m_icon = sp;
                }
            }
        }
        if (m_count == null)
        {
            Transform count = m_quality.transform.Find(_AMOUNT);
            if (count != null)
            {
                m_count = count.GetComponent<UILabel>();
            }
            else
            {
                // 为下级目录查找
                m_count = GetComponentInChildren<UILabel>();
            }
        }
        if (m_ranklv == null || m_ranklv.Length == 0)
        {
            Transform ranklv = m_quality.transform.Find(_RANKLV);
            if (ranklv != null)
            {
                m_ranklv = ranklv.GetComponentsInChildren<UISprite>();
            }
        }
        if (m_hpbar == null)
        {
            Transform hp = m_quality.transform.Find(_HPBAR);
            if (hp != null)
            {
                m_hpbar = hp.GetComponent<UISlider>();
            }
        }
        if (m_mpbar == null)
        {
            Transform mp = m_quality.transform.Find(_MPBAR);
            if (mp != null)
            {
                m_mpbar = mp.GetComponent<UISlider>();
            }
        }
        // m_quality and m_icon are read without null checks here, so both must have resolved by
        // this point.
        _Cquality = m_quality.color;
        _Cicon = m_icon.color;
        if (m_count != null)
        {
            _Ccount = m_count.color;
        }
        if (m_ranklv != null && m_ranklv.Length > 0)
        {
            _Cranklv = m_ranklv[0].color;
        }
    }

    /// <summary>
    /// Sets the sprite through UILogicHelper.m_SetIcon, then shows only the first rank entries,
    /// e.g. five stars with rank 3 shows indices 0 to 2, and asks their parent UIGrid to lay them
    /// out again; that parent must carry a UIGrid.
    /// </summary>
    public void SetIconData(CustomData_ZX.IconData _data, bool _b)
    {
        UILogicHelper.m_SetIcon(_data.m_serverTypeid, _data.m_defineid, _data.m_num, this);
        if (m_ranklv != null && m_ranklv.Length > 0)
        {
            for (int i = 0; i < m_ranklv.Length; ++i)
            {
                NGUITools.SetActive(m_ranklv[i].gameObject, i < _data.m_ranklv);
            }
            m_ranklv[0].transform.parent.GetComponent<UIGrid>().repositionNow = true;
            m_ranklv[0].transform.parent.GetComponent<UIGrid>().Reposition();
        }
    }

    public void SetIconData(CustomData_ZX.IconData _data, string _preStr = "Lv.")
    {
        if (_data == null)
        {
            Debug.Log("Icon data is null"); return;
        }
        if (!_bAwake) Awake();
        string qualityStr = string.Empty;
        // DEFAULT keeps whatever atlas the sprite already has, and MONSTERSTONE also shows a child
        // named tag, which must exist; unknown types change no sprite but still get an empty
        // quality prefix below.
        switch (_data.m_icontype)
        {
            case CustomData_ZX.EIconType.ITEM:
                qualityStr = "uibox_itemquality";
                m_icon.spriteName = _data.m_iconid.ToString();
                m_icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                break;
            case CustomData_ZX.EIconType.SKILL:
                qualityStr = "uibox_itemquality";
                m_icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Skills");
                m_icon.spriteName = _data.m_iconid.ToString();
                break;
            case CustomData_ZX.EIconType.MONSTER:
                qualityStr = "uibox_quality";
                m_icon.atlas = m_monsterIcon;
                m_icon.spriteName = "icon_" + _data.m_iconid.ToString();

                break;
            case CustomData_ZX.EIconType.TOTEM:
                qualityStr = "uibox_itemquality";
                m_icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Totem");
                m_icon.spriteName = _data.m_iconid.ToString();
                break;
            case CustomData_ZX.EIconType.DEFAULT:
                qualityStr = "uibox_itemquality";
                m_icon.spriteName = _data.m_iconid.ToString();
                break;
            case CustomData_ZX.EIconType.MONSTERSTONE:
                qualityStr = "uibox_itemquality";
                m_icon.atlas = m_monsterIcon;
                m_icon.spriteName = "icon_" + _data.m_iconid.ToString();

                NGUITools.SetActive(transform.FindChild("tag").gameObject, true);
                break;
            default:
                break;
        }

        // The quality index is padded to two digits: an item of quality 3 gets
        // uibox_itemquality03, a monster gets uibox_quality03.
        m_quality.spriteName = qualityStr + (_data.m_quality).ToString("00");

        if (m_count != null)
        {

            // Positive amounts show as text, prefixed only for ITEM icons, e.g. 5 becomes Lv.5. A
            // zero or negative amount hides the label only when a prefix other than the default is
            // passed; with Lv. the label keeps its earlier text.
            if (_data.m_num > 0)
            {
                if (_data.m_icontype == CustomData_ZX.EIconType.ITEM)
                    m_count.text = _preStr + _data.m_num.ToString();
                else
                    m_count.text = _data.m_num.ToString();
            }
            else if (_preStr != "Lv.")
            {
                m_count.gameObject.SetActive(false);    //名望 *0
            }
        }
        if (m_ranklv != null)
        {
            for (int i = 0; i < m_ranklv.Length; ++i)
            {
                NGUITools.SetActive(m_ranklv[i].gameObject, i < _data.m_ranklv);
            }
        }
        if (m_hpbar != null)
        {
            // Positive health sets the bar and restores normal colors; a value within
            // float.Epsilon of zero grays the icon and shows the death label; a negative value
            // hides the bar and leaves colors untouched.
            if (_data.m_hpPercent > 0)
            {
                m_hpbar.value = _data.m_hpPercent;
                SetIconColor(EIconState.NORMAL);
            }
            else if (_data.m_hpPercent >= 0 - float.Epsilon && _data.m_hpPercent <= float.Epsilon)
            {
                m_hpbar.value = _data.m_hpPercent;
                SetIconColor(EIconState.DISABLE);

                if (m_dieLabel != null) NGUITools.SetActive(m_dieLabel.gameObject, true);
            }

            m_hpbar.gameObject.SetActive(_data.m_hpPercent >= 0);
        }
        if (m_mpbar != null)
        {
            // A negative mana value hides the bar without changing its stored value.
            if (_data.m_mpPercent >= 0)
            {
                m_mpbar.value = _data.m_mpPercent;
            }

            m_mpbar.gameObject.SetActive(_data.m_mpPercent >= 0);
        }

    }
    /// <summary>
    /// With isNumber, the text must parse as an int or int.Parse throws; a positive number re-shows
    /// the label, but zero does not hide it. The red tint stays until SetIconColor(NORMAL) restores
    /// the captured color.
    /// </summary>
    public void SetAmountLabel(string _str, bool isNumber = true, bool _isred = false)
    {
        m_count.text = _str;
        if (isNumber && int.Parse(_str) > 0)
            m_count.gameObject.SetActive(true);
        if (_isred)
            m_count.color = Color.red;
    }

    public void SetIconColor(EIconState _type)
    {
        switch (_type)
        {
            case EIconState.NORMAL:
                m_quality.color = _Cquality;
                m_icon.color = _Cicon;
                if (m_count != null)
                {
                    m_count.color = _Ccount;
                }
                if (m_ranklv != null)
                {
                    for (int i = 0; i < m_ranklv.Length; ++i)
                    {
                        m_ranklv[i].color = _Cranklv;
                    }
                }
                break;
            case EIconState.DISABLE:
                m_quality.color = Color.gray;
                m_icon.color = Color.gray;
                if (m_count != null)
                {
                    m_count.color = Color.gray;
                }
                if (m_ranklv != null)
                {
                    for (int i = 0; i < m_ranklv.Length; ++i)
                    {
                        m_ranklv[i].color = Color.gray;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Every button state uses the same sprite name, so the button looks identical whether normal,
    /// hovered, pressed or disabled; its clicks are enabled only when canClick is true.
    /// </summary>
    public void SetButtonStateAtlas(string altasStr, bool canClick = false)
    {
        UIButton button = this.gameObject.GetComponent<UIButton>();
        if (button != null)
            button.enabled = canClick;
        if (button != null)
        {
            button.disabledSprite = altasStr;
            button.pressedSprite = altasStr;
            button.hoverSprite = altasStr;
            button.normalSprite = altasStr;
        }

    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
