/// <summary>
/// Settings and small saved values: chat filters, room name, app rating, version and tips.
/// </summary>
public static class UserDataController
{
	public static string GetStrVersion()
	{
		return string.Empty;
	}

	public static string GetRandomTips()
	{
		return string.Empty;
	}

	public static string GetMyRoomName()
	{
		return string.Empty;
	}

	public static void SetMyRoomName(string roomName)
	{
	}

	public static MsgType GetChatMessageReceiveType()
	{
		return MsgType.AllPlayers;
	}

	public static MsgType GetChatMessageSendType()
	{
		return MsgType.AllPlayers;
	}

	public static bool IsSystemMessageInChatClosed()
	{
		return false;
	}

	public static void SwitchChatMessageReceiveType()
	{
	}

	public static void SwitchChatMessageSendType()
	{
	}

	public static void SwitchSystemMessageInChat()
	{
	}

	/// <summary>
	/// Records that the player rated the app or asked never to be reminded.
	/// </summary>
	public static void VerifyAppstoreRating()
	{
	}

	public static void ResetAllData()
	{
	}
}
