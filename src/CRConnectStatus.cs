/// <summary>
/// Lobby progress of a player, in the order the lobby moves through it. Sent as an int in the
/// CRPlayerInfo string.
/// </summary>
public enum CRConnectStatus
{
	ConnectedToServer = 0,
	Ready = 1,
	WaitForOtherPlayers = 2,
	InGame = 3,
}
