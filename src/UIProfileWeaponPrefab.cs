/*
 * Card for one weapon in the profile grid: UIProfileDirector spawns it and assigns gItemInfo,
 * Start fills the name and stat sprites from it, and a click sends an equip tap to
 * GrowthManagerKit and has the director refresh every card and the slot row.
 */
using UnityEngine;

public class UIProfileWeaponPrefab : MonoBehaviour
{
	
	public GItemInfo gItemInfo;
	public string weaponName;
	public GameObject nameLabel;
	public GameObject logoSprite;
	public GameObject levelSprite;
	public GameObject powerSprite;
	public GameObject clipsSprite;
	public GameObject rateSprite;
	
	public GameObject equipmentedSprite;
	
	// Use this for initialization
	void Start () {
        // Lets dragging the card move the camera named View Camera. ReadData runs here because the
        // director assigns gItemInfo after Instantiate but before Start.
        gameObject.GetComponent<UIDragCamera>().draggableCamera = GameObject.Find("View Camera").GetComponent<UIDraggableCamera>();
		ReadData(gItemInfo);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ReadData(GItemInfo info)
	{
		if (nameLabel != null)
		{
			nameLabel.GetComponent<UILabel>().text = info.mNameDisplay;
		}
		if (logoSprite != null)
		{
			logoSprite.GetComponent<UISprite>().spriteName = info.mLogoSpriteName;
			logoSprite.GetComponent<UISprite>().MarkAsChanged();
		}
		if (levelSprite != null)
		{
			levelSprite.GetComponent<UISprite>().spriteName = info.mWeaponLevelSpriteName;
			levelSprite.GetComponent<UISprite>().MarkAsChanged();
		}
		if (powerSprite != null)
		{
			powerSprite.GetComponent<UISprite>().spriteName = info.mPowerSpriteName;
			powerSprite.GetComponent<UISprite>().MarkAsChanged();
		}
		if (clipsSprite != null)
		{
			clipsSprite.GetComponent<UISprite>().spriteName = info.mClipSpriteName;
			clipsSprite.GetComponent<UISprite>().MarkAsChanged();
		}
		if (rateSprite != null)
		{
			rateSprite.GetComponent<UISprite>().spriteName = info.mFireRateSpriteName;
			rateSprite.GetComponent<UISprite>().MarkAsChanged();
		}
		if (equipmentedSprite != null)
		{
			// The equipped state comes from the gItemInfo field, not the info argument, so the
			// field must be current; UpdateWeaponData sets it before calling.
			if (gItemInfo.mIsEquipped)
			{
				equipmentedSprite.SetActive(true);
			}
			else
			{
				equipmentedSprite.SetActive(false);
			}
		}
	}
	
	void OnClick () 
	{
		Debug.Log("OnClickOnClickOnClick");
		
		// After the tap the director reloads all cards and the slot row, not just this card.
		GrowthManagerKit.ProcessOneWeaponEquipTap(gItemInfo.mName);
		UIProfileDirector.mInstance.UpdateWeaponData();
	}
}
