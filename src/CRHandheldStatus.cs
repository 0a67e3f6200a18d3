public enum CRHandheldStatus
{
}
