using UnityEngine;

public class ExpTestButton : MonoBehaviour {

	public LevelUnitInfoReader infoReader;
	
	public enum Type{
		Nil,
		ExpAdd,
		CoinsAdd,
		ResetAll
	}
	public Type buttonType;
	
	/// <summary>
	/// Adds 200 experience or 10000 coins, or resets all data. ExpAdd and ResetAll refresh the
	/// level display.
	/// </summary>
	void OnClick () {
		if(!enabled) return;
		switch( buttonType ){
		case Type.ExpAdd:
			GrowthManagerKit.AddCharacterExp(200);
			infoReader.RefreshInfo();
			break;
		case Type.CoinsAdd:
			GrowthManagerKit.AddCoins(10000);
			break;
		case Type.ResetAll: 
            UserDataController.ResetAllData();
			infoReader.RefreshInfo();
            break;
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
