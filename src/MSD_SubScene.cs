/// <summary>
/// Panel shown by the multiplayer select scene.
/// </summary>
public enum MSD_SubScene
{
	Choice,
	Local,
	WorldWide,
	Loading,
}
