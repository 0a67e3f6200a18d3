public enum GrowthGameRatingTag
{
}
