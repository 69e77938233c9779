namespace GM_Example
{
    /// <summary>
    /// Player and partner qualities.
    /// </summary>
    public class GmPlayer
    {
        public enum EnumPlayerQuality
        {
            ENUM_QUALITY_GREEN = 2
        }
    }
}
