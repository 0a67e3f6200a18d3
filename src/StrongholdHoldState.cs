/// <summary>
/// Which team holds a capture point. There is no neutral value: a point can only be taken from
/// the other team.
/// </summary>
public enum StrongholdHoldState
{
	copHold,
	robberHold,
}
