public enum GrowthGameModeTag
{
}
