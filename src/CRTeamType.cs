/// <summary>
/// Sent as an int in the CRPlayerInfo string. The names are also matched against the mirror object
/// names ("Cop", "Robber").
/// </summary>
public enum CRTeamType
{
	Cop = 0,
	Robber = 1,
}
