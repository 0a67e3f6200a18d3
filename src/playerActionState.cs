public enum playerActionState
{
}
