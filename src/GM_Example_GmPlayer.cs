namespace GM_Example
{
    /// <summary>
    /// Player and partner qualities, on UILogicHelper.GetQualityColor's scale.
    /// </summary>
    public class GmPlayer
    {
        public enum EnumPlayerQuality
        {
            ENUM_QUALITY_GREEN = 2 // GetQualityColor 2 is green; effects start at quality 3 (UITreasureBoxResult.AddEffect)
        }
    }
}
