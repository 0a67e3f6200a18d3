/*
 * Draws one equipped-weapon slot in one of three states: locked (logo hidden, locked background),
 * unlocked and empty, or unlocked showing the weapon's logo sprite.
 */
using UnityEngine;

public class UIProfileEquipedDisplay : MonoBehaviour {

	public UISprite LogoSprite;
	public UISprite BgSprite;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ReadData(GItemInfo info, bool isLocked)
	{
		// info is ignored when isLocked is true. Each branch sets the background sprite and calls
		// MarkAsChanged so it redraws, and it skips any sprite reference that is missing.
		if (isLocked)
		{
			if (LogoSprite != null)
			{
				LogoSprite.gameObject.SetActive(false);
			}
			
			if (BgSprite != null)
			{
				BgSprite.GetComponent<UISprite>().spriteName = "WeaponCarryLocked";
				BgSprite.GetComponent<UISprite>().MarkAsChanged();
			}
		}
		else
		{
			if (info != null)
			{
				if (LogoSprite != null)
				{
					LogoSprite.gameObject.SetActive(true);
					LogoSprite.GetComponent<UISprite>().spriteName = info.mLogoSpriteName;
					LogoSprite.GetComponent<UISprite>().MarkAsChanged();
				}
			}
			else
			{
				if (LogoSprite != null)
				{
					LogoSprite.gameObject.SetActive(false);
				}
			}
			
			if (BgSprite != null)
			{
				BgSprite.GetComponent<UISprite>().spriteName = "WeaponCarryUnlocked";
				BgSprite.GetComponent<UISprite>().MarkAsChanged();
			}
		}
	}
}
