// Stand-in for the Photon cloud networking library (PUN), not Photon itself: the members the
// game's scripts call.
using System.Collections;
using UnityEngine;

namespace Photon
{
	/// <summary>PUN's MonoBehaviour: a script that reaches its object's PhotonView.</summary>
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

namespace ExitGames.Client.Photon
{
	public class Hashtable : System.Collections.Hashtable { }
}

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public class RoomInfo
{
	public string name = "";
	public int playerCount;
	public int maxPlayers;
	public Hashtable customProperties = new Hashtable();
}

public class PhotonView : UnityEngine.MonoBehaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) { }
}

public static class PhotonNetwork
{
	public static bool connected;
	public static string playerName = "";
	public static void Disconnect() { connected = false; }
	public static RoomInfo[] GetRoomList() { return new RoomInfo[0]; }
	public static void JoinRoom(string roomName) { }
	public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties, string[] propsToListInLobby) { }
	public static int GetPing() { return 0; }
}
