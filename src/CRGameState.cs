/// <summary>
/// State of the cops-and-robbers round on this device.
/// </summary>
public enum CRGameState
{
	InGame,
	GamePause,
	GameOver,
}
