// The loopback network under the GameKit and Photon stand-ins (part of neither product): one UDP
// endpoint per process on 127.0.0.1, on the first free port from GAME_NET_PORT (default 47100); the
// other processes are found by probing the Range ports from GAME_NET_PORT. A message is a JSON array
// whose first item names it. A background thread receives, answers what needs an answer, and queues
// what the game must see for the engine's next frame; keepalives tell when a contact falls silent.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using UnityEngine;

public static class Loopback
{
	public const int Range = 16;
	const int KeepAliveMs = 500, SilenceMs = 3000, ProbeMs = 200;
	/// <summary>Held while the endpoint's state (peers, rooms) is read or changed.</summary>
	internal static readonly object Lock = new object();
	static readonly ConcurrentQueue<Action> sQueue = new ConcurrentQueue<Action>();
	static readonly Dictionary<int, DateTime> sHeard = new Dictionary<int, DateTime>();
	static UdpClient sSocket;
	static Timer sTimer;
	static int sBase, sPort;
	static bool sExitHooked;

	/// <summary>This process's port; the endpoint opens on first use.</summary>
	public static int Port
	{
		get
		{
			if (sSocket != null) return sPort;
			string s = Environment.GetEnvironmentVariable("GAME_NET_PORT");
			sBase = string.IsNullOrEmpty(s) ? 47100 : int.Parse(s, CultureInfo.InvariantCulture);
			sPort = sBase;
			while (sSocket == null)
				try { sSocket = new UdpClient(new IPEndPoint(IPAddress.Loopback, sPort)); }
				catch (SocketException) { if (++sPort == sBase + Range) throw; }
			new Thread(Receive) { IsBackground = true }.Start(sSocket);
			sTimer = new Timer(Tick, null, KeepAliveMs, KeepAliveMs);
			Engine.FrameStart.Add(Deliver);
			if (!sExitHooked) AppDomain.CurrentDomain.ProcessExit += (o, e) => Close();
			sExitHooked = true;
			return sPort;
		}
	}

	/// <summary>Leaves the Photon room and the GameKit session, then closes the endpoint.</summary>
	public static void Close()
	{
		if (sSocket == null) return;
		PhotonNetwork.Disconnect();
		GameKitBinding.invalidateSession();
		lock (Lock)
		{
			sTimer.Dispose();
			UdpClient socket = sSocket;
			sSocket = null;
			socket.Dispose();
			sHeard.Clear();
		}
		Engine.FrameStart.Remove(Deliver);
		sQueue.Clear();
	}

	internal static void Send(int port, params object[] message)
	{
		byte[] data = JsonSerializer.SerializeToUtf8Bytes(message);
		try { sSocket.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, port)); }
		catch (SocketException) { }
	}

	/// <summary>Sends to every other port of the range.</summary>
	internal static void Broadcast(params object[] message)
	{
		int me = Port;
		for (int p = sBase; p < sBase + Range; p++) if (p != me) Send(p, message);
	}

	/// <summary>Broadcasts and gives the answers a moment to come in.</summary>
	internal static void Probe(params object[] message)
	{
		Broadcast(message);
		Thread.Sleep(ProbeMs);
	}

	/// <summary>A contact just added counts as heard now, whenever its last message came.</summary>
	internal static void Heard(int port) { sHeard[port] = DateTime.UtcNow; }

	/// <summary>Runs the action on the engine's next frame.</summary>
	internal static void Later(Action action) { sQueue.Enqueue(action); }

	static void Deliver()
	{
		while (sQueue.TryDequeue(out Action a)) a();
	}

	static void Receive(object socket)
	{
		IPEndPoint from = null;
		while (socket == sSocket)
			try
			{
				JsonElement[] m = JsonSerializer.Deserialize<JsonElement[]>(((UdpClient)socket).Receive(ref from));
				lock (Lock)
				{
					if (socket != sSocket) return;
					sHeard[from.Port] = DateTime.UtcNow;
					string kind = m[0].GetString();
					if (kind.StartsWith("gk")) GameKitBinding.Receive(from.Port, kind, m);
					else if (kind.StartsWith("ph")) PhotonNetwork.Receive(from.Port, kind, m);
				}
			}
			catch (Exception e) { if (socket == sSocket) Debug.LogError("loopback: " + e.Message); }
	}

	/// <summary>Keeps the contacts (session peers, room players) alive and drops the silent ones.</summary>
	static void Tick(object state)
	{
		lock (Lock)
		{
			if (sSocket == null) return;
			DateTime now = DateTime.UtcNow;
			foreach (int p in GameKitBinding.sPeers.Union(PhotonNetwork.Contacts()).ToList())
			{
				Send(p, "ka");
				if (!sHeard.TryGetValue(p, out DateTime t)) sHeard[p] = now;
				else if ((now - t).TotalMilliseconds > SilenceMs)
				{
					GameKitBinding.Lost(p);
					PhotonNetwork.Lost(p);
				}
			}
		}
	}
}
