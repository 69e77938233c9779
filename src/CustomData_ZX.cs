/// <summary>
/// Plain data holders for UI screens: icon descriptions, rewards, formation members, social
/// entries, enemy lineups, shop entries and invite entries. They are grouped as nested types with
/// public fields and constructors that only copy their arguments into fields. IconData is the
/// shared piece: CReward, FormationItemData, SellItemData and CInviteFriends each hold one, and
/// SocialItemData and TBCEnemyInfo hold lists of them. The enums fix numeric values for the icon
/// kind, reward kind and exchange shop kind. Only SocialItemData adds behaviour, an ordering by its
/// m_ZhanLi value.
/// </summary>
public class CustomData_ZX
{
    public enum EIconType
    {
        MONSTER = 0,
        ITEM = 1,
        SKILL = 2,
        TOTEM = 3,
        DEFAULT = 4,
        MONSTERSTONE = 5,
    }

    /// <summary>
    /// Members carry explicit values listed out of numeric order, so a cast from a number maps by
    /// value: (ERewardType)5 is DIAMOND, and no member has the value 3.
    /// </summary>
    public enum ERewardType
    {
        ITEM = 2,
        GOLD = 1,
        EXP = 6,
        DIAMOND = 5,
        HUOBAN = 4,
    }

    /// <summary>
    /// Values are explicit and not contiguous: nothing uses 3 or 10, and CANYOUSHOP is 11.
    /// </summary>
    public enum EExchangeShopType
    {
        ARENA = 1,
        TBC = 2,
        NewArena = 4,
        GUILD = 5,
        CANYOUSHOP = 11,
        LIMIT_TIME_HERO_SHOP = 6,
        WORLD_BOSS_SHOP = 7,
        ACTIVESHOP = 8,
        PEAKARENASHOP = 9,
    }

    public class CReward
    {
        public ERewardType    m_type;
        public uint           m_num;
        public IconData       m_icon;

        /// <summary>
        /// The icon is optional and stays null when omitted, so a GOLD reward of 100 can be built
        /// with no icon.
        /// </summary>
        public CReward(ERewardType _type, uint _num, IconData _icon = null)
        {
            m_type = _type;
            m_num = _num;
            m_icon = _icon;
        }
    }

    public class IconData
    {
        public uint       m_defineid;
        public uint       m_iconid;
        public uint       m_quality;
        public uint       m_num;
        public uint       m_ranklv;
        public EIconType  m_icontype;

        public float      m_hpPercent;          //血量百分比
        public float      m_mpPercent;          //蓝条百分比
        public uint       m_serverTypeid;       //网络通信透传数据

        /// <summary>
        /// Leaves every field at its default, so the icon type is MONSTER (0) and both percentages
        /// are 0, unlike the defaults of the other constructor.
        /// </summary>
        public IconData() { }

        /// <summary>
        /// Defaults give icon type MONSTERSTONE, count and rank 0, and -1 for both percentages;
        /// m_serverTypeid is not set here and stays 0.
        /// </summary>
        public IconData(uint _id, uint _iconid, uint _quality, EIconType _icontype = EIconType.MONSTERSTONE, uint _num = 0, uint _ranklv = 0, float _hp = -1, float _mp = -1)
        {
            m_defineid = _id;
            m_iconid = _iconid;
            m_quality = _quality;
            m_num = _num;
            m_ranklv = _ranklv;
            m_icontype = _icontype;
            m_hpPercent = _hp;
            m_mpPercent = _mp;
        }
    }

    public class FormationItemData
    {
        public System.Guid m_guid;
        public string      m_name;
        public uint        m_power;
        public uint        m_level;
        public IconData    m_icon;
        public bool        m_bDie;
        public int         m_job;

        public uint        m_curExp;
        public uint        m_nextExp;

        public uint        m_arrayid;

        /// <summary>
        /// Experience values default to 0 and the dead flag to false; the icon is stored as passed,
        /// so a null icon stays null.
        /// </summary>
        public FormationItemData(System.Guid _guid, string _name, uint _power, uint _level, IconData _icon, int _job, uint _arrayid, uint _curExp = 0, uint _nextExp = 0, bool _bDie = false)
        {
            m_guid = _guid;
            m_name = _name;
            m_power = _power;
            m_level = _level;
            m_icon = _icon;
            m_job = _job;
            m_bDie = _bDie;

            m_curExp = _curExp;
            m_nextExp = _nextExp;
            m_arrayid = _arrayid;
        }
    }

