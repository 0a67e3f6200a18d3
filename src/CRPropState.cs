public enum CRPropState
{
}
