using UnityEngine;

/// <summary>A room's button in CNRConnectMenu's list.</summary>
public class RoomButton : MonoBehaviour
{
	public RoomInfo mRoom;
	
	void OnClick()
	{
		MultiplayerSelectDirector.mInstance.WWJoinRoomNStart(mRoom);
	}
}
