// Stand-in for the iOS GameKit plug-in's binding (peer-to-peer sessions), not the plug-in itself:
// the calls the game's scripts make.
public static class GameKitBinding
{
	public static void invalidateSession()
	{
	}

	public static void setSessionMode(GameKitSessionMode mode)
	{
	}

	public static void setAutoConnectPeers(bool autoConnect)
	{
	}

	public static void initializeSessionForOnlineOnly(string sessionId, string displayName)
	{
	}

	/// <summary>This process's peer id, a number as a string.</summary>
	public static string getPeerId()
	{
		return string.Empty;
	}

	/// <summary>Sends GameObject.Find(gameObjectName).SendMessage(method, param) to every peer.</summary>
	public static void sendData(string gameObjectName, string method, string param, bool reliably)
	{
	}

	/// <summary>Sends GameObject.Find(gameObjectName).SendMessage(method, param) to the listed peers.</summary>
	public static void sendMessageToPeers(string[] peerIds, string gameObjectName, string method, string param, bool reliably)
	{
	}
}
