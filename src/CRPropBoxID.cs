public enum CRPropBoxID
{
}
