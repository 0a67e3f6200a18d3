public enum MultiMode
{
}
