/*
 * Keeps the HUD's weapon icon and ammo label in step with the game, and exposes the live instance
 * through mInstance. Start finds the ammo label and icon sprite by scene object name, then picks
 * the starting weapon. In the two FreeRun7 levels it chooses between two knives from a saved flag;
 * elsewhere it maps the first equipped weapon from GrowthManagerKit to a sprite and a display
 * name. Afterwards receiveBullets sets the ammo text and noClips, and receiveGunName sets
 * curWeapon and swaps the sprite, using the sprite reference Start found.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGUI : MonoBehaviour {

	/// <summary>
	/// Points at the most recently awakened instance; OnDestroy clears it only while it still
	/// points at this one, so a newer instance's registration survives.
	/// </summary>
	public static NGUI mInstance;

	GameObject goBullets;

	UISprite goGunName;

	/// <summary>
	/// Display name of the active weapon, which can differ from its sprite name, e.g. STW-25 uses
	/// sprite M79 and Blaser R93 uses AWP.
	/// </summary>
	public string curWeapon = "Deagle";
	/// <summary>
	/// True when the last ammo count received was zero or less.
	/// </summary>
	public bool noClips = false;

	// Use this for initialization
	void Awake () {
		mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	void Start () {
		if(GameObject.Find("Bullets")!=null)
		{
			goBullets = GameObject.Find("Bullets");
		}

		if(GameObject.Find("SwitchButtonBackground") != null)
		{
			goGunName = GameObject.Find("SwitchButtonBackground").GetComponent<UISprite>();
			// Default icon, kept when the equipped weapon name matches no case below.
			goGunName.spriteName = "Deagle";
		}

		// Outside the FreeRun7 levels the starting weapon comes from the first entry of the
		// equipped list; an empty list keeps the Deagle defaults.
		if (Application.loadedLevelName != "FreeRun7" && Application.loadedLevelName != "FreeRun7_1") {
			string[] curEquippedWeaponNameList = GrowthManagerKit.GetCurEquippedWeaponNameList ();
			if (curEquippedWeaponNameList.Length > 0) {
				switch(curEquippedWeaponNameList[0]){
				case "DesertEagle":
					goGunName.spriteName ="Deagle";
					curWeapon = "Deagle";
					break;
				case "M67":
					goGunName.spriteName = "M67";
					curWeapon = "M67";
					break;
				// Inventory names are translated to HUD names here: M4 becomes sprite M79 with
				// display name STW-25, and AK47 becomes MP5KA4.
				case "M4":
					goGunName.spriteName = "M79";
					curWeapon = "STW-25";
					break;
				case "M87T":
					goGunName.spriteName = "M87T";
					curWeapon = "M87T";
					break;
				case "AK47":
					goGunName.spriteName = "MP5KA4";
					curWeapon = "MP5KA4";
					break;
				case "RPG":
					goGunName.spriteName = "RPG";
					curWeapon = "RPG";
					break;
				case "BallisticKnife":
					goGunName.spriteName = "BallisticKnife";
					curWeapon = "BallisticKnife";
					break;
				case "AWP":
					goGunName.spriteName = "AWP";
					curWeapon = "Blaser R93";
					break;
				case "G36K":
					goGunName.spriteName = "G36K";
					curWeapon = "G36K";
					break;
				case "GLOCK21":
					goGunName.spriteName = "GLOCK21";
					curWeapon = "GLOCK21";
					break;
				case "MP5KA5":
					goGunName.spriteName = "MP5KA5";
					curWeapon = "MP5KA5";
					break;
				case "UZI":
					goGunName.spriteName = "UZI";
					curWeapon = "UZI";
					break;
				case "MilkBomb":
					goGunName.spriteName = "MilkBomb";
					curWeapon = "MilkBomb";
					break;
				case "M249":
					goGunName.spriteName = "M249";
					curWeapon = "M249";
					break;
				case "CandyRifle":
					goGunName.spriteName = "CandyRifle";
					curWeapon = "CandyRifle";
					break;
				case "ChristmasSniper":
					goGunName.spriteName = "ChristmasSniper";
					curWeapon = "ChristmasSniper";
					break;
				case "GingerbreadBomb":
					goGunName.spriteName = "GingerbreadBomb";
					curWeapon = "GingerbreadBomb";
					break;
				case "GingerbreadKnife":
					goGunName.spriteName = "GingerbreadKnife";
					curWeapon = "GingerbreadKnife";
					break;
				case "SantaGun":
					goGunName.spriteName = "SantaGun";
					curWeapon = "SantaGun";
					break;
				default:
					break;
				}
			}
		}

		// A saved GingerbreadKnife value of 1 or more selects that knife, otherwise the
		// BallisticKnife is used.
		if (Application.loadedLevelName == "FreeRun7" || Application.loadedLevelName == "FreeRun7_1") {
			if(PlayerPrefs.GetInt("GingerbreadKnife",0) >= 1){
				goGunName.spriteName = "GingerbreadKnife";
				curWeapon = "GingerbreadKnife";
			}else{
				goGunName.spriteName = "BallisticKnife";
				curWeapon = "BallisticKnife";
			}
		}
	}

	void Update () {
	}

	/// <summary>
	/// Ammo text comes in three forms. With a bar, only the text before the first space is parsed
	/// as the count, so a string like "12 | 90" gives 12 and clears noClips. "NA" always clears
	/// noClips. Otherwise the whole string is parsed, so "0" sets noClips.
	/// </summary>
	void receiveBullets(string strbullets)
	{
		if(goBullets != null)
		{
			// The raw text is shown as received, before it is interpreted below.
			goBullets.GetComponent<UILabel>().text = strbullets;
		}

		if(strbullets.Contains("|"))
		{
			if(int.Parse(strbullets.Split(new char[]{' '})[0]) > 0)
			{
				this.noClips = false;
			}else
			{
				this.noClips = true;
			}
			
		}else if(strbullets == "NA")
		{
			this.noClips = false;
		}else
		{
			if(int.Parse (strbullets) > 0)
			{
				this.noClips = false;
			}else
			{
				this.noClips = true;
			}
		}
	}

	/// <summary>
	/// curWeapon takes the received name in every case, but the sprite changes only for listed
	/// names; STW-25 and Blaser R93 map back to sprites M79 and AWP, mirroring the table in Start.
	/// </summary>
	void receiveGunName(string strGunName)
	{
		curWeapon = strGunName;
		switch(strGunName)
		{
		case "Deagle":
			goGunName.spriteName = "Deagle";
			break;
		case "M67":
			goGunName.spriteName = "M67";
			break;
		case "STW-25":
			goGunName.spriteName = "M79";
			break;
		case "M87T":
			goGunName.spriteName = "M87T";
			break;
		case "MP5KA4":
			goGunName.spriteName = "MP5KA4";
			break;
		case "RPG":
			goGunName.spriteName = "RPG";
			break;
		case "BallisticKnife":
			goGunName.spriteName = "BallisticKnife";
			break;
		case "Blaser R93":
			goGunName.spriteName = "AWP";
			break;
		case "G36K":
			goGunName.spriteName = "G36K";
			break;
		case "GLOCK21":
			goGunName.spriteName = "GLOCK21";
			break;
		case "MP5KA5":
			goGunName.spriteName = "MP5KA5";
			break;
		case "UZI":
			goGunName.spriteName = "UZI";
			break;
		case "MilkBomb":
			goGunName.spriteName = "MilkBomb";
			break;
		case "M249":
			goGunName.spriteName = "M249";
			break;
		case "CandyRifle":
			goGunName.spriteName = "CandyRifle";
			break;
		case "ChristmasSniper":
			goGunName.spriteName = "ChristmasSniper";
			break;
		case "GingerbreadBomb":
			goGunName.spriteName = "GingerbreadBomb";
			break;
		case "GingerbreadKnife":
			goGunName.spriteName = "GingerbreadKnife";
			break;
		case "SantaGun":
			goGunName.spriteName = "SantaGun";
			break;
		}
	}

	private static Dictionary<string, int> weaponBulletRemain_random_dict;
	private static Dictionary<string, int> weaponBulletRemain_BeiBi_dict;
}
