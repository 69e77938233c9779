/*
 * Shows one material slot for equipping: a quality frame and an item icon taken from ItemData,
 * plus a state overlay made of a text sprite and an add marker that depend on EState. SetItemData
 * fills the visuals and stores the define id and position that GetDefineID and GetPos return. It
 * then hands off to SetMaterialState, which can also be called alone to change only the overlay.
 * An optional tween is started by PlayTween; when a forward play finishes, ResetTween calls the
 * delegate given to SetDelegate and rewinds the tweens.
 */
using UnityEngine;


public class UIMaterial : MonoBehaviour
{
    public class ItemData
    {
        public ItemData(uint _defineID, string _itemname, uint _iconid, uint _quality, uint _pos)
        {
            m_defineID = _defineID;
            m_itemname = _itemname;
            m_iconid = _iconid;
            m_quality = _quality;
            m_pos = _pos;
        }
        public uint m_defineID;
        public string m_itemname;
        public uint m_iconid;
        public uint m_quality;
        public uint m_pos;
    }

    // for equip
    public enum EState : int
    {
        Normal = 0,

        // active state
        CanEquip,
        CanMerge,

        // dead state
        NoneExist,
        CanNotEquip,

        GodUtensilTip
    }

    EventDelegate.Callback m_delegate;

    public UISprite m_quality;
    public UISprite m_item;
    public UISprite m_add;
    public UISprite m_stateText;
    public UITweener m_Tween;

    private uint m_pos;
    private uint m_defineid;
    private Color m_colorOrg;

    private EState m_state;

    /// <summary>
    /// With no tween assigned, the item's starting tint is recorded. Otherwise the tween is put in
    /// group 1 and played backward once when the object wakes.
    /// </summary>
    void Awake()
    {
        if (m_Tween == null)
        {
            m_colorOrg = m_item.color;
        }
        else
        {
            m_Tween.tweenGroup = 1;
            m_Tween.Play(false);
        }
    }

    public EState GetState()
    {
        return m_state;
    }

    public void SetItemData(ItemData _data, EState state, UIAtlas _atlas = null, string str = "")
    {
        // The frame name is the prefix followed by the quality digits. For example, quality 3
        // gives "uibox_itemquality03" and quality 10 gives "uibox_itemquality010".
        m_quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
        // The items atlas is the default, and a non-null _atlas replaces it. The icon sprite name
        // is the icon id as decimal text, so id 1024 gives "1024".
        m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
        if (_atlas != null)
        {
            m_item.atlas = _atlas;
        }
        m_item.spriteName = string.Empty + (_data.m_iconid);
        m_defineid = _data.m_defineID;
        m_pos = _data.m_pos;
        SetMaterialState(state, str);
    }

    public void SetMaterialState(EState state, string str = "")
    {
        // The state is stored before the switch, so GetState reports it even for GodUtensilTip.
        // That value falls to default and leaves the tint, text sprite and marker as they were.
        m_state = state;

        switch (state)
        {
            case EState.Normal:
                {
                    m_item.color = new Color(255, 255, 255, 255);
                    NGUITools.SetActive(m_add.gameObject, false);
                    NGUITools.SetActive(m_stateText.gameObject, false);
                    break;
                }
            // CanEquip and CanMerge share the same tint and marker sprite and differ only in the
            // text sprite.
            case EState.CanEquip:
                {
                    m_item.color = new Color(0, 255, 255);
                    NGUITools.SetActive(m_stateText.gameObject, true);
                    m_stateText.spriteName = "txt_kzb";
                    m_add.spriteName = "ui_cross_green";
                    NGUITools.SetActive(m_add.gameObject, true);
                    break;
                }
            case EState.CanMerge:
                {
                    m_item.color = new Color(0, 255, 255);
                    NGUITools.SetActive(m_stateText.gameObject, true);
                    m_stateText.spriteName = "txt_khc";
                    m_add.spriteName = "ui_cross_green";
                    NGUITools.SetActive(m_add.gameObject, true);
                    break;
                }
            // NoneExist shows the text sprite but hides the add marker. CanNotEquip shows the
            // marker with a different sprite.
            case EState.NoneExist:
                {
                    m_item.color = new Color(0, 255, 255);
                    NGUITools.SetActive(m_stateText.gameObject, true);
                    m_stateText.spriteName = "txt_wuzb";
                    NGUITools.SetActive(m_add.gameObject, false);
                    break;
                }
            case EState.CanNotEquip:
                {
                    m_item.color = new Color(0, 255, 255);
                    m_stateText.spriteName = "txt_wzb";
                    NGUITools.SetActive(m_stateText.gameObject, true);
                    m_add.spriteName = "ui_cross_black";
                    NGUITools.SetActive(m_add.gameObject, true);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }


    /// <summary>
    /// Refreshes only the frame, icon and atlas. The define id, position and state keep their
    /// earlier values, so GetPos, GetDefineID and GetState are unchanged.
    /// </summary>
    public void SetEffectItemData(ItemData _data)
    {
        m_quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
        m_item.spriteName = string.Empty + (_data.m_iconid);
        m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");

    }

    public UIAtlas m_greyAtlas;
    /// <summary>
    /// Passing true enables the tween, makes ResetTween its finish callback and plays it forward.
    /// Passing false disables it and plays it backward. Either way m_Tween must be assigned.
    /// </summary>
    public void PlayTween(bool _b)
    {
        m_Tween.tweenGroup = 1;
        m_Tween.enabled = _b;
        if (_b)
        {
            m_Tween.SetOnFinished(ResetTween);
            m_Tween.Play(_b);
        }
        else
            m_Tween.Play(false);
    }
    /// <summary>
    /// Runs when a forward play ends. The stored delegate is called first. Then the tween and this
    /// object's TweenScale and TweenAlpha are rewound; both components must exist on this object.
    /// Finally the tween's object is deactivated.
    /// </summary>
    void ResetTween()
    {
        if (m_delegate != null)
            m_delegate();
        m_Tween.ResetToBeginning();
        transform.GetComponent<TweenScale>().ResetToBeginning();
        transform.GetComponent<TweenAlpha>().ResetToBeginning();
        NGUITools.SetActive(m_Tween.gameObject, false);
    }
    /// <summary>
    /// Replaces any earlier callback. With null, a finished tween only runs the reset.
    /// </summary>
    public void SetDelegate(EventDelegate.Callback _delegate)
    {
        m_delegate = _delegate;
    }

    public uint GetPos()
    {
        return m_pos;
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