    public class SocialItemData : System.IComparable
    {
        public string                      m_Name;        
        public uint                        m_ZhanLi;
        public uint                        m_Level;
        /// <summary>
        /// The constructor replaces this initial empty list with the caller's list, so the field is
        /// null if null is passed.
        /// </summary>
        public System.Collections.Generic.List<IconData> m_Partner = new System.Collections.Generic.List<IconData>();
        public UnityEngine.Texture2D   m_HeadIcon;   

        public SocialItemData(string _name, uint _zhanli, uint _level, System.Collections.Generic.List<IconData> _partner,UnityEngine.Texture2D _HeadIcon = null)
        {
            m_Name      = _name;
            m_ZhanLi    = _zhanli;
            m_Level     = _level;
            m_Partner   = _partner;
            m_HeadIcon  = _HeadIcon;
        }

        //按照战力从小到大排序
        public int CompareTo(object obj)
        {
            int tag = 0;

            // A null or non-SocialItemData argument makes other null, and the next comparison throws
            // NullReferenceException.
            SocialItemData other = obj as SocialItemData;
            // Only m_ZhanLi decides the order: 500 against 300 gives 1, 300 against 500 gives -1,
            // and equal values give 0, so nothing else separates equal entries.
            if (m_ZhanLi > other.m_ZhanLi)
            {
                tag = 1;
            }
            else if (m_ZhanLi < other.m_ZhanLi)
            {
                tag = -1;
            }

            return tag;
        }
    }

    /// <summary>
    /// Has no constructor, so m_iconList is null until a caller assigns it; m_level is held as
    /// text, not as a number.
    /// </summary>
    public class TBCEnemyInfo
    {
        public uint                       m_zdl;
        public string                     m_name;
        public string                     m_level;
        public System.Collections.Generic.List<IconData> m_iconList;
    }

    public class SellItemData
    {
        public uint                     m_id;
        public string                   m_name;
        public uint                     m_cost;
        public string                   m_des;
        public uint                     m_maxNum;
        /// <summary>
        /// The constructor overwrites this default instance with its icon argument, so a null
        /// argument leaves m_icon null.
        /// </summary>
        public IconData                 m_icon = new IconData();
        public byte                     m_index;
        public byte                     m_costType;
        public bool                     m_enable;
        public string                   m_sptName;
        public string                   m_bgSptName;

        public uint                     m_limitnum;
        public uint                     m_limittype;
        public uint                     m_shoptype;
        public uint                     m_buycondition;

        public bool                     m_condition;


        /// <summary>
        /// m_id, m_sptName and m_bgSptName are not set here and stay 0 or null until assigned;
        /// index and cost type default to 0, and the entry is enabled unless told otherwise.
        /// </summary>
        public SellItemData(string _name, string _des, uint _cost, uint _maxNum, IconData _partner, uint _limitnum, uint _limittype, uint _shoptype, uint _buycondition, bool _condition, byte _idx = 0, byte _costType = 0, bool _enable = true)
        {
            m_name      = _name;
            m_des       = _des;
            m_cost      = _cost;
            m_maxNum    = _maxNum;
            m_icon      = _partner;

            m_limitnum = _limitnum;
            m_limittype = _limittype;
            m_shoptype = _shoptype;
            m_buycondition = _buycondition;
            m_condition = _condition;

            m_index     = _idx;
            m_costType  = _costType;
            m_enable    = _enable;
        }
    }

    public class CInviteFriends
    {
        public System.Guid          m_guid;
        public uint                 m_lv;
        public string               m_name;
        public CFriendBuff[]        m_buffs;
        public IconData             m_icon;
        public byte                 m_job;

        /// <summary>
        /// The buff array is kept by reference, so later changes to the caller's array show through
        /// m_buffs.
        /// </summary>
        public CInviteFriends(System.Guid _guid, uint _lv, string _name, CFriendBuff[] _buffs, IconData _icon, byte _job)
        {
            m_guid  = _guid;
            m_lv    = _lv;
            m_name  = _name;
            m_buffs = _buffs;
            m_icon  = _icon;
            m_job   = _job;
        }

        public class CFriendBuff
        {
            public byte m_type;
            public uint m_num;

            public CFriendBuff(byte _type, uint _num)
            {
                m_type = _type;
                m_num = _num;
            }
        }
    }
}
