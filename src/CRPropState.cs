/// <summary>
/// Where a prop is. A prop in the field, or dropped on the ground, can be picked up.
/// </summary>
public enum CRPropState
{
	PropInField,
	PropInPlayer,
	PropInGround,
	PropInWall,
}
