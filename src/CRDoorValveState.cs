/// <summary>
/// Sent as an int in the valve sections of the CRGameInfo string.
/// </summary>
public enum CRDoorValveState
{
	DoorValveUp = 0,
	DoorValveDown = 1,
}
