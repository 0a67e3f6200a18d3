public enum FightingStatisticsTag
{
}
