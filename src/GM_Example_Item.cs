namespace GM_Example
{
    /// <summary>
    /// Item types of the treasure box draws.
    /// </summary>
    public class Item
    {
        public enum ENUM_ITEMTYPE
        {
            ENUM_ITEMTYPE_PARTNER = 4,
            ENUM_ITEMTYPE_PARTNER_CONTAINER = 12,
            ENUM_ITEMTYPE_MOUNT = 13,
            ENUM_ITEMTYPE_MOUNT_CONTAINER = 14
        }
    }
}
