/*
 * Shows one drawn item. SetItemData copies a TreasureBoxItemData into the icon, quality frame,
 * name, count, stars, flag and background, and keeps the id, quality and type for later.
 * PlayTween, called by the owning window, runs the entrance tween. When the forward tween
 * finishes, ShowModel adds a quality effect, notifies the show-button delegate and only then
 * starts forwarding presses as tip requests.
 */
using UnityEngine;

public class UITreasureBoxItem : MonoBehaviour 
{
    public class TreasureBoxItemData
    {
        public uint m_defineid;
        public uint m_itemtype;
        public uint m_iconid;
        public uint m_quality;
        public uint m_num;
        public string m_itemname;
        public uint m_star;
        public UIBagItem.EItemFalgType  m_flag;
        public UIBagItem.EItemBgType    m_bg;
        /// <summary>
        /// Positional order is id, type, count, icon, quality, which differs from the field order;
        /// name, star count, flag and background are optional and default to empty, 0 and Normal.
        /// </summary>
        public TreasureBoxItemData(uint _defineid ,uint _itemtype,uint _num,uint _iconid ,uint _quality,string _itemname = "",uint _star = 0 ,UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal ,UIBagItem.EItemBgType _bg = UIBagItem.EItemBgType.Normal )
        {
            m_defineid = _defineid;
            m_itemtype = _itemtype;
            m_num = _num;
            m_iconid = _iconid;
            m_quality = _quality;
            m_star = _star;
            m_itemname = _itemname;
            m_flag = _flag;
            m_bg   = _bg;
        }
    }

    public delegate void delegateAddEffect(GameObject obj, uint color);
    public delegate void delegateShowButton();
    public delegate void delegateShowModel(uint _id, bool _isHaved);
    public delegate void delegateShowTips(uint _id, uint nType, bool bOpen);
    public  UISprite       m_Quality;
    public  UISprite m_Icon;
    public  UILabel m_name;
    public  UIStarLv m_star;
    public  UILabel m_Num;

    public UITweener m_Tween;
    public UISprite m_flag;
    public UISprite m_bg;
    public UIEventListener m_EventListener;

    public delegateShowModel m_delegateShowModel;
    public delegateAddEffect m_delegateAddEffect;
    public delegateShowButton m_delegateShowButton;
    public delegateShowTips m_delegateShowTips;
    /// <summary>
    /// modelID, m_color and m_type stay 0 until SetItemData runs.
    /// </summary>
    uint modelID;
    uint m_color;
    uint m_type;
  
