public enum CRServerOrClient
{
}
