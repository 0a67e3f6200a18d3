/// <summary>
/// Gun in the first-person rounds, in the order PlayerLogic and NGUI list them; STW_25 is shown as
/// "STW-25" and AWP as "Blaser R93".
/// </summary>
public enum WeaponType
{
	Deagle,
	M67,
	M87T,
	MP5KA4,
	RPG,
	STW_25,
	BallisticKnife,
	AWP,
	G36K,
	GLOCK21,
	MP5KA5,
	UZI,
	MilkBomb,
	M249,
	CandyRifle,
	ChristmasSniper,
	GingerbreadBomb,
	GingerbreadKnife,
	SantaGun,
}
