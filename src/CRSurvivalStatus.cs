public enum CRSurvivalStatus
{
}
