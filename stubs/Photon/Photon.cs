// Stand-in for the Photon cloud networking library (PUN), not Photon itself: the members the
// game's scripts call, over the loopback network (Loopback). The lobby is the game version given
// to ConnectUsingSettings; the process that creates a room holds it (name, size, properties,
// players) and answers the lobby's listings, joins and leaves. Callbacks are sent by SendMessage to
// every active object on the engine's frame, as PUN does. A player's ID is its process's port.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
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
}

public enum PhotonTargets { Others }

public class RoomInfo
{
	public string name = "";
	public int playerCount;
	public int maxPlayers;
	public Hashtable customProperties = new Hashtable();
}

public class PhotonPlayer
{
	public int ID;
}

/// <summary>RPC calls the [RPC] method of that name on the object of the same name in the other
/// players' processes, with string, string[], int and bool arguments.</summary>
public class PhotonView : UnityEngine.MonoBehaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		PhotonNetwork.RPC(gameObject, methodName, target, parameters);
	}
}

public static class PhotonNetwork
{
	public static bool connected;
	public static string playerName = "";
	/// <summary>The room this process is in, or null.</summary>
	public static RoomInfo room;
	/// <summary>This process's player.</summary>
	public static PhotonPlayer player { get { return Player(Loopback.Port); } }
	/// <summary>The other players in the room.</summary>
	public static PhotonPlayer[] otherPlayers { get { lock (Loopback.Lock) return Others().ToArray(); } }
	static string sLobby;
	static int sHolder, sJoining;
	static readonly Dictionary<int, RoomInfo> sRooms = new Dictionary<int, RoomInfo>();
	static readonly List<PhotonPlayer> sPlayers = new List<PhotonPlayer>();
	static readonly ManualResetEventSlim sAnswer = new ManualResetEventSlim(), sPong = new ManualResetEventSlim();

	/// <summary>Connects and joins the lobby of that version: OnJoinedLobby, then the room list.</summary>
	public static void ConnectUsingSettings(string gameVersion)
	{
		lock (Loopback.Lock)
		{
			sLobby = gameVersion;
			connected = true;
		}
		Loopback.Probe("ph-hello", gameVersion);
		Loopback.Later(() => Callback("OnJoinedLobby"));
	}

	/// <summary>Leaves the room (a holder closes it) and the lobby.</summary>
	public static void Disconnect()
	{
		lock (Loopback.Lock)
		{
			if (room != null && sHolder == Loopback.Port)
			{
				foreach (PhotonPlayer p in Others()) Loopback.Send(p.ID, "ph-left", sHolder);
				Loopback.Broadcast("ph-gone");
			}
			else if (room != null) Loopback.Send(sHolder, "ph-leave");
			Leave();
		}
	}

	static void Leave()
	{
		room = null;
		sPlayers.Clear();
		sRooms.Clear();
		connected = false;
	}

	public static RoomInfo[] GetRoomList()
	{
		lock (Loopback.Lock) return sRooms.Values.ToArray();
	}

	/// <summary>Asks the room's holder on the next frame: OnJoinedRoom, or OnPhotonJoinRoomFailed when
	/// the room is full or gone; no answer, no callback.</summary>
	public static void JoinRoom(string roomName)
	{
		Loopback.Later(() =>
		{
			lock (Loopback.Lock) sJoining = sRooms.FirstOrDefault(r => r.Value.name == roomName).Key;
			if (sJoining == 0) { Callback("OnPhotonJoinRoomFailed"); return; }
			sAnswer.Reset();
			Loopback.Send(sJoining, "ph-join", roomName);
			sAnswer.Wait(1000);
			lock (Loopback.Lock) sJoining = 0;
		});
	}

