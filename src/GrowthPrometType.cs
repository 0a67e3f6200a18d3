public enum GrowthPrometType
{
}
