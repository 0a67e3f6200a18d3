public enum CRGameState
{
}
