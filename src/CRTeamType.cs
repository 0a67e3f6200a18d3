public enum CRTeamType
{
}
