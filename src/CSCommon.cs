/// <summary>
/// Item types and qualities as the logic sends them with rewards (UIActivityItem switches on them).
/// Types are the numbers that CarnivalView and UINewPlayerItem switch on for the same items; the
/// qualities are on UILogicHelper.GetQualityColor's scale (1 white … 4 purple, 5 orange), the scale
/// of the qualities the logic sends; the reward views' fixed frames for these items are one lower.
/// </summary>
public class CSCommon
{
    public enum ItemType
    {
        ItemType_Money = 1,         // CarnivalView case 1: fixed id 109006 (EJinBiID)
        ItemType_Equip = 2,         // CarnivalView case 2: own id and quality, flag and background
        ItemType_Crystal = 3,       // CarnivalView case 3: fixed id 109017 (EJingShiID)
        ItemType_Monster = 4,       // CarnivalView case 4: Atlas_Monsters, "icon_" prefix
        ItemType_JingHuaShi = 5,    // CarnivalView case 5: fixed id 109007 (EZiSeZhuanShiID)
        ItemType_HunHuan = 6,       // UINewPlayerItem case 6: totem atlas with a "piece" flag
        ItemType_GodBody = 7,       // CarnivalView case 7: fixed id 109013 (GodutensillZhuangBeiID)
        ItemType_GodPiece = 8,      // no file fixes it: the god item after GodBody, as UIActivityItem orders them
        ItemType_GodTool = 9,       // UINewPlayerItem case 9: fixed id 109014 (ShenQiGodutensillZhuangBeiID)
        ItemType_GodToolPiece = 10, // UINewPlayerItem case 10: fixed id 109015, shown with GodutensillSuiPianID
        ItemType_Equip_God = 15,    // CarnivalView case 15: equipment with flag and background
        ItemType_VIP = 16,          // CarnivalView case 16: UIButton atlas, "VIP" + level
        ItemType_VIPCard = 17       // no file fixes it: a VIP type apart from ItemType_VIP
    }

    public enum ItemQuality
    {
        ItemQuality_Purple = 4,     // GetQualityColor 4: (163, 73, 164)
        ItemQuality_Orange = 5,     // GetQualityColor 5: (255, 127, 39)
        ItemQuality_Gold = 6        // no file fixes it: the tier above orange, GetQualityColor's last (6)
    }
}
