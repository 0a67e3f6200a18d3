/// <summary>
/// Sent as an int in the CRPlayerInfo string. Client is 0 so that a slot whose first info string
/// has not arrived yet is not taken for the server.
/// </summary>
public enum CRServerOrClient
{
	Client = 0,
	Server = 1,
}
