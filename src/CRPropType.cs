/// <summary>
/// One value per prop slot: the int is the index into CRPlayer.m_STProps, and it is sent in the
/// CRGameInfo string and the prop create message. PropHand is the sixth slot, the bare hand, which
/// is never dropped or picked up.
/// </summary>
public enum CRPropType
{
	PropClub = 0,
	PropSword = 1,
	PropBow = 2,
	PropLadder = 3,
	PropValve = 4,
	PropHand = 5,
}
