/// <summary>
/// Kind of an on-screen growth prompt raised by GrowthManagerKit.GenGrowthPromptEvent.
/// </summary>
public enum GrowthPrometType
{
	Killing,
	Coin,
	Exp,
}
