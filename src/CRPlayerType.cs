/// <summary>
/// Role of the local player: the server is the cop, the others are robbers. MasterClient is set by
/// nothing (the host that scatters the props is the server).
/// </summary>
public enum CRPlayerType
{
	None,
	PlayerCop,
	PlayerRobber,
	MasterClient,
}
