/// <summary>
/// One player of a first-person team round as CNRMultiplayerManager keeps it.
/// </summary>
public class PlayerInfo
{
	public string mId = string.Empty;
	public string mNickName = string.Empty;
	public TeamType mTeam;
	public PlayerStatus mStatus;
	public int mKillNum;
	public int mDeadNum;
}
