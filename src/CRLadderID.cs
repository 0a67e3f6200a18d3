/// <summary>
/// Inspector id of a ladder socket, sent as an int in the ladder message.
/// </summary>
public enum CRLadderID
{
	Ladder0 = 0,
	Ladder1 = 1,
	Ladder2 = 2,
	Ladder3 = 3,
	Ladder4 = 4,
	Ladder5 = 5,
}
