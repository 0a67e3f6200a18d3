/// <summary>
/// Sent as an int in the prop box section of the CRGameInfo string.
/// </summary>
public enum CRLifeState
{
	Live = 0,
	Died = 1,
}
