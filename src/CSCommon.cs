/// <summary>
/// Item types and qualities as the logic sends them with rewards.
/// </summary>
public class CSCommon
{
    public enum ItemType
    {
        ItemType_Money = 1,
        ItemType_Equip = 2,
        ItemType_Crystal = 3,
        ItemType_Monster = 4,
        ItemType_JingHuaShi = 5,
        ItemType_HunHuan = 6,
        ItemType_GodBody = 7,
        ItemType_GodPiece = 8,
        ItemType_GodTool = 9,
        ItemType_GodToolPiece = 10,
        ItemType_Equip_God = 15,
        ItemType_VIP = 16,
        ItemType_VIPCard = 17
    }

    public enum ItemQuality
    {
        ItemQuality_Purple = 4,
        ItemQuality_Orange = 5,
        ItemQuality_Gold = 6
    }
}
