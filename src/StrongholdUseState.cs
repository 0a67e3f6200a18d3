/// <summary>
/// Kept per capture point beside its hold state; src copies it around but names no value.
/// </summary>
public enum StrongholdUseState
{
}
