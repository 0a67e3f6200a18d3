// Stand-in for the iOS GameKit plug-in's manager (session events), not the plug-in itself: the
// events and calls the game's scripts use.
using System;
using UnityEngine;

public class GameKitManager : MonoBehaviour
{
	public static event Action<string> peerConnected;
	public static event Action<string> peerDisconnected;
	public static event Action peerPickerCancelled;
	public static event Action<string> peerBecameAvailable;
	public static event Action<string> peerBecameUnavailable;
	public static event Action<string> receivedConnectionRequestFromPeer;
	public static event Action<string> peerConnectedForVoiceChat;
	public static event Action<string> peerDisconnectedFromVoiceChat;

	public static bool isConnected()
	{
		return false;
	}
}
