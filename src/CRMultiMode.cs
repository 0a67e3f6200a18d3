public enum CRMultiMode
{
}
