using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The world-wide room list of the multiplayer select scene. It sits on the room scroll view, which
/// is shown with the room choice panel: shown, it connects to Photon (or lists again when already
/// connected), and it lists one button per room whenever the lobby's list changes. A room's button
/// joins that room through MultiplayerSelectDirector.WWJoinRoomNStart.
/// </summary>
public class CNRConnectMenu : MonoBehaviour
{
	public GameObject mRoomButtonPrefab;
	public UITable mRoomTable;
	public UIDraggableCamera mViewCamera;
	
	Vector3 mViewCameraPos;
	List<GameObject> mRoomObjs = new List<GameObject>();
	
	void Awake()
	{
		mViewCameraPos = mViewCamera.transform.localPosition;
	}
	
	void OnEnable()
	{
		if(PhotonNetwork.connected)	ListRooms();
		else	PhotonNetwork.ConnectUsingSettings(UserDataController.GetStrVersion());
	}
	
	void OnJoinedLobby()
	{
		ListRooms();
	}
	
	void OnReceivedRoomListUpdate()
	{
		ListRooms();
	}
	
	/// <summary>One button per room: its name, players/max, map and mode.</summary>
	void ListRooms()
	{
		RemoveAllRoomObjs();
		foreach(RoomInfo room in PhotonNetwork.GetRoomList())
		{
			GameObject obj = (GameObject)Instantiate(mRoomButtonPrefab);
			obj.name = "Room(" + room.name + ")";
			obj.transform.parent = mRoomTable.transform;
			obj.GetComponent<RoomButton>().mRoom = room;
			string mode = (string)room.customProperties["mode"] == ((int)GrowthGameModeTag.tStronghold).ToString(CultureInfo.InvariantCulture) ? "Stronghold" : "Team Deathmatch";
			obj.GetComponentInChildren<UILabel>().text = room.name + "  " + room.playerCount + "/" + room.maxPlayers + "  " + room.customProperties["map"] + "  " + mode;
			mRoomObjs.Add(obj);
		}
		mRoomTable.Reposition();
	}
	
	public void RemoveAllRoomObjs()
	{
		foreach(GameObject obj in mRoomObjs)
		{
			obj.SetActive(false);
			Destroy(obj);
		}
		mRoomObjs.Clear();
	}
	
	public void ResetViewCameraPos()
	{
		mViewCamera.transform.localPosition = mViewCameraPos;
	}
}
