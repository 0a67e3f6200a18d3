/*
 * Shows the character's level, experience and rank badge. Start and RefreshInfo cache the level
 * and experience values from GrowthManagerKit, and Update redraws the labels and sprites from that
 * cache every frame.
 */
using UnityEngine;

public class LevelUnitInfoReader : MonoBehaviour {
	public UILabel lvLabel;
	public UILabel expLabel;
	
	public UISprite expProgressFgSprite;
	public UISprite rankLogoSprite;
	
	public int lv;
	public int expFg;
	public int expBg;
	
	void Start () {
		lv = GrowthManagerKit.GetCharacterLevel();
		expFg = GrowthManagerKit.GetCharacterCurLevelExpExist( lv );
		expBg = GrowthManagerKit.GetCharacterCurLevelUpExpNeed( lv );
	}
	
	public void RefreshInfo(){
		Debug.Log("RefreshInfo");
		lv = GrowthManagerKit.GetCharacterLevel();
		expFg = GrowthManagerKit.GetCharacterCurLevelExpExist( lv );
		expBg = GrowthManagerKit.GetCharacterCurLevelUpExpNeed( lv );
	}
	
	void Awake(){
		
	}
	
	void Update () {
		lvLabel.text = "Lv." + lv;
		expLabel.text = "(" +expFg+"/"+expBg + ")";
		// The percent is an integer before scaling: 150 of 400 gives 15000/400 = 37, so the fill
		// is 0.37.
		expProgressFgSprite.fillAmount = (expFg*100/expBg)*0.01f;
		
		rankLogoSprite.spriteName = "Rank_" + lv;
		rankLogoSprite.MarkAsChanged();
	}
}
