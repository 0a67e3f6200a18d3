/// <summary>
/// Two multiplayer modes: one over local Wi-Fi, one online.
/// </summary>
public enum MultiMode
{
	WifiLocalMultiplayer,
	PhotonCloudOnline,
}
