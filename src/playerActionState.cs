/// <summary>
/// A player's action: idle or walking, each with or without attacking, jumping, or on a ladder.
/// </summary>
public enum playerActionState
{
	idle,
	walk,
	idleattack,
	walkattack,
	jump,
	onladder,
}
