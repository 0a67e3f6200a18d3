/// <summary>
/// Role of the local player. MasterClient is the role CRSpwanProp waits for to scatter the props.
/// </summary>
public enum CRPlayerType
{
	None,
	PlayerCop,
	PlayerRobber,
	MasterClient,
}
