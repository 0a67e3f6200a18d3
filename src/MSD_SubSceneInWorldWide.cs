/// <summary>
/// Panel shown inside the world-wide part of the multiplayer select scene.
/// </summary>
public enum MSD_SubSceneInWorldWide
{
	RoomChoice,
	RoomCreate,
}
