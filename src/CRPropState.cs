/// <summary>
/// Where a prop is. Only a prop in the field can be picked up.
/// </summary>
public enum CRPropState
{
	PropInField,
	PropInPlayer,
	PropInGround,
	PropInWall,
}
