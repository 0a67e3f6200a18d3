/// <summary>
/// Inspector id of a valve (a wall valve or a valve socket), sent as an int in the valve messages.
/// </summary>
public enum CRValveID
{
	Valve0 = 0,
	Valve1 = 1,
	Valve2 = 2,
	Valve3 = 3,
	Valve4 = 4,
	Valve5 = 5,
	Valve6 = 6,
	Valve7 = 7,
	Valve8 = 8,
	Valve9 = 9,
	Valve10 = 10,
	Valve11 = 11,
}
