using UnityEngine;

/// <summary>
/// Settings and small saved values: chat filters, room name, app rating, version and tips.
/// </summary>
public static class UserDataController
{
	private static readonly string[] mTips = {
		"Tips: Headshots deal double damage.",
		"Tips: Honor rewards on the profile page pay coins.",
		"Tips: Unlock more carry slots to take more weapons into a round.",
		"Tips: Capture strongholds to fill your team's resources.",
		"Tips: Team chat can be switched on in the pause menu.",
	};

	/// <summary>
	/// Sent with every world-wide room; rooms of another version are not listed.
	/// </summary>
	public static string GetStrVersion()
	{
		return "1.0";
	}

	public static string GetRandomTips()
	{
		return mTips[Random.Range(0, mTips.Length)];
	}

	public static string GetMyRoomName()
	{
		return PlayerPrefs.GetString("MyRoomName", string.Empty);
	}

	public static void SetMyRoomName(string roomName)
	{
		PlayerPrefs.SetString("MyRoomName", roomName);
	}

	/// <summary>
	/// AllPlayers or TeamOnly.
	/// </summary>
	public static MsgType GetChatMessageReceiveType()
	{
		return (MsgType)PlayerPrefs.GetInt("ChatMessageReceiveType", (int)MsgType.AllPlayers);
	}

	public static MsgType GetChatMessageSendType()
	{
		return (MsgType)PlayerPrefs.GetInt("ChatMessageSendType", (int)MsgType.AllPlayers);
	}

	public static bool IsSystemMessageInChatClosed()
	{
		return PlayerPrefs.GetInt("SystemMessageInChatClosed", 0) == 1;
	}

	public static void SwitchChatMessageReceiveType()
	{
		PlayerPrefs.SetInt("ChatMessageReceiveType", (int)(GetChatMessageReceiveType() == MsgType.AllPlayers ? MsgType.TeamOnly : MsgType.AllPlayers));
	}

	public static void SwitchChatMessageSendType()
	{
		PlayerPrefs.SetInt("ChatMessageSendType", (int)(GetChatMessageSendType() == MsgType.AllPlayers ? MsgType.TeamOnly : MsgType.AllPlayers));
	}

	public static void SwitchSystemMessageInChat()
	{
		PlayerPrefs.SetInt("SystemMessageInChatClosed", IsSystemMessageInChatClosed() ? 0 : 1);
	}

	/// <summary>
	/// Records that the player rated the app or asked never to be reminded.
	/// </summary>
	public static void VerifyAppstoreRating()
	{
		PlayerPrefs.SetInt("AppstoreRatingVerified", 1);
	}

	/// <summary>
	/// Whether the rating pop-up is done with: rated or never to be reminded.
	/// </summary>
	public static bool IsAppstoreRatingVerified()
	{
		return PlayerPrefs.GetInt("AppstoreRatingVerified", 0) == 1;
	}

	/// <summary>
	/// Wipes all saved progress and settings; every value goes back to a new player's.
	/// </summary>
	public static void ResetAllData()
	{
		PlayerPrefs.DeleteAll();
	}
}
