public enum CRConnectStatus
{
}
