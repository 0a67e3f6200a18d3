/// <summary>
/// Sent as an int in the door section of the CRGameInfo string.
/// </summary>
public enum CRDoorState
{
	DoorClose = 0,
	DoorOpen = 1,
}
