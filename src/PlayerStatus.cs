/// <summary>
/// A team-round player's status; PlayerInfo sends it as its int value.
/// </summary>
public enum PlayerStatus
{
	idle,
	dead,
}