	/// <summary>On the next frame: OnPhotonCreateRoomFailed when the lobby has a room of that name;
	/// else this process holds the room (OnCreatedRoom, OnJoinedRoom) and the lobby sees it.</summary>
	public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties, string[] propsToListInLobby)
	{
		Loopback.Later(() =>
		{
			lock (Loopback.Lock)
			{
				if (sRooms.Values.Any(r => r.name == roomName)) room = null;
				else
				{
					room = new RoomInfo { name = roomName, playerCount = 1, maxPlayers = maxPlayers, customProperties = customRoomProperties };
					sHolder = Loopback.Port;
					sPlayers.Clear();
					sPlayers.Add(Player(sHolder));
					Loopback.Broadcast(Listing());
				}
			}
			if (room == null) { Callback("OnPhotonCreateRoomFailed"); return; }
			Callback("OnCreatedRoom");
			Callback("OnJoinedRoom");
		});
	}

	/// <summary>The round trip to the room's holder (to this process out of a room) in milliseconds.</summary>
	public static int GetPing()
	{
		int to;
		lock (Loopback.Lock) to = room != null ? sHolder : Loopback.Port;
		Stopwatch watch = Stopwatch.StartNew();
		sPong.Reset();
		Loopback.Send(to, "ph-ping");
		sPong.Wait(1000);
		return (int)watch.ElapsedMilliseconds;
	}

	internal static void RPC(GameObject go, string method, PhotonTargets target, object[] args)
	{
		lock (Loopback.Lock)
			foreach (PhotonPlayer p in Others()) Loopback.Send(p.ID, "ph-rpc", go.name, method, args);
	}

	static IEnumerable<PhotonPlayer> Others() { return sPlayers.Where(p => p.ID != Loopback.Port).ToList(); }
	internal static IEnumerable<int> Contacts() { return Others().Select(p => p.ID); }

	/// <summary>The room as the lobby lists it.</summary>
	static object[] Listing() { return new object[] { "ph-room", sLobby, room.name, room.playerCount, room.maxPlayers, room.customProperties }; }

	/// <summary>SendMessage to every active object, as PUN sends its callbacks.</summary>
	static void Callback(string name, object arg = null)
	{
		foreach (GameObject go in Engine.AllObjects())
			if (go.activeInHierarchy) go.SendMessage(name, arg, SendMessageOptions.DontRequireReceiver);
	}

	static void Execute(string objectName, string method, JsonElement[] args)
	{
		GameObject go = GameObject.Find(objectName);
		if (go == null) return;
		foreach (UnityEngine.MonoBehaviour b in go.GetComponents<UnityEngine.MonoBehaviour>())
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != method || !m.IsDefined(typeof(RPC), true) || ps.Length != args.Length) continue;
				try { m.Invoke(b, args.Select((a, i) => a.Deserialize(ps[i].ParameterType)).ToArray()); }
				catch (TargetInvocationException e) { UnityEngine.Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			}
	}

	static object Value(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.GetInt32();
			default: return e.ValueKind == JsonValueKind.True;
		}
	}

	/// <summary>A player of the room, counted as heard from now.</summary>
	static PhotonPlayer Player(int id)
	{
		if (id != Loopback.Port) Loopback.Heard(id);
		return new PhotonPlayer { ID = id };
	}

	/// <summary>A message from another process (on the receiving thread, under Loopback.Lock).</summary>
	internal static void Receive(int from, string kind, JsonElement[] m)
	{
		bool holding = room != null && sHolder == Loopback.Port;
		switch (kind)
		{
			case "ph-hello":
				if (holding && connected && m[1].GetString() == sLobby) Loopback.Send(from, Listing());
				break;
			case "ph-room":
				if (!connected || m[1].GetString() != sLobby) break;
				Hashtable props = new Hashtable();
				foreach (JsonProperty p in m[5].EnumerateObject()) props[p.Name] = Value(p.Value);
				sRooms[from] = new RoomInfo { name = m[2].GetString(), playerCount = m[3].GetInt32(), maxPlayers = m[4].GetInt32(), customProperties = props };
				Loopback.Later(() => Callback("OnReceivedRoomListUpdate"));
				break;
			case "ph-gone":
				if (sRooms.Remove(from)) Loopback.Later(() => Callback("OnReceivedRoomListUpdate"));
				break;
			case "ph-join":
				bool known = holding && sPlayers.Any(p => p.ID == from);
				if (!holding || room.name != m[1].GetString() || (!known && sPlayers.Count >= room.maxPlayers)) { Loopback.Send(from, "ph-fail"); break; }
				if (!known)
				{
					PhotonPlayer joined = Player(from);
					foreach (PhotonPlayer p in Others()) Loopback.Send(p.ID, "ph-player", joined.ID);
					sPlayers.Add(joined);
					room.playerCount = sPlayers.Count;
					Loopback.Broadcast(Listing());
					Loopback.Later(() => Callback("OnPhotonPlayerConnected", joined));
				}
				Loopback.Send(from, "ph-joined", room.name, room.maxPlayers, room.customProperties, sPlayers.Select(p => p.ID).ToArray());
				break;
			case "ph-joined":
			case "ph-fail":
				if (from != sJoining) break;
				sJoining = 0;
				sAnswer.Set();
				if (kind == "ph-fail") { Loopback.Later(() => Callback("OnPhotonJoinRoomFailed")); break; }
				int[] ids = m[4].Deserialize<int[]>();
				room = new RoomInfo { name = m[1].GetString(), playerCount = ids.Length, maxPlayers = m[2].GetInt32(), customProperties = new Hashtable() };
				foreach (JsonProperty p in m[3].EnumerateObject()) room.customProperties[p.Name] = Value(p.Value);
				sHolder = from;
				sPlayers.Clear();
				sPlayers.AddRange(ids.Select(Player));
				Loopback.Later(() => Callback("OnJoinedRoom"));
				break;
			case "ph-player":
				if (room == null || from != sHolder) break;
				PhotonPlayer other = Player(m[1].GetInt32());
				sPlayers.Add(other);
				room.playerCount = sPlayers.Count;
				Loopback.Later(() => Callback("OnPhotonPlayerConnected", other));
				break;
			case "ph-left":
				if (from == sHolder) Lost(m[1].GetInt32());
				break;
			case "ph-leave":
				if (holding) Lost(from);
				break;
			case "ph-rpc":
				if (room == null || !sPlayers.Any(p => p.ID == from)) break;
				string name = m[1].GetString(), method = m[2].GetString();
				JsonElement[] args = m[3].EnumerateArray().ToArray();
				Loopback.Later(() => Execute(name, method, args));
				break;
			case "ph-ping":
				Loopback.Send(from, "ph-pong");
				break;
			case "ph-pong":
				sPong.Set();
				break;
		}
	}

	/// <summary>The player left the room or fell silent: the holder tells the others and the lobby; a
	/// lost holder disconnects.</summary>
	internal static void Lost(int id)
	{
		if (room != null && id == sHolder && sHolder != Loopback.Port)
		{
			// The holder serves the room: without it the room, and the connection to it, are gone.
			Leave();
			Loopback.Later(() => Callback("OnDisconnectedFromPhoton"));
			return;
		}
		PhotonPlayer gone = sPlayers.FirstOrDefault(p => p.ID == id);
		if (room == null || gone == null) return;
		sPlayers.Remove(gone);
		room.playerCount = sPlayers.Count;
		if (sHolder == Loopback.Port)
		{
			foreach (PhotonPlayer p in Others()) Loopback.Send(p.ID, "ph-left", id);
			Loopback.Broadcast(Listing());
		}
		Loopback.Later(() => Callback("OnPhotonPlayerDisconnected", gone));
	}
}
