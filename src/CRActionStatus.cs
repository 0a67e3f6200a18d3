/// <summary>
/// Sent as an int in the CRPlayerInfo string; the mirrors turn it into a playerActionState.
/// </summary>
public enum CRActionStatus
{
	Idle = 0,
	Walk = 1,
	IdleAttack = 2,
	WalkAttack = 3,
	Jump = 4,
	Onladder = 5,
}
