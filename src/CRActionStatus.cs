public enum CRActionStatus
{
}
