/*
 * Fills one reward cell from a LevelGifStruct. Callers build the struct with a numeric type, id,
 * name, icon sprite name and quality text, then pass it to SetUIData. SetUIData picks the quality
 * frame, icon atlas, icon sprite and optional corner flag by type, and keeps the struct for
 * GetData. Atlases come from UILogicHelper.GetAtlasByName, except for type 6, which looks up a
 * scene object by name.
 */
using UnityEngine;
/// <summary>
/// Level up fram reward item
/// </summary>
public class LevelGifItem : MonoBehaviour
{
    /// <summary>
    /// Plain data for one cell. SetUIData reads every field except m_gifid, which only travels with
    /// the struct back out through GetData.
    /// </summary>
    public class LevelGifStruct
    {

        //gif type:1 diamond,2 item,3 power,4 pitchon,
        public uint m_giftype = 0;

        public uint m_gifid = 0;

        public string m_gifname = string.Empty;

        public string m_gificon = string.Empty;

        /// <summary>
        /// Appended to "uibox_itemquality0" for types 2 and 4, so a quality of "3" selects the
        /// sprite "uibox_itemquality03".
        /// </summary>
        public string m_gifquality = string.Empty;
        
        public UIBagItem.EItemBgType m_bg = UIBagItem.EItemBgType.Normal;
        public UIBagItem.EItemFalgType m_flag= UIBagItem.EItemFalgType.Normal;

        /// <summary>
        /// The background and flag kinds default to Normal, so a caller that passes only the first
        /// five values gets a plain item cell.
        /// </summary>
        public LevelGifStruct(uint _giftype, uint _gifid, string _gifname, string _gificon,string _gifquality,
            UIBagItem.EItemBgType _bg = UIBagItem.EItemBgType.Normal,UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
        {
            m_giftype = _giftype;
            m_gifid = _gifid;
            m_gifname = _gifname;
            m_gificon = _gificon;
            m_gifquality = _gifquality;
            m_bg = _bg;
            m_flag = _flag;
        }
    }

    //textname
    public UILabel text_gifname;
    //m_quality
    public UISprite m_quality;
    //icon
    public UISprite m_itemicon;

    public UISprite m_bg;
    public UISprite m_flag;

    /// <summary>
    /// Null until the first SetUIData call, then the struct shown last.
    /// </summary>
    private LevelGifStruct m_data = null;

    public LevelGifStruct GetData()
    {
        return m_data;
    }

    /// <summary>
    /// Cells may be reused. The flag is cleared first; sprites and atlases are set only in the cases
    /// that touch them, so other cases keep the earlier values.
    /// </summary>
    public void SetUIData(LevelGifStruct data)
    {
        //set text name
        text_gifname.text = data.m_gifname;
        m_flag.gameObject.SetActive(false);

        // Types 1, 3, 5, 7, 8, 9 and 11 share one path: the fixed quality frame
        // "uibox_itemquality04" and the icon from Atlas_Items. Type 10 and any other unlisted type
        // hit default, which changes only the name and the hidden flag.
        switch (data.m_giftype)
        {
            //setp1: diamond
            case 1:

                m_quality.spriteName = "uibox_itemquality04";
                m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                m_itemicon.spriteName = data.m_gificon;
                break;

            //setp2:item
            case 2:
                // Only the Stone and Fragment cases turn the flag on.
                switch ( data.m_flag)
                {
                    case UIBagItem.EItemFalgType.Normal:                        
                        m_quality.spriteName = "uibox_itemquality0"+data.m_gifquality;
                        m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemicon.spriteName = data.m_gificon;
                        break;
                    // Stone items take their icon from the monsters atlas with an "icon_" prefix,
                    // so icon "12" becomes "icon_12", and mark it with the "piece3" flag. Fragment
                    // keeps the items atlas and uses "piece".
                    case UIBagItem.EItemFalgType.Stone:
                        m_quality.spriteName = "uibox_itemquality0" + data.m_gifquality;
                        m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                        m_itemicon.spriteName = "icon_" + data.m_gificon;
                        m_flag.gameObject.SetActive(true);
                        m_flag.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_flag.spriteName ="piece3";
                                          break;
                    case UIBagItem.EItemFalgType.Fragment:
                         m_quality.spriteName = "uibox_itemquality0" + data.m_gifquality;
                         m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                         m_itemicon.spriteName = data.m_gificon;
                         m_flag.gameObject.SetActive(true);
                         m_flag.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_flag.spriteName ="piece";
                        break;
                }
                // All three listed kinds set the same "uibox_bg2" sprite, and any other value
                // leaves m_bg with its earlier atlas and sprite. Only type 2 touches m_bg at all.
                switch (data.m_bg)
                {
                    case UIBagItem.EItemBgType.Normal:
                        
                         m_bg.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                         m_bg.spriteName = "uibox_bg2";
                        break;
                    case UIBagItem.EItemBgType.Crystal:
                         m_bg.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                         m_bg.spriteName = "uibox_bg2";
                        break;
                    case UIBagItem.EItemBgType.GodUtensil:
                         m_bg.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                         m_bg.spriteName = "uibox_bg2";
                        break;
                }
                break;

            //power
            case 3:
                m_quality.spriteName = "uibox_itemquality04";
                m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                m_itemicon.spriteName = data.m_gificon;
                break;
                
            // Same as the Stone item case but without the flag, which stays hidden.
            case 4:
                          m_quality.spriteName = "uibox_itemquality0" + data.m_gifquality;
                m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                          m_itemicon.spriteName = "icon_" + data.m_gificon;
                break;
            case 5:
                m_quality.spriteName = "uibox_itemquality04";
                m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                m_itemicon.spriteName = data.m_gificon;
                break;
            //图腾
            case 6:
                // String plus int concatenation gives the fixed sprite "uibox_itemquality03" and
                // ignores m_gifquality.
                m_quality.spriteName = "uibox_itemquality0" + 3;
                // Needs an object named exactly "Atlas_Totem(Clone)" with a UIAtlas in the scene
                // at this moment. Otherwise GameObject.Find returns null and the GetComponent call
                // throws.
                m_itemicon.atlas = GameObject.Find("Atlas_Totem(Clone)").GetComponent<UIAtlas>();
                m_itemicon.spriteName = data.m_gificon;

                break;

            //月卡
            case 7:
                m_quality.spriteName = "uibox_itemquality04";
                m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                m_itemicon.spriteName = data.m_gificon;
                break;
            case 8:
                m_quality.spriteName = "uibox_itemquality04";
                m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                m_itemicon.spriteName = data.m_gificon;
               break;
            case 9:
                m_quality.spriteName = "uibox_itemquality04";
                m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                m_itemicon.spriteName = data.m_gificon;
                break;
            case 11:
                m_quality.spriteName = "uibox_itemquality04";
                m_itemicon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                m_itemicon.spriteName = data.m_gificon;
                break;
            default:
                break;
        }

        // Stored only after the visuals are set, so if a lookup above throws, GetData still
        // returns the previous struct.
        m_data = data;
    }
}
