using System.Globalization;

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

	private const char SEPARATOR = '_';

	/// <summary>
	/// id, team, status, kills, deaths and nickname joined by '_' (nicknames hold none: they are
	/// saved with '_' made '-'); enums as ints, numbers in the invariant culture.
	/// </summary>
	public string ParsePlayerInfoToString()
	{
		CultureInfo c = CultureInfo.InvariantCulture;
		return string.Join(SEPARATOR.ToString(), new string[] { mId, ((int)mTeam).ToString(c), ((int)mStatus).ToString(c),
			mKillNum.ToString(c), mDeadNum.ToString(c), mNickName });
	}

	public static PlayerInfo ParseStringToPlayerInfo(string str)
	{
		CultureInfo c = CultureInfo.InvariantCulture;
		string[] fields = str.Split(new char[] { SEPARATOR }, 6);
		PlayerInfo info = new PlayerInfo();
		info.mId = fields[0];
		info.mTeam = (TeamType)int.Parse(fields[1], c);
		info.mStatus = (PlayerStatus)int.Parse(fields[2], c);
		info.mKillNum = int.Parse(fields[3], c);
		info.mDeadNum = int.Parse(fields[4], c);
		info.mNickName = fields[5];
		return info;
	}
}
