/// <summary>
/// The two teams; PlayerInfo sends them as ints, so reordering changes what peers read.
/// </summary>
public enum TeamType
{
	Cop,
	Robber,
}
