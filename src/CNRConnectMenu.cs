using UnityEngine;

/// <summary>
/// The world-wide room list of the multiplayer select scene.
/// </summary>
public class CNRConnectMenu : MonoBehaviour
{
	public void RemoveAllRoomObjs()
	{
	}

	public void ResetViewCameraPos()
	{
	}
}
