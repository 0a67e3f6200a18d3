/*
 * Runs a cops-and-robbers multiplayer round over one of two transports. When multiplayerMode is
 * Online it uses GameKit peer sessions; otherwise it uses Photon RPCs that are relayed through
 * TransOnlineMessageToObject and filtered by peer id. While connected, a coroutine streams the
 * local player's state every 0.01 s, and the server also streams the game state. Receivers match
 * each packet by id into fixed slots of three parallel arrays. Each frame, Update ages those
 * slots, elects a server, syncs the round clock and builds remote avatars from the slots. World
 * events raised through CRSynEvent are forwarded by clients to the server as '@'-separated
 * strings, and the server applies them itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
public class CRMultiplayerManager : Photon.MonoBehaviour  {
	/// <summary>
	/// Set in Awake and cleared in OnDisable; OnDestroy clears it only if it still points at this
	/// component.
	/// </summary>
	public static CRMultiplayerManager mInstance = null;

	public string mVersion = "1.0";

	public GameObject copPrefab;
	public GameObject robberPrefab;

	/// <summary>
	/// Sizes otherPlayersInfoList, otherPlayerObject and otherPlayerTimeOutCount; index i in all
	/// three describes the same remote player.
	/// </summary>
	public static int CR_MAX_PLAYER_NUM = 20;
	/// <summary>
	/// Counted in frames, not seconds, so the real timeout depends on frame rate; at 60 fps 300
	/// frames is 5 seconds.
	/// </summary>
	private const int CR_TIME_OUT_COUNT = 300;
	/// <summary>
	/// 15 * 60 = 900 seconds per round.
	/// </summary>
	public static float CR_MAX_GAME_ROUND_TIME = 15 * 60;
	/// <summary>
	/// Time.time when the local round clock began; SynGameRoundTimeLocal keeps moving it forward
	/// until the entrance door is closed and the player is in game.
	/// </summary>
	private float mGameRoundTimeStart;
	
	public CRPlayerInfo myPlayerInfo = new CRPlayerInfo();
	/// <summary>
	/// The code treats a slot whose mId is the string "null" as free; AddPlayer,
	/// UpdateOtherPlayersObject and the timeout loop all test for it.
	/// </summary>
	public CRPlayerInfo[] otherPlayersInfoList = new CRPlayerInfo[CR_MAX_PLAYER_NUM];
	public GameObject mLobbyPanel;
	
	public GameObject myPlayerObj;
	/// <summary>
	/// Avatar spawned for slot i, or null when that slot has none yet.
	/// </summary>
	private GameObject[] otherPlayerObject = new GameObject[CR_MAX_PLAYER_NUM];

	public CRGameInfo myGameInfo;
	
	/// <summary>
	/// Seconds left in the round, never below 0 once SynGameRoundTimeLocal has run.
	/// </summary>
	public float mGameRoundTimeRest = CR_MAX_GAME_ROUND_TIME;
	/// <summary>
	/// Frames since the last packet from each slot; OtherPlayersInfoToLocation resets it and
	/// TimeOutCheckLoop raises it.
	/// </summary>
	private int [] otherPlayerTimeOutCount = new int[CR_MAX_PLAYER_NUM]; 

	public List<string> mMessageList = new List<string>();
	/// <summary>
	/// Holds the string "null" until a server is known, and every client-side forwarder checks for
	/// that value before sending.
	/// </summary>
	public string serverPeerId = "null";
	
	public List<long> mExistPlayerList = new List<long>();

	public CRMultiMode multiplayerMode;
	/// <summary>
	/// Ensures only one SendMyPlayerInfoToPeer coroutine runs; Refresh, StopSynAction and the last
	/// disconnect set it back to false.
	/// </summary>
	private bool keepSendingFlag = false;

	/// <summary>
	/// When true, OnDisable leaves the GameKit session open.
	/// </summary>
	public bool isRestartNewRound = false;

	public void Awake() {
		mInstance = this;	
		Init();
	}
	
	/// <summary>
	/// Resets every slot and the round sentinels; it must run before any slot is read, which Awake
	/// guarantees.
	/// </summary>
	void Init() {
		serverPeerId = "null";
		for (int i = 0; i < CR_MAX_PLAYER_NUM; i++) {
			otherPlayersInfoList[i] = new CRPlayerInfo();
			otherPlayerObject[i] = null;
			otherPlayerTimeOutCount[i] = 0;
		}

		// Both spawn objects must exist in the scene; if GameObject.Find returns null, reading
		// .transform throws here.
		mInstructionRoomPosition = GameObject.Find("SpawnPosition/InstructionRoomPosition").transform.position;
		mInitCopPosition = GameObject.Find("SpawnPosition/PositionCop").transform.position;
		mAutoSelectServer = true;
		// 255 is the "not decided" value: SynGameRoundTimeLocal grants the timeout win only while
		// mWinOrLose is 255, and a door value of 255 is not Close, so the round clock stays
		// stopped.
		mEDoorOpenOrClose = 255;
		mWinOrLose = 255;
	}

	/// <summary>
	/// Subscribes to the GameKit events, then Refresh opens a fresh session before the world events
	/// are hooked up.
	/// </summary>
	public void Start () {
		GameKitManager.peerConnected += onPeerConnected;
		GameKitManager.peerDisconnected += onPeerDisconnect;
		GameKitManager.peerPickerCancelled += onPeerPickerCanceled;
		GameKitManager.peerBecameAvailable += peerBecameAvailable;
		GameKitManager.peerBecameUnavailable += peerBecameUnavailable;
		GameKitManager.receivedConnectionRequestFromPeer += receivedConnectionRequestFromPeer;
		GameKitManager.peerConnectedForVoiceChat += onPeerConnectedForVoiceChat;
		GameKitManager.peerDisconnectedFromVoiceChat += onPeerDisconnectedFromVoiceChat;

		Refresh();

		CRSynEvent.OnValveEnable += OnValveEnableProcess;
		CRSynEvent.OnValveKnock += OnValveKnockProcess; 
		CRSynEvent.OnLadderEnable += OnLadderEnableProcess;
		CRSynEvent.OnPropBoxOpen += OnPropBoxOpenProcess;
		CRSynEvent.OnPropCreate += OnPropCreateProcess;
		CRSynEvent.OnPropDestroy += OnPropDestroyRequest;
	}
	
	/// <summary>
	/// Undoes every subscription made in Start, and closes the GameKit session in Online mode
	/// unless a new round is being started.
	/// </summary>
	public void OnDisable() {
		GameKitManager.peerConnected -= onPeerConnected;
		GameKitManager.peerDisconnected -= onPeerDisconnect;
		GameKitManager.peerPickerCancelled -= onPeerPickerCanceled;
		GameKitManager.peerBecameAvailable -= peerBecameAvailable;
		GameKitManager.peerBecameUnavailable -= peerBecameUnavailable;
		GameKitManager.receivedConnectionRequestFromPeer -= receivedConnectionRequestFromPeer;
		GameKitManager.peerConnectedForVoiceChat -= onPeerConnectedForVoiceChat;
		GameKitManager.peerDisconnectedFromVoiceChat -= onPeerDisconnectedFromVoiceChat;
		mInstance = null;
		if (multiplayerMode == CRMultiMode.Online) {
			if (GameKitManager.isConnected() && !isRestartNewRound) {
				GameKitBinding.invalidateSession();
			}
		}
		StopAllCoroutines();

		CRSynEvent.OnValveEnable -= OnValveEnableProcess;
		CRSynEvent.OnValveKnock -= OnValveKnockProcess;
		CRSynEvent.OnLadderEnable -= OnLadderEnableProcess;
		CRSynEvent.OnPropBoxOpen -= OnPropBoxOpenProcess;
		CRSynEvent.OnPropCreate -= OnPropCreateProcess;
		CRSynEvent.OnPropDestroy -= OnPropDestroyRequest;
	}

	/// <summary>
	/// Clients forward the event to the server as "valveId@playerId" and drop it if no server is
	/// known yet; the server applies it to its own world.
	/// </summary>
	private void OnValveEnableProcess(CRValveID vId)
	{
		if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client) {
			string[] peerIds = new string[] { serverPeerId };
			if (serverPeerId != "null") {
				sendMessageToPeersAdapt(peerIds, name, "OnValveEnableProcessStr", (((int)vId).ToString() + '@' + myPlayerInfo.mId), false);
			}
		} else {
			// Only the first dynamic valve with this id is made visible.
			foreach (CRValve dv in myGameInfo.dynamicValves) {
				if (dv.m_ValveID == vId) {
					dv.isVisible = true;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Called by name through SendMessage; for "3@42" only the first segment is used, so valve 3 is
	/// handled.
	/// </summary>
	private void OnValveEnableProcessStr(string param)
	{
		string[] paramSegments = param.Split('@');
		OnValveEnableProcess((CRValveID)int.Parse(paramSegments[0]));
	}

	private void OnValveKnockProcess(CRValveID vId)
	{
		if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client) {
			Debug.Log("begin OnValveKnockProcess client");
			string[] peerIds = new string[] { serverPeerId };
			if (serverPeerId != "null") {
				Debug.Log("serverPeerId: "+serverPeerId+"myPlayerInfo: "+myPlayerInfo);
				sendMessageToPeersAdapt(peerIds, name, "OnValveKnockProcessStr", (((int)vId).ToString() + '@' + myPlayerInfo.mId), false);
				Debug.Log("end OnValveKnockProcess client");
			}
		} else {
			// Static valves are searched before dynamic ones, and the first match wins.
			foreach (CRValve sv in myGameInfo.staticValves) {
				if (sv.m_ValveID == vId) {
					sv.SetDoorValveState();
					return;
				}
			}
			
			foreach (CRValve dv in myGameInfo.dynamicValves) {
				if (dv.m_ValveID == vId) {
					dv.SetDoorValveState();
					return;
				}
			}
		}
	}

	private void OnValveKnockProcessStr(string param)
	{
		Debug.Log("begin aaaaaOnValveKnockProcess");
		string[] paramSegments = param.Split('@');
		OnValveKnockProcess((CRValveID)int.Parse(paramSegments[0]));
		Debug.Log("end aaaaaOnValveKnockProcess");
	}

	private void OnLadderEnableProcess(CRLadderID lId)
	{
		if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client) {
			string[] peerIds = new string[] { serverPeerId };
			if (serverPeerId != "null") {
				sendMessageToPeersAdapt(peerIds, name, "OnLadderEnableProcessStr", (((int)lId).ToString() + '@' + myPlayerInfo.mId), false);
			}
		} else {
			foreach (CRLadder dl in myGameInfo.dynamicLadders) {
				if (dl.m_LadderID == lId) {
					dl.isVisible = true;
					return;
				}
			}
		}
	}
	
	private void OnLadderEnableProcessStr(string param)
	{
		string[] paramSegments = param.Split('@');
		OnLadderEnableProcess((CRLadderID)int.Parse(paramSegments[0]));
	}

	/// <summary>
	/// On the server, the box generates its prop before it is marked Died.
	/// </summary>
	private void OnPropBoxOpenProcess(CRPropBoxID pbId)
	{
		if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client) {
			string[] peerIds = new string[] { serverPeerId };
			if (serverPeerId != "null") {
				sendMessageToPeersAdapt(peerIds, name, "OnPropBoxOpenProcessStr", (((int)pbId).ToString() + '@' + myPlayerInfo.mId), false);
			}
		} else {
			foreach (CRPropBox pb in myGameInfo.probBoxs) {
				if (pb.PropBoxID == pbId) {
					pb.GenProp();
					pb.PropBoxLifeState = CRLifeState.Died;
					return;
				}
			}
		}
	}
	
	private void OnPropBoxOpenProcessStr(string param)
	{
		string[] paramSegments = param.Split('@');
		OnPropBoxOpenProcess((CRPropBoxID)int.Parse(paramSegments[0]));
	}

	/// <summary>
	/// A client sends the type and position to the server and destroys its local copy, so only the
	/// server keeps the registered prop. The server gives each prop a dynamic index, and peers use
	/// that index to name the prop later.
	/// </summary>
	private void OnPropCreateProcess(CRProp prop)
	{
		if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client) {
			Debug.Log("client: begin OnPropCreateProcess");
			string[] peerIds = new string[] { serverPeerId };
			if (serverPeerId != "null") {
				// The invariant culture and "R" format make the position parse back the same on
				// every locale, for example "2@(1.5, 0, -2.25)@42".
				sendMessageToPeersAdapt(peerIds, name, "OnPropCreateProcessStr", (((int)prop.m_Proptype).ToString() + '@' + string.Format(CultureInfo.InvariantCulture, "({0:R}, {1:R}, {2:R})", prop.transform.position.x, prop.transform.position.y, prop.transform.position.z) + '@' + myPlayerInfo.mId), false);
			}
			Destroy(prop.gameObject);
			Debug.Log("client: end OnPropCreateProcess");
		} else {
			// Post-increment: with the counter at 4 this prop gets index 4 and the counter becomes
			// 5.
			prop.m_DynamicIndex = myGameInfo.PropDynamicIndexCount++;
			myGameInfo.props.Add(prop);
		}
	}

	private void OnPropCreateProcessStr(string param)
	{
		Debug.Log("begin OnPropCreateProcessStr");
		string[] paramSegments = param.Split('@');
		CRPropType pType = (CRPropType)int.Parse(paramSegments[0]);
		// From "2@(1.5, 0, -2.25)@42", segment 1 is cut to "1.5, 0, -2.25" and split on commas;
		// the leading spaces are accepted by float.Parse under its default number styles.
		string[] vec3Segments = paramSegments[1].Split('(')[1].Split(')')[0].Split(',');
		Vector3 pPos = new Vector3(float.Parse(vec3Segments[0], CultureInfo.InvariantCulture), float.Parse(vec3Segments[1], CultureInfo.InvariantCulture), float.Parse(vec3Segments[2], CultureInfo.InvariantCulture));
		// CreateAPropObj builds the object, and the same handler then registers it, on the server
		// side.
		OnPropCreateProcess(myGameInfo.CreateAPropObj(pType, pPos));

		Debug.Log("end OnPropCreateProcessStr");
	}

	/// <summary>
	/// Clients send only the prop's dynamic index, because that is how the server finds its own
	/// copy; the server removes the prop from the list before destroying its object.
	/// </summary>
	private void OnPropDestroyRequest(CRProp prop)
	{
		if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client) {
			Debug.Log("client: begin OnPropDestroyRequest");
			string[] peerIds = new string[] { serverPeerId };
			if (serverPeerId != "null") {
				Debug.Log("****************myPlayerInfo.mId: "+myPlayerInfo.mId+", serverPeerId: "+serverPeerId);
				sendMessageToPeersAdapt(peerIds, name, "OnPropDestroyRequestStr", (prop.m_DynamicIndex.ToString() + '@' + myPlayerInfo.mId), false);
				Debug.Log("client: end OnPropDestroyRequest");
			}
		} else {
			if (prop != null) {
				myGameInfo.props.Remove(prop);
				Destroy(prop.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Searches the server's props by dynamic index, and does nothing if none matches.
	/// </summary>
	private void OnPropDestroyRequestStr(string param)
	{
		Debug.Log("begin OnPropDestroyRequestStr");
		string[] paramSegments = param.Split('@');

		Debug.Log("myGameInfo.props: " + myGameInfo.props.Count);
		foreach (CRProp p in myGameInfo.props) {
			if (int.Parse(paramSegments[0]) == p.m_DynamicIndex) {
				Debug.Log("prop.m_DynamicIndex: " + p.m_DynamicIndex);
				OnPropDestroyRequest(p);
				// Returning right after the removal matters, because a foreach over a list that
				// has just changed would throw on its next step.
				return;
			}
		}
		Debug.Log("end OnPropDestroyRequestStr");
	}
	
	void receivedConnectionRequestFromPeer(string peerId) {
		Debug.Log("receivedConnectionRequestFromPeer: " + peerId);
	}
	
	void peerBecameAvailable(string peerId) {
		Debug.Log("peerBecameAvailable: " + peerId);
	}
	
	void peerBecameUnavailable(string peerId) {
		Debug.Log("peerBecameUnavailable: " + peerId);
	}
	
	/// <summary>
	/// The keepalive stream starts only on the first connection; later peers join the one running
	/// coroutine.
	/// </summary>
	public void onPeerConnected(string peerId) {
		// let the logs know we fired
		Debug.Log("PeerConnected event fired with peerId: " + peerId);
		AddPlayer(peerId);
		// if we have not yet started sending keepalives, start
		if (!keepSendingFlag) {
			keepSendingFlag = true;
			StartCoroutine(SendMyPlayerInfoToPeer());
		}
	}
	
	/// <summary>
	/// Frees the slot first, stops streaming only once no connection is left, then checks whether
	/// the lost peer was the server.
	/// </summary>
	public void onPeerDisconnect(string peerId) {
		// let the logs know we fired
		Debug.Log("PeerDisconnected event fired with peerId: " + peerId);
		
		RemovePlayer(peerId);
		if (!GameKitManager.isConnected()) {
			// stop keepalives
			StopAllCoroutines();
			keepSendingFlag = false;
		}
		ServerDisconnet(peerId);
	}

	/// <summary>
	/// If the departed peer was the server and a round is running, robbers are sent a win and the
	/// cop a loss.
	/// </summary>
	public void ServerDisconnet(string peerId) {
		Debug.Log("ServerDisconnet begin");
		if(serverPeerId==peerId) {	//server disconnect
			Debug.Log("ServerDisconnet end");
			if (CRGame.mInstance.m_Gamestate == CRGameState.InGame) {
				mInstance.SetRobberWinOrLoseState(true);
				mInstance.SetCopWinOrLoseState(false);
				// The server left, so this player is a robber, and no message reaches its sender.
				mWinOrLose = 0;
			}
		}
	}

	public void onPeerPickerCanceled() {
		Debug.Log("PeerPickerCancelled event fired ");
	}

	
	// fired when a peer connects for voice chat
	public void onPeerConnectedForVoiceChat( string peerId ) {
		Debug.Log( "Peer connected for voice chat: " + peerId );
	}
	
	
	// fired when a peer disconnects from voice chat
	public void onPeerDisconnectedFromVoiceChat( string peerId ) {
		Debug.Log( "Peer disconnected from voice chat: " + peerId );
	}
	
	/// <summary>
	/// Sends are unreliable and go through GameKitBinding.sendData whatever multiplayerMode is. The
	/// target method names must match OtherPlayersInfoToLocation and ServerGameInfoToLocation.
	/// WaitForSeconds resumes on a frame, so in practice this sends at most once per frame. The
	/// loop ends by itself when the connection drops.
	/// </summary>
	public IEnumerator SendMyPlayerInfoToPeer() {
		while(GameKitManager.isConnected()) {	//call every 0.01s when connected
			//send my player info to peer by call OtherPlayersInfoToLocation	note!!!
			GameKitBinding.sendData("CRMultiplayerManager", "OtherPlayersInfoToLocation", myPlayerInfo.ParsePlayerInfoToString(), false);
			if (myPlayerInfo.mServerOrClient == CRServerOrClient.Server) {
				GameKitBinding.sendData("CRMultiplayerManager", "ServerGameInfoToLocation", myGameInfo.ParseGameInfoToString(), false);
			}
			yield return new WaitForSeconds(0.01f);
		}
	}

	void OnDestroy() {
		if (mInstance == this) {
			mInstance = null;
		}
	}

	//receive info from network player
	public void OtherPlayersInfoToLocation(string param)
	{
		// Packets from an id that holds no slot are ignored; a match refreshes that slot and
		// resets its timeout count.
		string paramOtherPlayerId = CRPlayerInfo.ParsePlayerIdFromString(param);
		for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
			if (otherPlayersInfoList[i].mId == paramOtherPlayerId) {
				otherPlayersInfoList[i].ParseStringToPlayerInfo(param);
				otherPlayerTimeOutCount[i] = 0;

				return;
			} 
		}
	}

	public void ServerGameInfoToLocation(string param)
	{
		// Overwrites the whole local game info with the server's snapshot.
		myGameInfo.ParseStringToGameInfo(param);
	}

	//modify player info list
	public void AddPlayer(string peerId) {
		// add the player to the network list if they don't exist
		for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
			if (otherPlayersInfoList[i].mId == "null") {
				otherPlayersInfoList[i] = new CRPlayerInfo(peerId);
				mMessageList.Add("New Player(id-" + peerId + ") Connected!");
				return;
			}
		}
	}
	
	/// <summary>
	/// Clears only the first slot holding this id, and an unknown id changes nothing.
	/// </summary>
	public void RemovePlayer(string peerId) {
		// remove the player from the network list
		for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
			if (otherPlayersInfoList[i].mId == peerId) {
				mMessageList.Add(otherPlayersInfoList[i].mNickName + " Disconnected!");
				mMessageList.Add(otherPlayersInfoList[i].mNickName + " Leave Game!");
				otherPlayersInfoList[i] = new CRPlayerInfo();
				return;
			}
		}
	}
	
	
	//complete connection: part1
	public void Refresh() {
		// The old session is torn down before mode and auto-connect are set and a new one is
		// created.
		GameKitBinding.invalidateSession();
		
		GameKitBinding.setSessionMode(GameKitSessionMode.Peer);
		GameKitBinding.setAutoConnectPeers(true);
		
		// The session id is chosen by scene name, so only players in the same scene share a
		// session.
		if (Application.loadedLevelName == "FreeRun3") {
			GameKitBinding.initializeSessionForOnlineOnly("13141001003", GameKitBinding.getPeerId());
		} else if (Application.loadedLevelName == "FreeRun4") {
			GameKitBinding.initializeSessionForOnlineOnly("13141001004", GameKitBinding.getPeerId());
		} else {
			GameKitBinding.initializeSessionForOnlineOnly("13141001099", GameKitBinding.getPeerId());
		}
		InitMyPlayerInfo();
		
		// Cleared so that the next onPeerConnected starts a new stream.
		keepSendingFlag = false;
	}

	//complete connection: part2:MyPlayerInfo
	public void InitMyPlayerInfo() {
		// Swaps the field's default instance for the component on myPlayerObj, so myPlayerObj must
		// be assigned before Start.
		myPlayerInfo = myPlayerObj.GetComponent<CRPlayerInfo>();

		myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
		myPlayerInfo.mId = GameKitBinding.getPeerId();
		myPlayerInfo.mNickName = GetMyNickName();
	}

	//2-1. update myplayer object
	public void UpdateMyPlayerInfo() {
	}

	//2-2 create | destroy | update other player object
	public void UpdateOtherPlayersObject() {
		// Nothing is spawned until the local player is in game.
		if (myPlayerInfo.mConnnectStatus != CRConnectStatus.InGame) {
			return;
		}
		
		for(int i=0; i<CR_MAX_PLAYER_NUM; ++i) {		
			//0. destroy other player who has change their team
			if(otherPlayerObject[i] != null && otherPlayersInfoList[i].mId != "null" && !otherPlayerObject[i].name.Contains(otherPlayersInfoList[i].mTeam.ToString())) {
				Destroy(otherPlayerObject[i]);
				otherPlayerObject[i] = null;
				break;
			}
			
			//1. update the otherplayer information
			if(otherPlayerObject[i] != null && otherPlayersInfoList[i].mId != "null") {
				otherPlayerObject[i].GetComponent<CRPlayerInfo>().UpdateMySelf(otherPlayersInfoList[i]);
			}
			
			//2. create the otherplayer object when there is a newly online player
			if(otherPlayersInfoList[i].mId != "null" && otherPlayerObject[i] == null && otherPlayersInfoList[i].mConnnectStatus == CRConnectStatus.InGame) {	//create other player object
				if(otherPlayersInfoList[i].mTeam == CRTeamType.Cop) {
					// The avatar starts at the last reported position and rotation of that player.
					otherPlayerObject[i] = Instantiate(copPrefab, otherPlayersInfoList[i].mPosition, otherPlayersInfoList[i].mBodyRotation) as GameObject;
				} else if (otherPlayersInfoList[i].mTeam == CRTeamType.Robber) {
					otherPlayerObject[i] = Instantiate(robberPrefab, otherPlayersInfoList[i].mPosition, otherPlayersInfoList[i].mBodyRotation) as GameObject;
				}
				mMessageList.Add(otherPlayersInfoList[i].mNickName + " Enter Game!");
				otherPlayerObject[i].GetComponent<CRPlayerInfo>().UpdateMySelf(otherPlayersInfoList[i]);
			}
			
			//3. destroy other player object when they left the game
			if(otherPlayersInfoList[i].mId == "null" && otherPlayerObject[i] != null) {		//destroy other player object
				Destroy(otherPlayerObject[i]);
				otherPlayerObject[i] = null;
			}			
		}
	}

	/// <summary>
	/// Example: a slot that gets no packet reaches 300 on its 300th frame, RemovePlayer frees it,
	/// and its count returns to 0. Free slots are not counted.
	/// </summary>
	public void TimeOutCheckLoop() {
		for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
			if (otherPlayersInfoList[i].mId != "null") {
				otherPlayerTimeOutCount[i]++;
			}
			if (otherPlayerTimeOutCount[i] >= CR_TIME_OUT_COUNT) {
				RemovePlayer(otherPlayersInfoList[i].mId);
				otherPlayerTimeOutCount[i] = 0;
			}
		}
	}

	[RPC]
	public void AddMessageOnline(string msg) {
		mMessageList.Add(msg);
	}

	/// <summary>
	/// Adds the message locally, then sends it through GameKit in Online mode, or to the other
	/// Photon players if connected; otherwise it stays local.
	/// </summary>
	public void BroadcastMessageOnline(string msg) {
		mMessageList.Add(msg);
		if (multiplayerMode == CRMultiMode.Online) {
			GameKitBinding.sendData(name, "AddMessageOnline", msg, false);
		} else if (PhotonNetwork.connected) {
			photonView.RPC("AddMessageOnline", PhotonTargets.Others, msg);
		}
	}

	/// <summary>
	/// The clock runs only while the entrance door is closed. The shared round time is the largest
	/// time any player reports. For example, my 100 s against someone's 250 s gives 900 - 250 = 650
	/// s left. Writing that maximum back into myPlayerInfo spreads it to the peers through the
	/// stream.
	/// </summary>
	public void SynGameRoundTimeLocal() {
		if (mEDoorOpenOrClose == (int)EDoorOpenOrClose.Close) {
			if (myPlayerInfo.mConnnectStatus != CRConnectStatus.InGame) {
				myPlayerInfo.mGameRoundTime = 0;
				mGameRoundTimeStart = Time.time;
			} else {
				myPlayerInfo.mGameRoundTime = Time.time - mGameRoundTimeStart;
			}
			
			float maxGameRoundTime = 0;
			for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
				maxGameRoundTime = Mathf.Max(maxGameRoundTime, otherPlayersInfoList[i].mGameRoundTime);
			}
			
			maxGameRoundTime = Mathf.Max(maxGameRoundTime, myPlayerInfo.mGameRoundTime);
			mGameRoundTimeRest = CR_MAX_GAME_ROUND_TIME - maxGameRoundTime;
			myPlayerInfo.mGameRoundTime = maxGameRoundTime;
			// Once mWinOrLose leaves 255 the timeout branch cannot fire again.
			if (mGameRoundTimeRest <= 0) {
				mGameRoundTimeRest = 0;
				// Time out: the server (the cop) wins, once, and tells the robbers they lost.
				if (mWinOrLose == 255 && myPlayerInfo.mServerOrClient == CRServerOrClient.Server) {
					SetCopWinOrLoseState(true);
					SetRobberWinOrLoseState(false);
					mWinOrLose = 0;
				}
			}
		} else {
			mGameRoundTimeStart = Time.time;
		}
	}

	public void SetMyNickName(string nickName)
	{
		myPlayerInfo.mNickName = nickName;
		// Persisted, so GetMyNickName returns it in later sessions; "New Player" is returned when
		// none is saved.
		PlayerPrefs.SetString("LocalMultiplayerNickName", nickName);
	}

	public string GetMyNickName()
	{
		return PlayerPrefs.GetString("LocalMultiplayerNickName", "New Player");
	}

	[RPC]
	public void SetServerPlayer(string id) {
		if (id == myPlayerInfo.mId) {
			myPlayerInfo.mServerOrClient = CRServerOrClient.Server;
			myPlayerInfo.mTeam = CRTeamType.Cop;
		} else {
			myPlayerInfo.mServerOrClient = CRServerOrClient.Client;
			myPlayerInfo.mTeam = CRTeamType.Robber;
		}
		serverPeerId = id;
	}

	[RPC]
	public void SetRobberWinOrLose(string strwinorlose) {
		if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber) {
			if (strwinorlose == "win") {
				Debug.Log("set robber win");
				mWinOrLose = 0;
			} else if (strwinorlose == "lose") {
				Debug.Log("set robber lose");
				mWinOrLose = 1;
			}
		}
	}

	[RPC]
	public void SetCopWinOrLose(string strwinorlose) {
		if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop) {
			if (strwinorlose == "win") {
				Debug.Log("set cop win");
				mWinOrLose = 0;
			} else if (strwinorlose == "lose") {
				Debug.Log("set cop lose");
				mWinOrLose = 1;
			}
		}
	}
	

	[RPC]
	public void SetEntranceDoorOpenOrClose(string strdoorstate) {
		mEDoorOpenOrClose = (int)EDoorOpenOrClose.Close;
		Debug.Log("set other mEDoorOpenOrClose 1");
	}
	/// <summary>
	/// The argument is ignored; every known id, including our own, is told to close, and the door
	/// is closed locally as well.
	/// </summary>
	public void SetEntranceDoorState(bool bopenorclose) {
		List<string> tmpPlayerList = GetTmpPlayerList();
		string [] peerIds = new string [tmpPlayerList.Count];
		tmpPlayerList.CopyTo(peerIds);
		sendMessageToPeersAdapt(peerIds, name, "SetEntranceDoorOpenOrClose", "null", false);
		mEDoorOpenOrClose = (int)EDoorOpenOrClose.Close;
		Debug.Log("set mEDoorOpenOrClose 1");
	}

	/// <summary>
	/// One buffer is shared by GetTmpPlayerList, SetRobberWinOrLoseState and
	/// ServerPlayerAutoSelect, so a returned list is overwritten by the next call to any of them;
	/// SetEntranceDoorState copies it into an array at once.
	/// </summary>
	private List<string> tmpPlayerList = new List<string>();
	public List<string> GetTmpPlayerList() {
		tmpPlayerList.Clear();
		for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
			if (otherPlayersInfoList[i].mId != "null") {
				tmpPlayerList.Add(otherPlayersInfoList[i].mId);
			}
		}
		if (myPlayerInfo.mId != string.Empty) {
			tmpPlayerList.Add(myPlayerInfo.mId);
		}
		return tmpPlayerList;
	}
	
	
	/// <summary>
	/// Addresses every known robber, plus ourselves if we are one; receivers check their own player
	/// type again.
	/// </summary>
	public void SetRobberWinOrLoseState(bool bwinorlose) {
		tmpPlayerList.Clear();
		for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
			if (otherPlayersInfoList[i].mId != "null" && otherPlayersInfoList[i].mTeam == CRTeamType.Robber) {
				tmpPlayerList.Add(otherPlayersInfoList[i].mId);
			}
		}
		if (myPlayerInfo.mId != string.Empty && myPlayerInfo.mTeam == CRTeamType.Robber) {
			tmpPlayerList.Add(myPlayerInfo.mId);	
		}

		string [] peerIds = new string [tmpPlayerList.Count];
		tmpPlayerList.CopyTo(peerIds);
		if (bwinorlose) {
			sendMessageToPeersAdapt(peerIds, name, "SetRobberWinOrLose", "win", false);
		} else {
			sendMessageToPeersAdapt(peerIds, name, "SetRobberWinOrLose", "lose", false);
		}
	}

	/// <summary>
	/// Targets one cop: the first remote cop found, replaced by ourselves if we are the cop.
	/// </summary>
	public void SetCopWinOrLoseState(bool bwinorlose) {
		string copId = string.Empty;
		for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
			if (otherPlayersInfoList[i].mId != "null" && otherPlayersInfoList[i].mTeam == CRTeamType.Cop) {
				copId = otherPlayersInfoList[i].mId;
				break;
			}
		}
		if (myPlayerInfo.mId != string.Empty && myPlayerInfo.mTeam == CRTeamType.Cop) {
			copId = myPlayerInfo.mId;	
		}

		string [] peerIds = new string[]{copId};
		if (bwinorlose) {
			sendMessageToPeersAdapt(peerIds, name, "SetCopWinOrLose", "win", false);
		} else {
			sendMessageToPeersAdapt(peerIds, name, "SetCopWinOrLose", "lose", false);
		}
	}

	/// <summary>
	/// Election runs every frame while this is true; it becomes false once a role is settled.
	/// </summary>
	public bool mAutoSelectServer = true;

	/// <summary>
	/// 255 means undecided, 0 means won and 1 means lost, as set by the win/lose handlers.
	/// </summary>
	public int mWinOrLose = 255;
	public int mEDoorOpenOrClose = 255;

	/// <summary>
	/// Ids are parsed as long, so peer ids must be numeric or long.Parse throws. If a remote slot
	/// already claims Server, we join as a robber client at once. Otherwise only the player with
	/// the smallest id picks a server at random and announces it reliably; everyone else waits.
	/// </summary>
	public void ServerPlayerAutoSelect() {
		if (!mAutoSelectServer) {
			return;
		}
		if (myPlayerInfo.mConnnectStatus != CRConnectStatus.InGame) {
			return;
		}
		
		long minPlayerId = long.MaxValue;
		if (myPlayerInfo.mId != "null" && myPlayerInfo.mId != string.Empty) {
			minPlayerId = long.Parse(myPlayerInfo.mId);
		} else {
			return;
		}

        tmpPlayerList.Clear();
		// Collects the remote ids and the smallest id together; the first slot that reports Server
		// ends the election for us.
		for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
			if (otherPlayersInfoList[i].mId != "null") {
				minPlayerId = System.Math.Min(minPlayerId, long.Parse(otherPlayersInfoList[i].mId));
                tmpPlayerList.Add(otherPlayersInfoList[i].mId);
				if (otherPlayersInfoList[i].mServerOrClient == CRServerOrClient.Server) {		//exist server will be a robber
					myPlayerInfo.mServerOrClient = CRServerOrClient.Client;
					myPlayerInfo.mTeam = CRTeamType.Robber;
					CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerRobber;
					CRPlayer.mInstance.InitProp();
					mEDoorOpenOrClose = (int)EDoorOpenOrClose.Open;

					mAutoSelectServer = false;
					serverPeerId = otherPlayersInfoList[i].mId;
					
					return;
				}
			}
		}
		
        Debug.Log("tmpPlayerList.Count: " + tmpPlayerList.Count);
        // With no remote player known there is no one to elect with, so the check repeats next
        // frame.
        if (tmpPlayerList.Count < 1)
        {
            Debug.Log("<3, not seclect server!");
            return;
        }
        Debug.Log("yyyyyyyyyyyyyyyyy");

		if (myPlayerInfo.mId != string.Empty) {
			tmpPlayerList.Add(myPlayerInfo.mId);

            // Example with ids 5, 9 and 12: only player 5 passes this test and decides for all
            // three.
            if (minPlayerId == long.Parse(myPlayerInfo.mId))
			{
	            // Random.Range with ints excludes the upper bound, so with 3 entries the index is
	            // 0, 1 or 2.
	            int index = Random.Range(0, tmpPlayerList.Count);
	            string playerId = tmpPlayerList[index];
	            if (playerId == myPlayerInfo.mId) {
					Debug.Log("____________________Set Server success!");
					myPlayerInfo.mServerOrClient = CRServerOrClient.Server;
					
					string [] peerIds = new string [tmpPlayerList.Count];
					tmpPlayerList.CopyTo(peerIds);
					// Announced reliably, and our own id is in the list too; on the Photon path
					// the sender is never a receiver.
					sendMessageToPeersAdapt(peerIds, name, "SetServerPlayer", playerId, true);
					
					myPlayerInfo.mTeam = CRTeamType.Cop;
					CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerCop;
					CRPlayer.mInstance.InitProp();
					mEDoorOpenOrClose = (int)EDoorOpenOrClose.Open;
	            } else {
					Debug.Log("____________________Set Client success!");
					myPlayerInfo.mServerOrClient = CRServerOrClient.Client;
					
					string [] peerIds = new string [tmpPlayerList.Count];
					tmpPlayerList.CopyTo(peerIds);
					sendMessageToPeersAdapt(peerIds, name, "SetServerPlayer", playerId, true);
					
					myPlayerInfo.mTeam = CRTeamType.Robber;
					CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerRobber;
					CRPlayer.mInstance.InitProp();
					mEDoorOpenOrClose = (int)EDoorOpenOrClose.Open;
	            }
	            serverPeerId = playerId;
	            mAutoSelectServer = false;
			} else {
				for (int i=0; i<CR_MAX_PLAYER_NUM; ++i) {
	                if (otherPlayersInfoList[i].mId != "null" && otherPlayersInfoList[i].mServerOrClient == CRServerOrClient.Server) {		//exist server will be a robber
	                    Debug.Log("1111");
						mAutoSelectServer = false;
						myPlayerInfo.mServerOrClient = CRServerOrClient.Client;
						CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerRobber;
						CRPlayer.mInstance.InitProp();
						mEDoorOpenOrClose = (int)EDoorOpenOrClose.Open;
						break;
					}
				}
	
				// Reached by a player that SetServerPlayer has already made Server; it completes
				// the cop setup and settles the election.
				if(myPlayerInfo.mServerOrClient == CRServerOrClient.Server) {
					Debug.Log("2222");
					myPlayerInfo.mTeam = CRTeamType.Cop;
					CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerCop;
					CRPlayer.mInstance.InitProp();

					mAutoSelectServer = false;
					mEDoorOpenOrClose = (int)EDoorOpenOrClose.Open;
					serverPeerId = myPlayerInfo.mId;
				}
			}
		}		
	}

	//adapt peer class
	public void sendMessageToPeersAdapt(string[] peerIds, string gameObjectStr, string method, string param, bool reliably) {
		if (multiplayerMode == CRMultiMode.Online) {
			GameKitBinding.sendMessageToPeers(peerIds, gameObjectStr, method, param, reliably);
		} else {
			photonView.RPC("TransOnlineMessageToObject", PhotonTargets.Others, peerIds, gameObjectStr, method, param, reliably);
		}
	}

	[RPC]
	public void TransOnlineMessageToObject(string[] peerIds, string gameObjectStr, string method, string param, bool reliably) {
		// Only listed players act; the target object is found by name, and a missing method is
		// ignored because of DontRequireReceiver.
		if (System.Array.IndexOf(peerIds, myPlayerInfo.mId) >= 0) {
			GameObject.Find(gameObjectStr).SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Stops the keepalive stream and any other coroutine, and lets the next connection start a new
	/// stream.
	/// </summary>
	public void StopSynAction() {
		StopAllCoroutines();
		keepSendingFlag = false;
	}

	private Vector3 mInstructionRoomPosition = Vector3.zero;
	private Vector3 mInitCopPosition = Vector3.zero;

	// Update is called once per frame
	void Update () {
		TimeOutCheckLoop();
		
		if (myPlayerInfo.mConnnectStatus == CRConnectStatus.WaitForOtherPlayers) {
			myPlayerInfo.mConnnectStatus = CRConnectStatus.InGame;
			mLobbyPanel.SetActive(false);
		}

		ServerPlayerAutoSelect();		

		SynGameRoundTimeLocal();
		UpdateOtherPlayersObject();
	}
}
