/// <summary>
/// Inspector id of a prop box, sent as an int in the box open message.
/// </summary>
public enum CRPropBoxID
{
	PropBox0 = 0,
	PropBox1 = 1,
	PropBox2 = 2,
	PropBox3 = 3,
	PropBox4 = 4,
	PropBox5 = 5,
	PropBox6 = 6,
	PropBox7 = 7,
	PropBox8 = 8,
	PropBox9 = 9,
	PropBox10 = 10,
	PropBox11 = 11,
}
