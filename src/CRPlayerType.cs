public enum CRPlayerType
{
}
