public enum MsgType
{
}
