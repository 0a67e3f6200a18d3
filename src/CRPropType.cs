public enum CRPropType
{
}
