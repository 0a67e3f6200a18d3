// Stand-in for the iOS GameKit plug-in's manager (session events), not the plug-in itself: the
// events and calls the game's scripts use. GameKitBinding raises peerConnected and peerDisconnected
// on the engine's frame; the other events have no cause here.
using System;
using System.Globalization;
using UnityEngine;

public class GameKitManager : MonoBehaviour
{
	public static event Action<string> peerConnected;
	public static event Action<string> peerDisconnected;
#pragma warning disable 67
	public static event Action peerPickerCancelled;
	public static event Action<string> peerBecameAvailable;
	public static event Action<string> peerBecameUnavailable;
	public static event Action<string> receivedConnectionRequestFromPeer;
	public static event Action<string> peerConnectedForVoiceChat;
	public static event Action<string> peerDisconnectedFromVoiceChat;
#pragma warning restore 67

	/// <summary>True while at least one peer is connected.</summary>
	public static bool isConnected()
	{
		return GameKitBinding.Connected;
	}

	internal static void Raise(bool connected, int peer)
	{
		Action<string> e = connected ? peerConnected : peerDisconnected;
		if (e != null) e(peer.ToString(CultureInfo.InvariantCulture));
	}
}
