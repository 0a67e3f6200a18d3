public enum CRLifeState
{
}
