public enum TeamType
{
}
