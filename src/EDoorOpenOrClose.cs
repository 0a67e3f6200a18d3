/// <summary>
/// Values of CRMultiplayerManager.mEDoorOpenOrClose once the roles are set (255 before): Open when
/// the portal is shown, Close when the round runs.
/// </summary>
public enum EDoorOpenOrClose
{
	Open = 0,
	Close = 1,
}
