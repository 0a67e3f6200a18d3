using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Players, chat and stronghold state of the first-person team rounds, over local wifi or the
/// Photon cloud.
/// </summary>
public class CNRMultiplayerManager : MonoBehaviour
{
	public class StrongholdInfo
	{
		public StrongholdHoldState holdState_1;
		public StrongholdHoldState holdState_2;
		public StrongholdUseState useState_1;
		public StrongholdUseState useState_2;
		public int copResource;
		public int robberResource;
		/// <summary>Divides the resource bars, so it must stay above 0.</summary>
		public int MAX_RESOURCES = 100;
		public int StrongholdNum = 2;
	}

	public class ModeInfo
	{
		public GrowthGameModeTag mCurMode;
		public StrongholdInfo mStrongholdInfo = new StrongholdInfo();
	}

	public static CNRMultiplayerManager mInstance;

	public PlayerInfo myPlayerInfo = new PlayerInfo();
	public ModeInfo myModeInfo = new ModeInfo();
	public List<string> mMessageList = new List<string>();
	public MultiMode multiplayerMode;
	public bool isPhotonConnected;
	/// <summary>Set before the scene is reloaded for a new round.</summary>
	public bool isNewRoundLogic;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this)
			mInstance = null;
	}

	public bool CheckIfInOneTeam(string playerId)
	{
		return false;
	}

	public void sendMessageToPeersAdapt(string[] peerIds, string gameObjectStr, string method, string param, bool reliably)
	{
	}

	public void BroadcastKillEventMessageOnlineAdapt(string killedId)
	{
	}

	public void SendStrongholdGetMessage(int strongholdId)
	{
	}

	public MsgType GetReceiveMsgType(string msg)
	{
		return MsgType.System;
	}

	public string GetReceiveMsgContent(string msg)
	{
		return string.Empty;
	}

	public TeamType GetMsgTeam(string msg)
	{
		return TeamType.Cop;
	}
}
