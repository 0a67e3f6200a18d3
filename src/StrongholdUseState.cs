public enum StrongholdUseState
{
}
