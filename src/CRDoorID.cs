/// <summary>
/// Inspector id of an inner door; every valve with the same id opens and closes it.
/// </summary>
public enum CRDoorID
{
	Door0 = 0,
	Door1 = 1,
	Door2 = 2,
	Door3 = 3,
	Door4 = 4,
	Door5 = 5,
}
