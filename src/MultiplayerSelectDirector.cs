/*
 * Drives the multiplayer map-select screen, switching among choice, local, WW and loading panels
 * and starting Photon rooms or local scenes. Buttons call the map-cycling, player-count and mode
 * methods, which edit the selected map, max players and curModeSet. The create, join and
 * quick-start methods then pass these to PhotonNetwork and start a timeout coroutine. Photon
 * callbacks either load the chosen map scene or show an error and return to the room list. The LWF
 * path skips networking and loads its map directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MultiplayerSelectDirector : Photon.MonoBehaviour {
	/// <summary>
	/// Upper bound for mWWMaxPlayersNum; WWMaxPlayersSub uses 2 as the lower bound.
	/// </summary>
	public const int MAX_PLAYER_NUM = 12;
	private const float mJoinTipsHoldTime = 3.0f;

	/// <summary>
	/// Points at the most recently enabled instance and is null while no instance is enabled.
	/// </summary>
	public static MultiplayerSelectDirector mInstance;
	
	/// <summary>
	/// Selected WW map name, loaded as a scene by OnJoinedRoom and sent as the "map" room property.
	/// Joining a room overwrites it with that room's map.
	/// </summary>
	public string mCurWWMapSelect = "FreeRun3_1";
	/// <summary>
	/// Max players for a created room, kept in 2..MAX_PLAYER_NUM by the add and sub methods and
	/// shown by Update.
	/// </summary>
	int mWWMaxPlayersNum = 8;
	/// <summary>
	/// Selected LWF map name, passed straight to Application.LoadLevel by StartLWFScene.
	/// </summary>
	public string mCurLWFMapSelect = "FreeRun3";
	
	public GameObject mUIRootChoice;
	public GameObject mUIRootLocal;
	public GameObject mUIRootWorldWide;
	public GameObject mUIRootLoading;
	public UILabel mLoadingLabel;
	public UILabel mTipsLabel;
	
//===========================================================
	public CNRConnectMenu connectMenu;
	public GameObject mRoomChoicePanel;
	public GameObject mRoomCreatePanel;
	public GameObject mRoomScrollViewRoot;
	/// <summary>
	/// Tweens that ResetAllTween rewinds on every panel switch.
	/// </summary>
	public TweenAlpha[] TweenAlphaObj;
	
	/// <summary>
	/// Indexed by map number minus 3 for WW maps (FreeRun3_1 is 0, FreeRun12_1 is 9). The LWF cycle
	/// reuses entries 0 to 4.
	/// </summary>
	public Texture2D[] mWWMapTexture;
	public UITexture mWWMapUITexture;
	
	public UILabel mMaxNumLabel;
	public string newRoomName;
	public UILabel mJoinTipsLabel;
	/// <summary>
	/// Seconds the current join tip has been shown. It is reset to 0 whenever a new tip is set, so
	/// each tip gets the full hold time.
	/// </summary>
	float mJoinTipsShowTimeCount = 0;
	
	public GameObject mModeCheckBoxSH;
	public GameObject mModeCheckBoxTDM;
	
	public MSD_SubSceneInWorldWide mCurWWSubScene;

//===========================================================
	public UITexture mLWFMapUITexture;
	
	/// <summary>
	/// Mode sent as the "mode" room property, as its integer value in string form.
	/// </summary>
	public GrowthGameModeTag curModeSet = GrowthGameModeTag.tTeamDeathMatch;
	
	void OnEnable()
	{
		mInstance = this;
	}
	
	void OnDisable()
	{
		// The instance is cleared on disable as well as destroy, so mInstance is null whenever
		// this screen is inactive; a newer instance is left in place.
		if( this == mInstance )
			mInstance = null;
	}
	
	void OnDestroy()
	{
		// This only clears the instance if it is still this object, so a newer instance that set
		// itself in OnEnable is left in place.
		if( this == mInstance )
		{
			mInstance = null;
		}
	}
	
	// Use this for initialization
	void Start () {
		// This runs before ToSubScene(Choice), so the Choice case's deactivation of
		// mRoomScrollViewRoot wins over the RoomChoice case's activation.
		ToSubSceneInWorldWide(MSD_SubSceneInWorldWide.RoomChoice);
		ToSubScene( MSD_SubScene.Choice );
		// Random.Range with int arguments excludes the upper bound, so the default name ends in
		// 111 to 998.
		if(UserDataController.GetMyRoomName()==string.Empty) UserDataController.SetMyRoomName("Room Name "+Random.Range(111,999));
		mLoadingLabel.text = "Loading...";
	}
	
	/// <summary>
	/// Returns true only for a listed map whose table allows the mode. Any other map name or mode
	/// gives false. Team deathmatch is allowed on all ten listed maps. Stronghold is allowed only
	/// on FreeRun6_1 and FreeRun8_1 through FreeRun12_1.
	/// </summary>
	public bool isCurMapSupportThisMode(GrowthGameModeTag mode)
	{
		bool result=false;
		switch(mCurWWMapSelect)
		{
		case "FreeRun3_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=false;	}
			break;
		case "FreeRun4_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=false;	}
			break;
		case "FreeRun5_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=false;	}
			break;
		case "FreeRun6_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=true;	}
			break;
		case "FreeRun7_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=false;	}
			break;
		case "FreeRun8_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=true;	}
			break;
		case "FreeRun9_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=true;	}
			break;
		case "FreeRun10_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=true;	}
			break;
		case "FreeRun11_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=true;	}
			break;
		case "FreeRun12_1":
			{	if(mode==GrowthGameModeTag.tTeamDeathMatch)	result=true;	else if(mode==GrowthGameModeTag.tStronghold)	result=true;	}
			break;
		default:
			break;
		}
		return result;
	}
	
	public void WWResetModeCheckBox()
	{
		// If the map lacks Stronghold, the mode is forced back to team deathmatch, and its checkbox
		// shows it. Otherwise a hidden checkbox could leave an unsupported mode selected for the new room.
		if(isCurMapSupportThisMode(GrowthGameModeTag.tStronghold))
		{	mModeCheckBoxSH.SetActive(true);	}
		else	
		{	curModeSet = GrowthGameModeTag.tTeamDeathMatch; 	mModeCheckBoxSH.SetActive(false);	mModeCheckBoxTDM.GetComponent<UICheckbox>().isChecked = true;}
		
		// For every listed map this is true, so the team deathmatch checkbox stays visible. An
		// unlisted map hides both checkboxes.
		if(isCurMapSupportThisMode(GrowthGameModeTag.tTeamDeathMatch))
		{	mModeCheckBoxTDM.SetActive(true);}
		else
		{	mModeCheckBoxTDM.SetActive(false);}
	}
	
	public void ResetAllTween()
	{
		for(int i=0; i<TweenAlphaObj.Length; ++i)
		{
			TweenAlphaObj[i].Reset();
		}
	}
	
	public void SwitchToMode(GrowthGameModeTag mode)
	{
		curModeSet = mode;
	}
	
	/// <summary>
	/// Activates exactly one of the four UI roots. The room scroll view is shown only in WorldWide.
	/// </summary>
	public void ToSubScene( MSD_SubScene subS )
	{
		ResetAllTween();
		
		switch ( subS )
		{
		case MSD_SubScene.Choice:
			{
				// Returning to the choice screen drops any Photon connection and clears room
				// objects, so a later WW entry starts from a fresh room list.
				if(PhotonNetwork.connected)	PhotonNetwork.Disconnect();
				
				if(connectMenu!=null)
				{
					connectMenu.RemoveAllRoomObjs();	
					connectMenu.ResetViewCameraPos();
				}
				mUIRootChoice.SetActive( true );
				mUIRootLocal.SetActive( false );
				mUIRootWorldWide.SetActive( false );
				mUIRootLoading.SetActive( false );
				mRoomScrollViewRoot.SetActive( false );
			}		
			break;
		case MSD_SubScene.Local:
			{
				mUIRootChoice.SetActive( false );
				mUIRootLocal.SetActive( true );
				mUIRootWorldWide.SetActive( false );
				mUIRootLoading.SetActive( false );
				mRoomScrollViewRoot.SetActive( false );
			}		
			break;
		case MSD_SubScene.WorldWide:
			{
				mUIRootChoice.SetActive( false );
				mUIRootLocal.SetActive( false );
				mUIRootWorldWide.SetActive( true );
				mUIRootLoading.SetActive( false );
				mRoomScrollViewRoot.SetActive( true );
			}		
			break;	
		case MSD_SubScene.Loading:
			{
				// A new tip is chosen each time the loading screen opens.
				mTipsLabel.text = UserDataController.GetRandomTips();
				mUIRootChoice.SetActive( false );
				mUIRootLocal.SetActive( false );
				mUIRootWorldWide.SetActive( false );
				mUIRootLoading.SetActive( true );
				mRoomScrollViewRoot.SetActive( false );
			}		
			break;
		}
	}
	
	/// <summary>
	/// Switches the panels inside the WW root and records the current panel in mCurWWSubScene.
	/// </summary>
	public void ToSubSceneInWorldWide( MSD_SubSceneInWorldWide subS )
	{
		ResetAllTween();
		switch ( subS )
		{
		case MSD_SubSceneInWorldWide.RoomChoice:
			{
				mRoomChoicePanel.SetActive( true );
				mRoomScrollViewRoot.SetActive( true );
				mRoomCreatePanel.SetActive( false );
				mCurWWSubScene = MSD_SubSceneInWorldWide.RoomChoice;
			}		
			break;
		case MSD_SubSceneInWorldWide.RoomCreate:
			{
				if(connectMenu!=null)
				{
					connectMenu.RemoveAllRoomObjs();
					connectMenu.ResetViewCameraPos();
				}
				
				// Room objects are already cleared at this point. When offline, the method returns
				// before switching panels, so the choice panel and mCurWWSubScene stay unchanged.
				if(PhotonNetwork.connected==false)
				{
					return;
				}
				
				mRoomChoicePanel.SetActive( false );
				mRoomScrollViewRoot.SetActive( false );
				mRoomCreatePanel.SetActive( true );
				mCurWWSubScene = MSD_SubSceneInWorldWide.RoomCreate;
				// Runs after the panel switch so the checkboxes match the current map as soon as
				// the create panel opens.
				WWResetModeCheckBox();
			}		
			break;
		}
	}
	
	/// <summary>
	/// Steps through the ten WW maps in a loop, FreeRun12_1 wrapping to FreeRun3_1. For example,
	/// FreeRun9_1 becomes FreeRun10_1 with texture 7. An unknown name leaves the map unchanged but
	/// still resets the checkboxes.
	/// </summary>
	public void ToWWNextMap()
	{
		switch(mCurWWMapSelect)
		{
		case "FreeRun3_1":
			{	mCurWWMapSelect = "FreeRun4_1";		mWWMapUITexture.mainTexture = mWWMapTexture[1];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun4_1":
			{	mCurWWMapSelect = "FreeRun5_1";		mWWMapUITexture.mainTexture = mWWMapTexture[2];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun5_1":
			{	mCurWWMapSelect = "FreeRun6_1";		mWWMapUITexture.mainTexture = mWWMapTexture[3];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun6_1":
			{	mCurWWMapSelect = "FreeRun7_1";		mWWMapUITexture.mainTexture = mWWMapTexture[4];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun7_1":
			{	mCurWWMapSelect = "FreeRun8_1";		mWWMapUITexture.mainTexture = mWWMapTexture[5];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun8_1":
			{	mCurWWMapSelect = "FreeRun9_1";		mWWMapUITexture.mainTexture = mWWMapTexture[6];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun9_1":
			{	mCurWWMapSelect = "FreeRun10_1";	mWWMapUITexture.mainTexture = mWWMapTexture[7];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun10_1":
			{	mCurWWMapSelect = "FreeRun11_1";	mWWMapUITexture.mainTexture = mWWMapTexture[8];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun11_1":
			{	mCurWWMapSelect = "FreeRun12_1";	mWWMapUITexture.mainTexture = mWWMapTexture[9];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun12_1":
			{	mCurWWMapSelect = "FreeRun3_1";		mWWMapUITexture.mainTexture = mWWMapTexture[0];	mWWMapUITexture.MarkAsChanged();	}
			break;
		default:
			break;
		}
		// A new map may not support the selected mode, so curModeSet and the checkboxes are
		// rechecked after every step.
		WWResetModeCheckBox();
	}
	
	/// <summary>
	/// Reverse of ToWWNextMap, with FreeRun3_1 wrapping to FreeRun12_1 and texture 9.
	/// </summary>
	public void ToWWPreMap()
	{
		switch(mCurWWMapSelect)
		{
		case "FreeRun3_1":
			{	mCurWWMapSelect = "FreeRun12_1";	mWWMapUITexture.mainTexture = mWWMapTexture[9];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun4_1":
			{	mCurWWMapSelect = "FreeRun3_1";		mWWMapUITexture.mainTexture = mWWMapTexture[0];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun5_1":
			{	mCurWWMapSelect = "FreeRun4_1";		mWWMapUITexture.mainTexture = mWWMapTexture[1];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun6_1":
			{	mCurWWMapSelect = "FreeRun5_1";		mWWMapUITexture.mainTexture = mWWMapTexture[2];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun7_1":
			{	mCurWWMapSelect = "FreeRun6_1";		mWWMapUITexture.mainTexture = mWWMapTexture[3];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun8_1":
			{	mCurWWMapSelect = "FreeRun7_1";		mWWMapUITexture.mainTexture = mWWMapTexture[4];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun9_1":
			{	mCurWWMapSelect = "FreeRun8_1";		mWWMapUITexture.mainTexture = mWWMapTexture[5];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun10_1":
			{	mCurWWMapSelect = "FreeRun9_1";		mWWMapUITexture.mainTexture = mWWMapTexture[6];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun11_1":
			{	mCurWWMapSelect = "FreeRun10_1";	mWWMapUITexture.mainTexture = mWWMapTexture[7];	mWWMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun12_1":
			{	mCurWWMapSelect = "FreeRun11_1";	mWWMapUITexture.mainTexture = mWWMapTexture[8];	mWWMapUITexture.MarkAsChanged();	}
			break;
		default:
			break;
		}
		WWResetModeCheckBox();
	}
	
	/// <summary>
	/// Loops FreeRun3 through FreeRun7 using textures 0 to 4. The value is logged before and after
	/// the step. Mode checkboxes are not touched here.
	/// </summary>
	public void ToLWFNextMap()
	{
		Debug.Log(mCurLWFMapSelect);
		switch(mCurLWFMapSelect)
		{
		case "FreeRun3":
			{	mCurLWFMapSelect = "FreeRun4";		mLWFMapUITexture.mainTexture = mWWMapTexture[1];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun4":
			{	mCurLWFMapSelect = "FreeRun5";		mLWFMapUITexture.mainTexture = mWWMapTexture[2];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun5":
			{	mCurLWFMapSelect = "FreeRun6";		mLWFMapUITexture.mainTexture = mWWMapTexture[3];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun6":
			{	mCurLWFMapSelect = "FreeRun7";		mLWFMapUITexture.mainTexture = mWWMapTexture[4];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun7":
			{	mCurLWFMapSelect = "FreeRun3";		mLWFMapUITexture.mainTexture = mWWMapTexture[0];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		default:
			break;
		}
		Debug.Log(mCurLWFMapSelect);
	}
	
	/// <summary>
	/// Reverse of ToLWFNextMap, with FreeRun3 wrapping to FreeRun7 and texture 4.
	/// </summary>
	public void ToLWFPreMap()
	{	
		switch(mCurLWFMapSelect)
		{
		case "FreeRun3":
			{	mCurLWFMapSelect = "FreeRun7";		mLWFMapUITexture.mainTexture = mWWMapTexture[4];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun4":
			{	mCurLWFMapSelect = "FreeRun3";		mLWFMapUITexture.mainTexture = mWWMapTexture[0];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun5":
			{	mCurLWFMapSelect = "FreeRun4";		mLWFMapUITexture.mainTexture = mWWMapTexture[1];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun6":
			{	mCurLWFMapSelect = "FreeRun5";		mLWFMapUITexture.mainTexture = mWWMapTexture[2];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		case "FreeRun7":
			{	mCurLWFMapSelect = "FreeRun6";		mLWFMapUITexture.mainTexture = mWWMapTexture[3];	mLWFMapUITexture.MarkAsChanged();	}
			break;
		default:
			break;
		}
	}

	public void WWMaxPlayersAdd()
	{
		if(mWWMaxPlayersNum<MAX_PLAYER_NUM)
		mWWMaxPlayersNum++;
	}
	
	public void WWMaxPlayersSub()
	{
		if(mWWMaxPlayersNum>2)
		mWWMaxPlayersNum--;
	}
	
	/// <summary>
	/// Picks a random room that is not full and whose "version" property matches this build, then
	/// joins it.
	/// </summary>
	public void WWJoinRoomNQuickStart()
	{
		RoomInfo[] roomlist = PhotonNetwork.GetRoomList();
		List<RoomInfo> joinableRooms = new List<RoomInfo>();
		for(int i=0; i<roomlist.Length; ++i)
		{
			if(roomlist[i].maxPlayers==roomlist[i].playerCount)	continue;
			// A room with no "version" property casts to null and fails this comparison, so it is
			// skipped.
			if((string)roomlist[i].customProperties["version"]!=UserDataController.GetStrVersion())	continue;
			joinableRooms.Add(roomlist[i]);
		}
		
		if(joinableRooms.Count>0)
		{
			// The int overload of Random.Range excludes the upper bound, so index is always a
			// valid list position.
			int index = Random.Range(0,joinableRooms.Count);
			ToSubScene( MSD_SubScene.Loading );
			PhotonNetwork.playerName=GrowthManagerKit.GetMyNickName();
			PhotonNetwork.JoinRoom(joinableRooms[index].name);
			// Storing the room's map here lets OnJoinedRoom load the same scene the room uses.
			mCurWWMapSelect = (string)joinableRooms[index].customProperties["map"];
			// Stopping first ensures only one timeout coroutine is pending at a time.
			StopAllCoroutines();
			StartCoroutine(WWRoomJoinTimeOutChk());
			joinableRooms.Clear();
		}
		else
		{
			mJoinTipsShowTimeCount = 0;
			// An empty list gives the "no room" tip. If rooms exist but all were filtered out,
			// whether full or on another version, the "full" tip is shown.
			if(roomlist.Length==0)
				mJoinTipsLabel.text = "<Tips: No room created...>";
			else
				mJoinTipsLabel.text = "<Tips: All rooms are full...>";
		}
		
	}
	
	/// <summary>
	/// Joins a room picked from the list. A room already at capacity only sets a tip and stays on
	/// the current screen.
	/// </summary>
	public void WWJoinRoomNStart(RoomInfo room)
	{
		if(room.maxPlayers==room.playerCount)
		{
			mJoinTipsShowTimeCount = 0;
			mJoinTipsLabel.text = "<Tips: Selected room is full...>";
			return;
		}
		
		ToSubScene( MSD_SubScene.Loading );
		PhotonNetwork.JoinRoom(room.name);
		PhotonNetwork.playerName=GrowthManagerKit.GetMyNickName();
		mCurWWMapSelect = (string)room.customProperties["map"];
		StopAllCoroutines();
		StartCoroutine(WWRoomJoinTimeOutChk());
	}
	
	public void WWCreateRoomNStart()
	{
		ToSubScene( MSD_SubScene.Loading );
		// These keys are listed in the lobby, so other clients' room lists carry "map" and
		// "version" for the quick-start filter and join methods.
		string[] lobbyprop = {"map", "version", "mode"};
		Hashtable roomprop = new Hashtable(){ {"map", mCurWWMapSelect} };
		roomprop.Add("version", UserDataController.GetStrVersion());
		roomprop.Add("mode", ((int)curModeSet).ToString());
		// The room is named from saved user data. A name clash reaches OnPhotonCreateRoomFailed.
		PhotonNetwork.CreateRoom(UserDataController.GetMyRoomName(), true, true, mWWMaxPlayersNum, roomprop, lobbyprop);
		PhotonNetwork.playerName=GrowthManagerKit.GetMyNickName();
		
		StopAllCoroutines();
		StartCoroutine(WWRoomCreateTimeOutChk());
	}
	
	/// <summary>
	/// If no callback stops it within 15 seconds, this shows a timeout, disconnects, and after 3
	/// more seconds returns to the WW room list.
	/// </summary>
	public IEnumerator WWRoomCreateTimeOutChk()
	{
		yield return new WaitForSeconds(15.0f);
		mLoadingLabel.text = "Connection timeout...";
		PhotonNetwork.Disconnect();
		yield return new WaitForSeconds(3.0f);
		mLoadingLabel.text = "Loading...";
		ToSubScene( MSD_SubScene.WorldWide );
		ToSubSceneInWorldWide( MSD_SubSceneInWorldWide.RoomChoice );
	}
	
	/// <summary>
	/// Same timeout sequence as the create check, started by both join methods.
	/// </summary>
	public IEnumerator WWRoomJoinTimeOutChk()
	{
		yield return new WaitForSeconds(15.0f);
		mLoadingLabel.text = "Connection timeout...";
		PhotonNetwork.Disconnect();
		yield return new WaitForSeconds(3.0f);
		mLoadingLabel.text = "Loading...";
		ToSubScene( MSD_SubScene.WorldWide );
		ToSubSceneInWorldWide( MSD_SubSceneInWorldWide.RoomChoice );
	}
	
	/// <summary>
	/// Disconnects right away and, after 3 seconds, returns to the WW room list with the loading
	/// label reset.
	/// </summary>
	public IEnumerator WWTipRoomNameExist()
	{
		mLoadingLabel.text = "Room Name Already Exist!";
		PhotonNetwork.Disconnect();
		yield return new WaitForSeconds(3.0f);
		mLoadingLabel.text = "Loading...";
		ToSubScene( MSD_SubScene.WorldWide );
		ToSubSceneInWorldWide( MSD_SubSceneInWorldWide.RoomChoice );
	}
	
	/// <summary>
	/// Unlike the name-exists tip, this keeps the Photon connection before returning to the room
	/// list.
	/// </summary>
	public IEnumerator WWTipRoomFull()
	{
		mLoadingLabel.text = "Selected Room Is Full!";
		yield return new WaitForSeconds(3.0f);
		mLoadingLabel.text = "Loading...";
		ToSubScene( MSD_SubScene.WorldWide );
		ToSubSceneInWorldWide( MSD_SubSceneInWorldWide.RoomChoice );
	}
	
	#region callbacks
	
	void OnJoinedRoom()
	{
		// Stops the pending timeout so it cannot disconnect or switch panels while the map scene
		// loads.
		StopAllCoroutines();
		Application.LoadLevel(mCurWWMapSelect);
	}
	
	void OnPhotonCreateRoomFailed()
	{
		StopAllCoroutines();
		StartCoroutine(WWTipRoomNameExist());
	}
	
	void OnPhotonJoinRoomFailed()
	{
		StopAllCoroutines();
		StartCoroutine(WWTipRoomFull());
	}
	
	#endregion
	
	public IEnumerator StartLWFScene()
	{
		ToSubScene( MSD_SubScene.Loading );
		// The short wait gives the loading panel a few frames to show before the level load
		// starts.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(mCurLWFMapSelect);
	}
	
	/// <summary>
	/// Stopping earlier coroutines keeps a pending timeout from switching panels while the LWF
	/// scene loads.
	/// </summary>
	public void LWFStart()
	{
		StopAllCoroutines();
		StartCoroutine(StartLWFScene());
	}
	
	public IEnumerator StartChoiceBack()
	{
		ToSubScene( MSD_SubScene.Loading );
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Returns to the "MainMenu" scene through the loading panel after 0.2 seconds.
	/// </summary>
	public void ChoiceBack()
	{
		StopAllCoroutines();
		StartCoroutine(StartChoiceBack());
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshes the label every frame while it is enabled, so the add and sub buttons need no
		// update of their own.
		if(mMaxNumLabel.enabled)	mMaxNumLabel.text = "Max Players: "+mWWMaxPlayersNum;
		
		// A non-empty tip counts up each frame and is cleared after mJoinTipsHoldTime seconds. For
		// example, at 60 frames per second it clears after about 180 frames.
		if(mJoinTipsLabel.text!=string.Empty)
		{
			mJoinTipsShowTimeCount+=Time.deltaTime;
			if(mJoinTipsShowTimeCount>=mJoinTipsHoldTime)
			{
				mJoinTipsLabel.text = string.Empty;
				mJoinTipsShowTimeCount = 0;
			}
		}
		
	}
}
