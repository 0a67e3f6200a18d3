using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Players, chat and stronghold state of the first-person team rounds, over local wifi (GameKit
/// peers) or the Photon cloud (the room joined in MultiplayerSelect). Ids are numbers: the GameKit
/// peer id or the Photon player id. The player with the lowest id is the host that resolves
/// stronghold claims, grows the resources and ends the round.
/// </summary>
public class CNRMultiplayerManager : Photon.MonoBehaviour
{
	public class StrongholdInfo
	{
		public StrongholdHoldState holdState_1 = StrongholdHoldState.copHold;
		public StrongholdHoldState holdState_2 = StrongholdHoldState.robberHold;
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

	/// <summary>Seconds between two sends of my player info, and between two resource gains.</summary>
	private const float SEND_INFO_INTERVAL = 0.2f;
	private const float RESOURCE_INTERVAL = 1f;

	public PlayerInfo myPlayerInfo = new PlayerInfo();
	public List<PlayerInfo> otherPlayersInfoList = new List<PlayerInfo>();
	public ModeInfo myModeInfo = new ModeInfo();
	/// <summary>Chat lines as "type|team|content" (MsgType and TeamType as ints).</summary>
	public List<string> mMessageList = new List<string>();
	public MultiMode multiplayerMode;
	public bool isPhotonConnected;
	/// <summary>Set before the scene is reloaded for a new round.</summary>
	public bool isNewRoundLogic;
	private bool isRoundOver;
	private float mResourceTimeCount;

	void Awake()
	{
		mInstance = this;
		myPlayerInfo.mNickName = GrowthManagerKit.GetMyNickName();
		if (multiplayerMode == MultiMode.WifiLocalMultiplayer)
		{
			GameKitManager.peerConnected += onPeerConnected;
			GameKitManager.peerDisconnected += onPeerDisconnect;
			Refresh();
		}
		else if (PhotonNetwork.room != null)
		{
			myPlayerInfo.mId = PhotonNetwork.player.ID.ToString(CultureInfo.InvariantCulture);
			myModeInfo.mCurMode = (GrowthGameModeTag)int.Parse((string)PhotonNetwork.room.customProperties["mode"], CultureInfo.InvariantCulture);
			foreach (PhotonPlayer p in PhotonNetwork.otherPlayers)
			{
				AddPlayer(p.ID.ToString(CultureInfo.InvariantCulture));
			}
		}
	}

	/// <summary>Joins the map's local session: one session id a map, as CRMultiplayerManager does.</summary>
	void Refresh()
	{
		GameKitBinding.invalidateSession();
		GameKitBinding.setSessionMode(GameKitSessionMode.Peer);
		GameKitBinding.setAutoConnectPeers(true);
		GameKitBinding.initializeSessionForOnlineOnly("1314100100" + Application.loadedLevelName.Substring("FreeRun".Length), GameKitBinding.getPeerId());
		myPlayerInfo.mId = GameKitBinding.getPeerId();
	}

	void OnEnable()
	{
		UIMenuDirector.OnSendMsg += OnSendMsg;
	}

	void Start()
	{
		PickTeam();
		StartCoroutine(SendMyPlayerInfoToPeer());
	}

	/// <summary>
	/// Players are put in teams by id, lowest first: a cop when an even number of the players here
	/// have a lower id, else a robber. Picked again whenever a player is heard, as GameKit peers are
	/// heard after the session starts.
	/// </summary>
	void PickTeam()
	{
		int before = 0;
		foreach (PlayerInfo p in otherPlayersInfoList)
		{
			if (long.Parse(p.mId, CultureInfo.InvariantCulture) < long.Parse(myPlayerInfo.mId, CultureInfo.InvariantCulture))
			{
				before++;
			}
		}
		myPlayerInfo.mTeam = before % 2 == 0 ? TeamType.Cop : TeamType.Robber;
	}

	void OnDisable()
	{
		UIMenuDirector.OnSendMsg -= OnSendMsg;
		GameKitManager.peerConnected -= onPeerConnected;
		GameKitManager.peerDisconnected -= onPeerDisconnect;
		if (!isNewRoundLogic)
		{
			if (multiplayerMode == MultiMode.WifiLocalMultiplayer)
			{
				GameKitBinding.invalidateSession();
			}
			else if (PhotonNetwork.connected)
			{
				PhotonNetwork.Disconnect();
			}
		}
		StopAllCoroutines();
	}

	void OnDestroy()
	{
		if (mInstance == this)
			mInstance = null;
	}

	void onPeerConnected(string peerId)
	{
		AddPlayer(peerId);
		PickTeam();
		sendMessageToAllAdapt("OtherPlayersInfoToLocation", myPlayerInfo.ParsePlayerInfoToString());
	}

	void onPeerDisconnect(string peerId)
	{
		RemovePlayer(peerId);
	}

	void OnPhotonPlayerConnected(PhotonPlayer player)
	{
		onPeerConnected(player.ID.ToString(CultureInfo.InvariantCulture));
	}

	void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		RemovePlayer(player.ID.ToString(CultureInfo.InvariantCulture));
	}

	PlayerInfo FindPlayer(string playerId)
	{
		foreach (PlayerInfo p in otherPlayersInfoList)
		{
			if (p.mId == playerId)
				return p;
		}
		return null;
	}

	/// <summary>A player is known by id from the session or the room; the nickname comes with its first info.</summary>
	void AddPlayer(string playerId)
	{
		if (FindPlayer(playerId) == null)
		{
			PlayerInfo p = new PlayerInfo();
			p.mId = playerId;
			otherPlayersInfoList.Add(p);
		}
	}

	void RemovePlayer(string playerId)
	{
		PlayerInfo p = FindPlayer(playerId);
		if (p != null)
		{
			otherPlayersInfoList.Remove(p);
			if (p.mNickName != string.Empty)
				AddSystemMessage(p.mNickName + " left the game!");
		}
	}

	IEnumerator SendMyPlayerInfoToPeer()
	{
		while (true)
		{
			sendMessageToAllAdapt("OtherPlayersInfoToLocation", myPlayerInfo.ParsePlayerInfoToString());
			yield return new WaitForSeconds(SEND_INFO_INTERVAL);
		}
	}

	[RPC]
	public void OtherPlayersInfoToLocation(string param)
	{
		PlayerInfo info = PlayerInfo.ParseStringToPlayerInfo(param);
		AddPlayer(info.mId);
		PlayerInfo p = FindPlayer(info.mId);
		if (p.mNickName == string.Empty)
			AddSystemMessage(info.mNickName + " joined the game!");
		otherPlayersInfoList[otherPlayersInfoList.IndexOf(p)] = info;
	}

	public bool CheckIfInOneTeam(string playerId)
	{
		PlayerInfo p = FindPlayer(playerId);
		return p != null && p.mTeam == myPlayerInfo.mTeam;
	}

	void sendMessageToAllAdapt(string method, string param)
	{
		if (multiplayerMode == MultiMode.WifiLocalMultiplayer)
		{
			GameKitBinding.sendData(name, method, param, false);
		}
		else if (PhotonNetwork.connected)
		{
			photonView.RPC(method, PhotonTargets.Others, param);
		}
	}

	//adapt peer class
	public void sendMessageToPeersAdapt(string[] peerIds, string gameObjectStr, string method, string param, bool reliably)
	{
		if (multiplayerMode == MultiMode.WifiLocalMultiplayer)
		{
			GameKitBinding.sendMessageToPeers(peerIds, gameObjectStr, method, param, reliably);
		}
		else if (PhotonNetwork.connected)
		{
			photonView.RPC("TransOnlineMessageToObject", PhotonTargets.Others, peerIds, gameObjectStr, method, param, reliably);
		}
	}

	[RPC]
	public void TransOnlineMessageToObject(string[] peerIds, string gameObjectStr, string method, string param, bool reliably)
	{
		if (System.Array.IndexOf(peerIds, myPlayerInfo.mId) >= 0)
		{
			GameObject.Find(gameObjectStr).SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
		}
	}

	#region chat
	string ComposeMsg(MsgType type, TeamType team, string content)
	{
		return ((int)type).ToString(CultureInfo.InvariantCulture) + "|" + ((int)team).ToString(CultureInfo.InvariantCulture) + "|" + content;
	}

	void AddSystemMessage(string content)
	{
		mMessageList.Add(ComposeMsg(MsgType.System, myPlayerInfo.mTeam, content));
	}

	[RPC]
	public void AddMessageOnline(string msg)
	{
		mMessageList.Add(msg);
	}

	void BroadcastMessageOnline(string msg)
	{
		mMessageList.Add(msg);
		sendMessageToAllAdapt("AddMessageOnline", msg);
	}

	/// <summary>What the chat input sends: to all players or to my team, as the send setting says.</summary>
	void OnSendMsg(string str)
	{
		BroadcastMessageOnline(ComposeMsg(UserDataController.GetChatMessageSendType(), myPlayerInfo.mTeam, myPlayerInfo.mNickName + " : " + str));
	}

	/// <summary>The killer tells every player's chat.</summary>
	public void BroadcastKillEventMessageOnlineAdapt(string killedId)
	{
		PlayerInfo killed = FindPlayer(killedId);
		BroadcastMessageOnline(ComposeMsg(MsgType.System, myPlayerInfo.mTeam, myPlayerInfo.mNickName + " killed " + (killed != null ? killed.mNickName : killedId) + "!"));
	}

	public MsgType GetReceiveMsgType(string msg)
	{
		return (MsgType)int.Parse(msg.Split('|')[0], CultureInfo.InvariantCulture);
	}

	public string GetReceiveMsgContent(string msg)
	{
		return msg.Split(new char[] { '|' }, 3)[2];
	}

	public TeamType GetMsgTeam(string msg)
	{
		return (TeamType)int.Parse(msg.Split('|')[1], CultureInfo.InvariantCulture);
	}
	#endregion

	#region stronghold
	/// <summary>The host: the lowest id of the players here.</summary>
	string GetHostId()
	{
		string hostId = myPlayerInfo.mId;
		foreach (PlayerInfo p in otherPlayersInfoList)
		{
			if (long.Parse(p.mId, CultureInfo.InvariantCulture) < long.Parse(hostId, CultureInfo.InvariantCulture))
				hostId = p.mId;
		}
		return hostId;
	}

	/// <summary>Claims a point for my team; the host resolves it and tells every player.</summary>
	public void SendStrongholdGetMessage(int strongholdId)
	{
		string param = strongholdId.ToString(CultureInfo.InvariantCulture) + "@" + ((int)myPlayerInfo.mTeam).ToString(CultureInfo.InvariantCulture);
		if (GetHostId() == myPlayerInfo.mId)
		{
			StrongholdGetProcessStr(param);
		}
		else
		{
			sendMessageToPeersAdapt(new string[] { GetHostId() }, name, "StrongholdGetProcessStr", param, true);
		}
	}

	void StrongholdGetProcessStr(string param)
	{
		string[] paramSegments = param.Split('@');
		StrongholdHoldState state = (TeamType)int.Parse(paramSegments[1], CultureInfo.InvariantCulture) == TeamType.Cop ? StrongholdHoldState.copHold : StrongholdHoldState.robberHold;
		if (paramSegments[0] == "1")
			myModeInfo.mStrongholdInfo.holdState_1 = state;
		else
			myModeInfo.mStrongholdInfo.holdState_2 = state;
		BroadcastStrongholdInfo();
	}

	void BroadcastStrongholdInfo()
	{
		StrongholdInfo s = myModeInfo.mStrongholdInfo;
		CultureInfo c = CultureInfo.InvariantCulture;
		sendMessageToAllAdapt("StrongholdInfoToLocation", ((int)s.holdState_1).ToString(c) + "@" + ((int)s.holdState_2).ToString(c) + "@"
			+ s.copResource.ToString(c) + "@" + s.robberResource.ToString(c) + "@" + s.StrongholdNum.ToString(c));
	}

	[RPC]
	public void StrongholdInfoToLocation(string param)
	{
		if (isRoundOver)
			return;
		string[] fields = param.Split('@');
		CultureInfo c = CultureInfo.InvariantCulture;
		StrongholdInfo s = myModeInfo.mStrongholdInfo;
		s.holdState_1 = (StrongholdHoldState)int.Parse(fields[0], c);
		s.holdState_2 = (StrongholdHoldState)int.Parse(fields[1], c);
		s.copResource = int.Parse(fields[2], c);
		s.robberResource = int.Parse(fields[3], c);
		s.StrongholdNum = int.Parse(fields[4], c);
	}

	/// <summary>Each second every point held adds one to its team's resources; the first team at the top wins.</summary>
	void GrowResources()
	{
		mResourceTimeCount += Time.deltaTime;
		if (mResourceTimeCount < RESOURCE_INTERVAL)
			return;
		mResourceTimeCount -= RESOURCE_INTERVAL;
		StrongholdInfo s = myModeInfo.mStrongholdInfo;
		int copHeld = (s.holdState_1 == StrongholdHoldState.copHold ? 1 : 0) + (s.holdState_2 == StrongholdHoldState.copHold ? 1 : 0);
		s.copResource = Mathf.Min(s.MAX_RESOURCES, s.copResource + copHeld);
		s.robberResource = Mathf.Min(s.MAX_RESOURCES, s.robberResource + s.StrongholdNum - copHeld);
		BroadcastStrongholdInfo();
		if (s.copResource >= s.MAX_RESOURCES || s.robberResource >= s.MAX_RESOURCES)
		{
			string param = ((int)(s.copResource >= s.robberResource ? TeamType.Cop : TeamType.Robber)).ToString(CultureInfo.InvariantCulture);
			foreach (PlayerInfo p in otherPlayersInfoList)
				param += "|" + p.ParsePlayerInfoToString();
			sendMessageToAllAdapt("RoundOverToLocation", param + "|" + myPlayerInfo.ParsePlayerInfoToString());
			RoundOverToLocation(param + "|" + myPlayerInfo.ParsePlayerInfoToString());
		}
	}

	/// <summary>A rating from kills less deaths, three more for the winners.</summary>
	static GrowthGameRatingTag GetRating(PlayerInfo p, TeamType winTeam)
	{
		int score = p.mKillNum - p.mDeadNum + (p.mTeam == winTeam ? 3 : 0);
		if (score >= 10) return GrowthGameRatingTag.RatingTag_S;
		if (score >= 7) return GrowthGameRatingTag.RatingTag_A;
		if (score >= 5) return GrowthGameRatingTag.RatingTag_B;
		if (score >= 3) return GrowthGameRatingTag.RatingTag_C;
		if (score >= 1) return GrowthGameRatingTag.RatingTag_D;
		if (score >= 0) return GrowthGameRatingTag.RatingTag_E;
		return GrowthGameRatingTag.RatingTag_F;
	}

	/// <summary>
	/// The host's "winTeam|player|player..." ends the round here: both teams ranked by kills, then
	/// fewer deaths; the result panel; my coins and exp credited as the panel shows them.
	/// </summary>
	[RPC]
	public void RoundOverToLocation(string param)
	{
		if (isRoundOver)
			return;
		isRoundOver = true;
		string[] fields = param.Split('|');
		TeamType winTeam = (TeamType)int.Parse(fields[0], CultureInfo.InvariantCulture);
		List<PlayerInfo> copRankInfoList = new List<PlayerInfo>();
		List<PlayerInfo> robberRankInfoList = new List<PlayerInfo>();
		for (int i = 1; i < fields.Length; i++)
		{
			PlayerInfo p = PlayerInfo.ParseStringToPlayerInfo(fields[i]);
			if (p.mId == myPlayerInfo.mId)
				p = myPlayerInfo;
			(p.mTeam == TeamType.Cop ? copRankInfoList : robberRankInfoList).Add(p);
		}
		System.Comparison<PlayerInfo> byRank = (a, b) => a.mKillNum != b.mKillNum ? b.mKillNum - a.mKillNum : a.mDeadNum - b.mDeadNum;
		copRankInfoList.Sort(byRank);
		robberRankInfoList.Sort(byRank);
		List<GrowthGameRatingTag> copRatingList = copRankInfoList.ConvertAll(p => GetRating(p, winTeam));
		List<GrowthGameRatingTag> robberRatingList = robberRankInfoList.ConvertAll(p => GetRating(p, winTeam));
		GrowthGameRatingTag myRating = GetRating(myPlayerInfo, winTeam);

		UIMenuDirectorExt.mInstance.PopResultPanelEvent(winTeam, myPlayerInfo, myRating, copRatingList, robberRatingList, copRankInfoList, robberRankInfoList);
		GrowthManagerKit.AddCoins(GrowthManagerKit.GetOncePlayCoinsReward(GrowthGameModeTag.tStronghold, myRating) + Mathf.Max(0, myPlayerInfo.mKillNum - myPlayerInfo.mDeadNum) + 10);
		GrowthManagerKit.AddCharacterExp(GrowthManagerKit.GetOncePlayExpReward(GrowthGameModeTag.tStronghold, myRating));
		UIMenuDirectorExt.mInstance.EnableNewRoundBtn();
	}
	#endregion

	void Update()
	{
		isPhotonConnected = multiplayerMode == MultiMode.WifiLocalMultiplayer || PhotonNetwork.connected;
		myPlayerInfo.mKillNum = PlayerLogic.mInstance.killedNum;
		myPlayerInfo.mDeadNum = PlayerLogic.mInstance.deadNum;
		myPlayerInfo.mStatus = PlayerLogic.mInstance.mStatus;
		if (myModeInfo.mCurMode == GrowthGameModeTag.tStronghold && !isRoundOver && GetHostId() == myPlayerInfo.mId)
		{
			GrowResources();
		}
	}
}
