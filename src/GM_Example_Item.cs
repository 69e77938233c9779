namespace GM_Example
{
    /// <summary>
    /// Item types of the treasure box draws (UITreasureBoxItem, UITreasureBoxResult).
    /// </summary>
    public class Item
    {
        public enum ENUM_ITEMTYPE
        {
            ENUM_ITEMTYPE_PARTNER = 4,            // the partner (monster) type: CarnivalView case 4, Atlas_Monsters and "icon_"
            ENUM_ITEMTYPE_PARTNER_CONTAINER = 12, // no file fixes it: a number no reward view uses
            ENUM_ITEMTYPE_MOUNT = 13,             // no file fixes it: a number no reward view uses
            ENUM_ITEMTYPE_MOUNT_CONTAINER = 14    // no file fixes it: a number no reward view uses
        }
    }
}