    /// <summary>
    /// Unity calls Awake when the object first becomes active, so it sees the item type only if
    /// SetItemData ran while the object was still inactive; partner types ask the owner to show a
    /// model, passing true for containers, and other types play the tween in reverse.
    /// </summary>
    void Awake()
    {
				
        if (m_type == (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_PARTNER
            || m_type == (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_PARTNER_CONTAINER)
        {
            if(m_delegateShowModel != null)
                m_delegateShowModel(modelID , (m_type != (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_PARTNER) );
        }
        else if (m_Tween != null)
        {
            m_Tween.tweenGroup = 1;
            m_Tween.Play(false);
        }
    }

    /// <summary>
    /// Registered by ShowModel, so presses are forwarded only after the entrance tween finished; b
    /// is true on press and false on release.
    /// </summary>
    private void OnPressTip(GameObject obj, bool b)
    {
        m_delegateShowTips(modelID, m_type, b);
    }

    void Start()
    {
    }

    public void SetItemData(TreasureBoxItemData _data)
    {
        modelID = _data.m_defineid;
        m_color = _data.m_quality;

			// Partner icons come from the monster atlas with an "icon_" prefix, while everything
			// else uses the raw icon id in the item atlas; only plain partners use the
			// uibox_quality frame, so quality 4 gives "uibox_quality04" for a partner and
			// "uibox_itemquality04" otherwise.
			switch (_data.m_itemtype)
			{
			case (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_PARTNER:
				m_Icon.spriteName = "icon_" + _data.m_iconid;
				m_Icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
				m_Quality.spriteName = "uibox_quality0" + _data.m_quality;
				break;
			case (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_PARTNER_CONTAINER:
				//包含法宝
				m_Icon.spriteName = "icon_" + _data.m_iconid;
				m_Icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
				m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality;
				break;
			case (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_MOUNT_CONTAINER:
				m_Icon.spriteName = _data.m_iconid + "";
				m_Icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
				m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality;
				break;
			default:
				m_Icon.spriteName = _data.m_iconid + "";
				m_Icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
				m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality;
				break;

			}

        if (m_name != null)
        {
            m_name.text = _data.m_itemname;
        }
        if (m_Num != null)
        {
            // Counts of 0 and 1 show no number.
            if (_data.m_num > 1)
            {
                uint count = _data.m_num;
                string pCountStr = count.ToString();
                // Only counts above 10000 are shortened with the TRIAL_HUOBI suffix: 30000 becomes
                // "3", 15000 becomes "1.5", and exactly 10000 is shown in full.
                if (count > 10000)
                {
                    if (count % 10000 == 0)
                    {
                        count = count / 10000;
                        pCountStr = count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                    }
                    else
                    {
                        float num = count*1.0f/10000;
                        pCountStr = num.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                    }
                }
                m_Num.text = pCountStr;
            }
            else
            {
                m_Num.text = "";
            }

        }
		if(m_star != null)
		{
			m_star.SetStarLvVisible(_data.m_star);
		}
       
        // Kept for Awake and OnPressTip.
        m_type = _data.m_itemtype;
        if (m_flag != null)
        {
            // Other flag values leave the flag sprite unchanged; Stone also moves the icon to the
            // monster atlas, overriding the type-based choice above.
            switch (_data.m_flag)
            {
                case UIBagItem.EItemFalgType.Normal:
                    m_flag.spriteName="0";
                    break;
                case UIBagItem.EItemFalgType.Fragment:
                    m_flag.spriteName="piece";
                    break;
                case UIBagItem.EItemFalgType.Stone:
                    m_flag.spriteName="piece3";
                    m_Icon.spriteName = "icon_" + _data.m_iconid;
                    m_Icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                    break;
            }
        }
        if (m_bg != null)
        {
            m_bg.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
            // All three cases use the same frame; only Crystal touches the icon scale, shrinking
            // it to 0.7.
            switch (_data.m_bg)
            {
                case UIBagItem.EItemBgType.Normal:
                    m_bg.spriteName = "uibox_bg2";
                    break;
                case UIBagItem.EItemBgType.Crystal:
                    m_bg.spriteName = "uibox_bg2";

                    m_Icon.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    break;
                case UIBagItem.EItemBgType.GodUtensil:
                    m_bg.spriteName="uibox_bg2";
                    break;
               
            }
        }
    }
    /// <summary>
    /// 播放动画，并显示模型
    /// </summary>
    /// <param name="_b"></param>
    public void PlayTween(bool _b)
    {
        // Without a tween ShowModel is never reached, so this cell never reports to the
        // show-button delegate.
        if (m_Tween == null) return;
        m_Tween.tweenGroup = 1;
        m_Tween.duration = 0.3f;
        m_Tween.enabled = _b;
        // The finish callback is set only for the forward play, so playing backwards does not
        // reveal the item.
        if(_b)
        {
            m_Tween.SetOnFinished(ShowModel);
            m_Tween.Play(_b);
        }
        else
        {
           
            m_Tween.Play(false);
           
        }
    }

    private void ShowModel()
    {
        // Called without a null check, so m_delegateAddEffect must be set for any quality above
        // green.
        if (m_color > (uint)GM_Example.GmPlayer.EnumPlayerQuality.ENUM_QUALITY_GREEN)
        {
            m_delegateAddEffect(gameObject, m_color);
        }
        if (m_delegateShowButton != null)
        {
            m_delegateShowButton();
        }
        // Assigned with =, replacing any earlier press handler on the listener.
        m_EventListener.onPress = OnPressTip;
    }

    public uint GetDefineID()
    {
        return modelID;
    }
}
