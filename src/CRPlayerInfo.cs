using UnityEngine;
using System.Globalization;

/// <summary>
/// One player's synced state. It sits on the local player and on every mirror, and
/// CRMultiplayerManager also builds loose ones with new for its player slots, where mId "null"
/// marks an empty slot.
/// </summary>
public class CRPlayerInfo : MonoBehaviour
{
	public string mId = "null";
	public string mNickName = "New Player";
	public CRTeamType mTeam;
	public CRConnectStatus mConnnectStatus;
	public CRServerOrClient mServerOrClient;
	public Vector3 mPosition = Vector3.zero;
	public Quaternion mBodyRotation = Quaternion.identity;
	public int mHp = 100;
	public CRSurvivalStatus mStatus;
	public CRActionStatus mActionStatus;
	public CRHandheldStatus mWeaponType;
	public float mGameRoundTime;

	private const char SEPARATOR = ';';
	private const int FIELD_COUNT = 17;

	public CRPlayerInfo()
	{
	}

	public CRPlayerInfo(string peerId)
	{
		mId = peerId;
	}

	/// <summary>
	/// The fields joined by ';' in this order: id, team, connect status, server or client,
	/// position x, y, z, rotation x, y, z, w, hp, survival status, action status, weapon, round
	/// time, nickname. Enums are written as ints and numbers in the invariant culture at full
	/// precision. The nickname is last, so it may hold any character, ';' included.
	/// </summary>
	public string ParsePlayerInfoToString()
	{
		CultureInfo c = CultureInfo.InvariantCulture;
		string[] fields = new string[] {
			mId,
			((int)mTeam).ToString(c),
			((int)mConnnectStatus).ToString(c),
			((int)mServerOrClient).ToString(c),
			mPosition.x.ToString("R", c),
			mPosition.y.ToString("R", c),
			mPosition.z.ToString("R", c),
			mBodyRotation.x.ToString("R", c),
			mBodyRotation.y.ToString("R", c),
			mBodyRotation.z.ToString("R", c),
			mBodyRotation.w.ToString("R", c),
			mHp.ToString(c),
			((int)mStatus).ToString(c),
			((int)mActionStatus).ToString(c),
			((int)mWeaponType).ToString(c),
			mGameRoundTime.ToString("R", c),
			mNickName,
		};
		return string.Join(SEPARATOR.ToString(), fields);
	}

	public static string ParsePlayerIdFromString(string str)
	{
		return str.Split(SEPARATOR)[0];
	}

	/// <summary>
	/// Reads a string made by ParsePlayerInfoToString into this object.
	/// </summary>
	public void ParseStringToPlayerInfo(string str)
	{
		CultureInfo c = CultureInfo.InvariantCulture;
		string[] fields = str.Split(new char[] { SEPARATOR }, FIELD_COUNT);
		mId = fields[0];
		mTeam = (CRTeamType)int.Parse(fields[1], c);
		mConnnectStatus = (CRConnectStatus)int.Parse(fields[2], c);
		mServerOrClient = (CRServerOrClient)int.Parse(fields[3], c);
		mPosition = new Vector3(float.Parse(fields[4], c), float.Parse(fields[5], c), float.Parse(fields[6], c));
		mBodyRotation = new Quaternion(float.Parse(fields[7], c), float.Parse(fields[8], c), float.Parse(fields[9], c), float.Parse(fields[10], c));
		mHp = int.Parse(fields[11], c);
		mStatus = (CRSurvivalStatus)int.Parse(fields[12], c);
		mActionStatus = (CRActionStatus)int.Parse(fields[13], c);
		mWeaponType = (CRHandheldStatus)int.Parse(fields[14], c);
		mGameRoundTime = float.Parse(fields[15], c);
		mNickName = fields[16];
	}

	/// <summary>
	/// Copies every field of info into this object (a mirror takes its slot's state).
	/// </summary>
	public void UpdateMySelf(CRPlayerInfo info)
	{
		mId = info.mId;
		mNickName = info.mNickName;
		mTeam = info.mTeam;
		mConnnectStatus = info.mConnnectStatus;
		mServerOrClient = info.mServerOrClient;
		mPosition = info.mPosition;
		mBodyRotation = info.mBodyRotation;
		mHp = info.mHp;
		mStatus = info.mStatus;
		mActionStatus = info.mActionStatus;
		mWeaponType = info.mWeaponType;
		mGameRoundTime = info.mGameRoundTime;
	}
}
