/// <summary>
/// Role of the local player: the server is the cop, the others are robbers.
/// </summary>
public enum CRPlayerType
{
	None,
	PlayerCop,
	PlayerRobber,
}
