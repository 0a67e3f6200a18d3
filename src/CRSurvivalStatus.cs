/// <summary>
/// Sent as an int in the CRPlayerInfo string.
/// </summary>
public enum CRSurvivalStatus
{
	Alive = 0,
	Dead = 1,
}
