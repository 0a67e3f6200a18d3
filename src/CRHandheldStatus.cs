/// <summary>
/// What a player holds. Sent as an int in the CRPlayerInfo string; the mirrors turn it into a
/// weapon name.
/// </summary>
public enum CRHandheldStatus
{
	Hand = 0,
	Sword = 1,
	Bow = 2,
	Club = 3,
	Ladder = 4,
	Valve = 5,
}
