public enum StrongholdHoldState
{
}
