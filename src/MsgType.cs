/// <summary>
/// Kind of a chat message in the first-person rounds, and the chat send and receive settings.
/// </summary>
public enum MsgType
{
	System,
	AllPlayers,
	TeamOnly,
}
