// Stand-in for the iOS GameKit plug-in's binding (peer-to-peer sessions), not the plug-in itself:
// the calls the game's scripts make, over the loopback network (Loopback). The peer id is this
// process's port; the peers of a session are the processes that initialized the same session id.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

public static class GameKitBinding
{
	static string sSession;
	internal static readonly List<int> sPeers = new List<int>();

	/// <summary>Leaves the session: the peers see this one disconnect.</summary>
	public static void invalidateSession()
	{
		lock (Loopback.Lock)
		{
			foreach (int p in sPeers) Loopback.Send(p, "gk-bye");
			sPeers.Clear();
			sSession = null;
		}
	}

	public static void setSessionMode(GameKitSessionMode mode)
	{
	}

	public static void setAutoConnectPeers(bool autoConnect)
	{
	}

	/// <summary>Joins the session of that id: each process already in it is connected (peerConnected).</summary>
	public static void initializeSessionForOnlineOnly(string sessionId, string displayName)
	{
		lock (Loopback.Lock) sSession = sessionId;
		Loopback.Probe("gk-hello", sessionId);
	}

	/// <summary>This process's peer id, a number as a string.</summary>
	public static string getPeerId()
	{
		return Loopback.Port.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>Sends GameObject.Find(gameObjectName).SendMessage(method, param) to every peer.</summary>
	public static void sendData(string gameObjectName, string method, string param, bool reliably)
	{
		lock (Loopback.Lock)
			foreach (int p in sPeers) Loopback.Send(p, "gk-data", gameObjectName, method, param);
	}

	/// <summary>Sends GameObject.Find(gameObjectName).SendMessage(method, param) to the listed peers.</summary>
	public static void sendMessageToPeers(string[] peerIds, string gameObjectName, string method, string param, bool reliably)
	{
		lock (Loopback.Lock)
			foreach (int p in sPeers)
				if (Array.IndexOf(peerIds, p.ToString(CultureInfo.InvariantCulture)) >= 0) Loopback.Send(p, "gk-data", gameObjectName, method, param);
	}

	internal static bool Connected { get { lock (Loopback.Lock) return sPeers.Count > 0; } }

	/// <summary>A message from another process (on the receiving thread, under Loopback.Lock).</summary>
	internal static void Receive(int from, string kind, JsonElement[] m)
	{
		if (kind == "gk-hello" || kind == "gk-ack")
		{
			if (sSession == null || sSession != m[1].GetString()) return;
			// A hello is always answered, so that a peer restarted on a known port finds us again.
			if (kind == "gk-hello") Loopback.Send(from, "gk-ack", sSession);
			if (sPeers.Contains(from)) return;
			sPeers.Add(from);
			Loopback.Later(() => GameKitManager.Raise(true, from));
		}
		else if (!sPeers.Contains(from)) return;
		else if (kind == "gk-bye") Lost(from);
		else
		{
			string name = m[1].GetString(), method = m[2].GetString(), param = m[3].GetString();
			Loopback.Later(() =>
			{
				GameObject go = GameObject.Find(name);
				if (go != null) go.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
			});
		}
	}

	/// <summary>The peer left or fell silent.</summary>
	internal static void Lost(int port)
	{
		if (sPeers.Remove(port)) Loopback.Later(() => GameKitManager.Raise(false, port));
	}
}
