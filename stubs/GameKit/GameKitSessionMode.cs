// Stand-in for the iOS GameKit plug-in's session mode, not the plug-in itself.
public enum GameKitSessionMode
{
	Server,
	Client,
	Peer,
}
