/// <summary>
/// One skin of the catalogue as the profile's skin page shows it.
/// </summary>
public class GSkinItemInfo
{
	public struct ItemId
	{
		/// <summary>Skin id from 1; id minus 1 is the skin's material index.</summary>
		public int mId_3;
	}

	public ItemId mId;
	public string mNameDisplay;
}
