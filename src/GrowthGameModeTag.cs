/// <summary>
/// Game mode of a world-wide room; sent as an int in the room's "mode" property.
/// </summary>
public enum GrowthGameModeTag
{
	tTeamDeathMatch,
	tStronghold,
}
