/*
 * Runs the profile screen: Awake registers the instance in the static mInstance so button and
 * weapon components can call into it, and Start builds the weapon grid, the equipped-slot row and
 * the skin preview from GrowthManagerKit data. The three tab methods switch which panel and scroll
 * view are visible, the skin arrows step through idList and repaint the model, and the unlock tip
 * and reward tip open and close with short coroutine delays timed to their tweens or to rendering.
 * Share results come back through ShareSuccessFacebook and ShareSuccessTwitter, and the coin label
 * is rewritten every frame.
 */
using UnityEngine;
using System.Collections;

public class UIProfileDirector : MonoBehaviour {
	private const int skinTotalNum = 28;
	/// <summary>
	/// Number of equipped-weapon slots drawn; equipedWindow needs at least this many entries
	/// because SetEquipWindow writes to every one of them.
	/// </summary>
	private const int Max_EquipLimited_Num = 8;
	
	/// <summary>
	/// Null before Awake and after this object is destroyed; UIProfileBtnEvent and
	/// UIProfileWeaponPrefab call through it.
	/// </summary>
	public static UIProfileDirector mInstance;
	
	public GameObject rootPanel;	
	
	public UISprite levelSprite;
	
	public GameObject skinPagePanel;
	public GameObject equipmentPagePanel;
	public GameObject growthInfoPagePanel;
	public UIImageButton skinPageBtn;
	public UIImageButton equipmentPageBtn;
	public UIImageButton growthInfoPageBtn;
	
	public GameObject unlockTipPanel;
	public UIImageButton unlockOKBtn;
	public UIImageButton unlockCancelBtn;
	public UIImageButton unlockBtn;
	public UILabel unlockTipLabel;
	public UILabel coinNumLabel;
	
	public GameObject rewardTipPanel;
	
	private GSkinItemInfo[] gSkinItemInfo;
	private GSkinItemInfo curSkinInfo;
	private string[] skinNameList;
	/// <summary>
	/// Index into hatSkin and bodySkin for the skin being previewed, equal to that skin's mId_3
	/// minus one.
	/// </summary>
	private int curSkinId;
	private int skinNum;
	/// <summary>
	/// Same indexing as curSkinId but for the skin actually applied; when the two match the Set
	/// button is disabled.
	/// </summary>
	private int skinUsingId;

	public UILabel skinDisNameLabel;
	public UILabel skinSetLabel;
	public UIImageButton setSkinBtn;
	public GameObject closeWebViewBtn;
	
	public GameObject hat;
	public GameObject body1;
	public GameObject body2;
	public GameObject body3;
	public GameObject body4;
	public GameObject body5;
	public GameObject body6;
	public GameObject roleModel;	
	public Material[] hatSkin = new Material[skinTotalNum];
    public Material[] bodySkin = new Material[skinTotalNum];
	
	public GameObject EquipmentScrollView;
	private string[] weaponNameList;
	private GItemInfo[] gItemInfo;
	private GItemInfo[] gItemInfoEquiped;
	public GameObject weaponPrefab;
	/// <summary>
	/// One spawned card per gItemInfo entry at the same index; UpdateWeaponData relies on this
	/// pairing.
	/// </summary>
	private GameObject[] newWeaponObj;
	public Transform weaponObjParent;
	public GameObject[] equipedWindow = new GameObject[Max_EquipLimited_Num];
	private int equipLimitedNum;

	/// <summary>
	/// mId_3 of each enabled skin, in the order GrowthManagerKit returns them; curSkinIndexinIdList
	/// is a position shared by idList, gSkinItemInfo and skinNameList.
	/// </summary>
	public int[] idList;
	private int curSkinIndexinIdList;
	
	public GameObject topTipSprite;
	public GameObject bottomTipSprite;
	
	public GameObject InfoScrollView;
	public UIImageButton closeTipBtn;
	public UIImageButton facebookBtn;
	public UIImageButton twitterBtn;
	
	public GameObject facebookCoin;
	public GameObject twitterCoin;
	
	public UILabel nickNameTip;
	public UILabel levelTip;
	public UILabel rewardName;
	public UILabel rewardLevel;
	public UILabel rewardCoin;
	public UISprite rankTip;

	public string facebookTextStr;
	public string twitterTextStr;

	public delegate void FacebookEventHandler();
	public static event FacebookEventHandler OnFacebook;

	public delegate void TwitterEventHandler();
	public static event TwitterEventHandler OnTwitter;

	public void GenFacebookEvent()
	{
		// Invoking an event with no subscribers would throw, so nothing happens when no listener
		// is attached.
		if (OnFacebook != null) OnFacebook();
	}
	
	public void GenTwitterEvent()
	{
		if (OnTwitter != null) OnTwitter();
	}
	
	public void CloseRewardTipPressed()
	{
		// Re-enables both share buttons and their coin icons, so each opening of the reward tip
		// allows one more paid share per service.
		rewardTipPanel.SetActive(false);
		twitterBtn.GetComponent<UIImageButton>().isEnabled = true;
		twitterCoin.SetActive(true);
		facebookBtn.GetComponent<UIImageButton>().isEnabled = true;
		facebookCoin.SetActive(true);
	}
	
	public void PopRewardTipPanel(FightingStatisticsTag tag)
	{
		rewardTipPanel.SetActive(true);
		
		RewardUnitInfo rewardInfo = GrowthManagerKit.GetRewardUnitInfo(tag);
		rewardName.text = rewardInfo.rewardHonorName;
		rewardLevel.text = "Honor Level - " + rewardInfo.rewardLv.ToString();
		rewardCoin.text = "Coins + " + rewardInfo.rewardCoins.ToString();
		
		nickNameTip.text = GrowthManagerKit.GetMyNickName();
		int Level = GrowthManagerKit.GetCharacterLevel();
		levelTip.text = "Lv." + Level.ToString();
		// The rank sprite name is built from the character level, e.g. level 12 gives Rank_12.
		rankTip.spriteName = "Rank_" + Level.ToString();
		rankTip.MarkAsChanged();

		facebookTextStr = "I got a " + rewardInfo.rewardHonorName + " Reward in #Cops N Robbers(FPS) - Mine Mini Game#.  Come on! Challenge to me now!";
		twitterTextStr = "I got a " + rewardInfo.rewardHonorName + " Reward. Come on! Challenge to me now! https://store.example/app/game";

		// The capture waits 0.1 s so it is taken after the newly activated panel has drawn.
		StartCoroutine(Screenshot(0.1f));
	}

	IEnumerator Screenshot (float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Application.CaptureScreenshot(FacebookGUIManager.screenshotFilename); 
	}

	public void ShareSuccessTwitter()
	{
		// A successful share pays 20 coins; disabling the button blocks a repeat reward until
		// CloseRewardTipPressed turns it back on.
		GrowthManagerKit.AddCoins(20);
		twitterBtn.GetComponent<UIImageButton>().isEnabled = false;
		twitterCoin.SetActive(false);
	}

	public void ShareSuccessFacebook()
	{
		GrowthManagerKit.AddCoins(20);
		facebookBtn.GetComponent<UIImageButton>().isEnabled = false;
		facebookCoin.SetActive(false);
	}
	
	public void ExportSkinBtnPressed()
	{
		// Exports the previewed skin, which may differ from the equipped one.
		ExportSkin.mInstance.ExportCurSkin (curSkinId);
	}
	
	public void UploadSkinBtnPressed()
	{
		// The web view overlays the screen, so the UI root is hidden and only the close button
		// stays; CloseWebViewBtnPressed reverses all three steps.
		ActivateWebView ();
		rootPanel.SetActive(false);
		closeWebViewBtn.SetActive(true);
	}
	
	public void CloseWebViewBtnPressed()
	{
		DeactivateWebView ();
		rootPanel.SetActive(true);
		closeWebViewBtn.SetActive(false);
	}

	public void SkinPageBtnPressed()
	{
		// Each tab method shows its own panel and hides the other panels and scroll views; the
		// role model is visible only on the skin page.
		if (skinPagePanel != null)
		{
			skinPagePanel.SetActive(true);
		}
		if (roleModel != null)
		{
			roleModel.SetActive(true);
		}
			
		if (equipmentPagePanel != null)
		{
			equipmentPagePanel.SetActive(false);
		}
		if (growthInfoPageBtn != null)
		{
			growthInfoPagePanel.SetActive(false);
		}
		if (EquipmentScrollView != null)
		{
			EquipmentScrollView.SetActive(false);
		}
		if (InfoScrollView != null)
		{
			InfoScrollView.SetActive(false);
		}
		
		// The selected tab uses the sprite with the _S suffix; both the button's normal sprite and
		// its drawn child sprite are set.
		skinPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileInfo_S";
		skinPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileInfo_S";
		equipmentPageBtn.GetComponent<UIImageButton>().normalSprite = "WeaponPageBtn";
		equipmentPageBtn.GetComponentInChildren<UISprite>().spriteName = "WeaponPageBtn";
		growthInfoPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileSkin";
		growthInfoPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileSkin";
	}
	
	public void EquipmentPageBtnPressed()
	{
		if (skinPagePanel != null)
		{
			skinPagePanel.SetActive(false);
		}
		if (roleModel != null)
		{
			roleModel.SetActive(false);
		}
		
		if (equipmentPagePanel != null)
		{
			equipmentPagePanel.SetActive(true);
		}
		if (growthInfoPageBtn != null)
		{
			growthInfoPagePanel.SetActive(false);
		}
		if (EquipmentScrollView != null)
		{
			// The weapon scroll view is shown on this tab only.
			EquipmentScrollView.SetActive(true);
		}
		if (InfoScrollView != null)
		{
			InfoScrollView.SetActive(false);
		}
		
		skinPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileInfo";
		skinPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileInfo";
		equipmentPageBtn.GetComponent<UIImageButton>().normalSprite = "WeaponPageBtn_S";
		equipmentPageBtn.GetComponentInChildren<UISprite>().spriteName = "WeaponPageBtn_S";
		growthInfoPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileSkin";
		growthInfoPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileSkin";
	}
	
	public void GrowthInfoPageBtnPressed()
	{
		if (skinPagePanel != null)
		{
			skinPagePanel.SetActive(false);
		}
		if (roleModel != null)
		{
			roleModel.SetActive(false);
		}
		if (equipmentPagePanel != null)
		{
			equipmentPagePanel.SetActive(false);
		}
		if (growthInfoPageBtn != null)
		{
			growthInfoPagePanel.SetActive(true);
		}
		if (EquipmentScrollView != null)
		{
			EquipmentScrollView.SetActive(false);
		}
		if (InfoScrollView != null)
		{
			// InfoScrollView is shown on this tab only.
			InfoScrollView.SetActive(true);
		}
		
		skinPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileInfo";
		skinPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileInfo";
		equipmentPageBtn.GetComponent<UIImageButton>().normalSprite = "WeaponPageBtn";
		equipmentPageBtn.GetComponentInChildren<UISprite>().spriteName = "WeaponPageBtn";
		growthInfoPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileSkin_S";
		growthInfoPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileSkin_S";
	}
	
	public void LeftSkinBtnPressed()
	{
		// Steps back with wrap-around: with 3 skins, index 0 goes to 2.
		curSkinIndexinIdList--;
		if (curSkinIndexinIdList < 0)
		{
			curSkinIndexinIdList = skinNum-1;
		}
		
		// Ids in idList are 1-based and the material arrays 0-based, so id 5 selects hatSkin[4]
		// and bodySkin[4].
		curSkinId = idList[curSkinIndexinIdList]-1;
		SetSkinData();
	}
	
	public void RightSkinBtnPressed()
	{
		// Steps forward with wrap-around: with 3 skins, index 2 goes to 0.
		curSkinIndexinIdList++;
		if (curSkinIndexinIdList > skinNum-1)
		{
			curSkinIndexinIdList = 0;
		}
		
		curSkinId = idList[curSkinIndexinIdList]-1;
		SetSkinData();
	}
	
	public void SetSkinBtnPressed()
	{
		// skinNameList is read at the idList position, so it must list skins in the same order as
		// gSkinItemInfo; on failure the preview and button stay as they were.
		bool success = GrowthManagerKit.SetCurSettedSkin(skinNameList[curSkinIndexinIdList]);
		if (success)
		{
			skinUsingId = curSkinId;
			setSkinBtn.transform.GetComponent<UIImageButton>().isEnabled = false;
			skinSetLabel.text = "Equipped";
		}
		else
		{
			Debug.Log("Set Skin Error");
		}
	}
	
	public void UnlockTipBtnPressed()
	{
		// The tip shows both ways of opening a slot; the unlock button is enabled only when coins
		// cover the price, e.g. 300 coins against a 500 price disables it.
		int price = GrowthManagerKit.GetWeaponEquipLimitUpgradePrice();
		int coins = GrowthManagerKit.GetCoins();
		int unlockLevel = GrowthManagerKit.GetCurWeaponEquipLimitedUnlockLevel();
		unlockTipLabel.text = "Auto Unlock: Character Level " + unlockLevel + 
			"\r\n\r\nManually Unlock: Purchase " + price + " Coins";
		
		if (coins < price)
		{
			unlockBtn.GetComponent<UIImageButton>().isEnabled = false;
		}
		else
		{
			unlockBtn.GetComponent<UIImageButton>().isEnabled = true;
		}
		
		if (unlockTipPanel != null)
		{
			unlockTipPanel.SetActive(true);
		}
		if (EquipmentScrollView != null)
		{
			// Hidden while the tip is open; PopEquipmentScrollView brings it back.
			EquipmentScrollView.SetActive(false);
		}

		// The slide-in starts 0.1 s after the panel is activated.
		StartCoroutine(PopTipAnimation(0.1f));
	}
	
	public void UnlockAWindowBtnPressed()
	{
		// On success the slot row is rebuilt so the new slot shows as unlocked; the tip closes
		// either way.
		bool success = GrowthManagerKit.UpgradeWeaponEquipLimitedNum();
		if (success)
		{
			SetEquipWindow();
		}
		else
		{
			Debug.Log("UpgradeWeaponEquipLimitedNum Error");
		}
		
		CancelTipBtnPressed();
	}
	
	public void CancelTipBtnPressed()
	{
		if (topTipSprite != null)
		{
			// Slides both halves back to ±1 over 0.2 s; PopEquipmentScrollView waits the same 0.2
			// s before hiding the panel, so the tween finishes first.
			TweenPosition tp = TweenPosition.Begin(topTipSprite, 0.2f, new Vector3(0, 1f, 0f));
			tp.method = UITweener.Method.EaseOut;
		}
		if (bottomTipSprite != null)
		{
			TweenPosition tp = TweenPosition.Begin(bottomTipSprite, 0.2f, new Vector3(0, -1f, 0f));
			tp.method = UITweener.Method.EaseOut;
		}
		StartCoroutine(PopEquipmentScrollView(0.2f));
	}

	IEnumerator PopEquipmentScrollView (float seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		if (unlockTipPanel != null)
		{
			unlockTipPanel.SetActive(false);
		}
		if (EquipmentScrollView != null)
		{
			EquipmentScrollView.SetActive(true);
		}
	}

	IEnumerator PopTipAnimation (float seconds)
	{
		yield return new WaitForSeconds(seconds);
		if (topTipSprite != null)
		{
			// Slide-in targets ±0.43, against the ±1 closed positions the close tween uses.
			TweenPosition tp = TweenPosition.Begin(topTipSprite, 0.2f, new Vector3(0, 0.43f, 0f));
			tp.method = UITweener.Method.EaseOut;
		}
		if (bottomTipSprite != null)
		{
			TweenPosition tp = TweenPosition.Begin(bottomTipSprite, 0.2f, new Vector3(0, -0.43f, 0f));
			tp.method = UITweener.Method.EaseOut;
		}
	}

	/// <summary>
	/// Same closing tween as CancelTipBtnPressed, but after a delay and without restoring the
	/// scroll view.
	/// </summary>
	IEnumerator PushTipAnimation (float seconds)
	{
		yield return new WaitForSeconds(seconds);
		if (topTipSprite != null)
		{
			TweenPosition tp = TweenPosition.Begin(topTipSprite, 0.2f, new Vector3(0, 1f, 0f));
			tp.method = UITweener.Method.EaseOut;
		}
		if (bottomTipSprite != null)
		{
			TweenPosition tp = TweenPosition.Begin(bottomTipSprite, 0.2f, new Vector3(0, -1f, 0f));
			tp.method = UITweener.Method.EaseOut;
		}
	}
	
	void Awake ()
	{
		// Registering in Awake makes mInstance available before any Start runs, including that of
		// the weapon cards spawned later.
		mInstance = this;
	}
	
	// Use this for initialization
	void Start () {
		levelSprite.GetComponent<SpriteFillAmountSet>().SetFillAmount(0.35f);
		skinPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileInfo_S";
		skinPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileInfo_S";
		
		// GetSkinData must run before SetSkinData because it fills gSkinItemInfo, idList and the
		// current indices that SetSkinData reads.
		GetWeaponData();
		
		GetSkinData();
		SetSkinData();
		
		// Prepares the web view that UploadSkinBtnPressed shows.
		WebMediator.Install();
		
	}
	
	// Update is called once per frame
	void Update () {		
		// Rewritten every frame, so coin changes from purchases or share rewards show without an
		// explicit refresh.
		coinNumLabel.text = " X " + GrowthManagerKit.GetCoins();
	}

	void OnDestroy ()
	{
		// Remove the static reference to this class when it's destroyed
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	void GetWeaponData()
	{		
		gItemInfo = GrowthManagerKit.GetUserAllEnabledWeaponItemInfo ();
		if (gItemInfo != null)
		{
			newWeaponObj = new GameObject[gItemInfo.Length];
			// One card per enabled weapon; setting columns to the count lays them out in a single
			// row, and Reposition runs after all are parented.
			weaponObjParent.GetComponent<UITable>().columns = gItemInfo.Length;
			
			for (int i = 0; i < gItemInfo.Length; i++)
			{
				newWeaponObj[i] = Instantiate(weaponPrefab, weaponPrefab.transform.position, weaponPrefab.transform.rotation) as GameObject;
				newWeaponObj[i].transform.parent = weaponObjParent;
				// After parenting, the copy's scale, position and rotation are set from the
				// prefab.
				newWeaponObj[i].transform.localScale = weaponPrefab.transform.localScale;
				newWeaponObj[i].transform.position = weaponPrefab.transform.position;
				newWeaponObj[i].transform.rotation = weaponPrefab.transform.rotation;
				
				// A null entry still gets a card, just without item data.
				if (gItemInfo[i] != null)
				{
					newWeaponObj[i].GetComponent<UIProfileWeaponPrefab>().gItemInfo = gItemInfo[i];
				}
				else
				{
					Debug.Log("gItemInfo[i] is null");
				}
			}
			
			weaponObjParent.GetComponent<UITable>().Reposition();
		}
		
		SetEquipWindow();
	}
	
	void SetEquipWindow()
	{		
		equipLimitedNum = GrowthManagerKit.GetCurWeaponEquipLimitedNum();
		gItemInfoEquiped = GrowthManagerKit.GetCurEquippedWeaponItemInfoList ();
		if (gItemInfoEquiped != null)
		{
			// Slots fill left to right in three bands: with limit 5 and 3 equipped, slots 0–2 show
			// weapons, 3–4 are empty but unlocked, and 5–7 are locked.
			if (gItemInfoEquiped.Length < equipLimitedNum)
			{
				for (int i = 0; i < Max_EquipLimited_Num; i++)
				{
					if (i < gItemInfoEquiped.Length)
					{
						equipedWindow[i].GetComponent<UIProfileEquipedDisplay>().ReadData(gItemInfoEquiped[i], false);
					}
					else if (i < (equipLimitedNum))
					{
						equipedWindow[i].GetComponent<UIProfileEquipedDisplay>().ReadData(null, false);
					}
					else
					{				
						equipedWindow[i].GetComponent<UIProfileEquipedDisplay>().ReadData(null, true);
					}
				}
			}
			else if(gItemInfoEquiped.Length == equipLimitedNum)
			{
				for (int i = 0; i < Max_EquipLimited_Num; i++)
				{
					if (i < gItemInfoEquiped.Length)
					{
						equipedWindow[i].GetComponent<UIProfileEquipedDisplay>().ReadData(gItemInfoEquiped[i], false);
					}
					else
					{				
						equipedWindow[i].GetComponent<UIProfileEquipedDisplay>().ReadData(null, true);
					}
				}
			}
			else
			{
				// More equipped weapons than the limit only logs; the slots keep their previous
				// state.
				Debug.Log("Error : gItemInfoEquiped.Length > equipLimitedNum");
			}
		}
		else
		{
			// With no equipped list, the first equipLimitedNum slots are empty and unlocked and
			// the rest are locked.
			for (int i = 0; i < Max_EquipLimited_Num; i++)
			{
				if (i < equipLimitedNum)
				{
					equipedWindow[i].GetComponent<UIProfileEquipedDisplay>().ReadData(null, false);
				}
				else
				{				
					equipedWindow[i].GetComponent<UIProfileEquipedDisplay>().ReadData(null, true);
				}
			}
		}
	}
	
	/// <summary>
	/// Called after a weapon tap; it reuses the cards made by GetWeaponData, so the enabled weapon
	/// list must keep the same length and order.
	/// </summary>
	public void UpdateWeaponData()
	{		
		gItemInfo = GrowthManagerKit.GetUserAllEnabledWeaponItemInfo ();
		if (gItemInfo != null)
		{			
			for (int i = 0; i < gItemInfo.Length; i++)
			{							
				if (gItemInfo[i] != null)
				{
					newWeaponObj[i].GetComponent<UIProfileWeaponPrefab>().gItemInfo = gItemInfo[i];
					newWeaponObj[i].GetComponent<UIProfileWeaponPrefab>().ReadData(gItemInfo[i]);
				}
				else
				{
					Debug.Log("gItemInfo[i] is null");
				}
			}
		}
		
		SetEquipWindow();
	}

	void GetSkinData()
	{		
		skinNameList = GrowthManagerKit.GetUserAllEnabledSkinName();
		gSkinItemInfo = GrowthManagerKit.GetUserAllEnabledSkinItemInfo ();
		curSkinInfo = GrowthManagerKit.GetCurSettedSkinInfo();

		// Matching is by display name; if no skin matches the set skin, the current indices keep
		// their previous values, which are 0 on the first run.
		skinNum = gSkinItemInfo.Length;
		idList = new int[skinNum];
		
		for (int i = 0; i < skinNum; i++)
		{
			idList[i] = gSkinItemInfo[i].mId.mId_3;
			
			if (gSkinItemInfo[i].mNameDisplay == curSkinInfo.mNameDisplay)
			{
				curSkinId = idList[i] - 1;
				skinUsingId = idList[i] - 1;
				curSkinIndexinIdList = i;
			}
		}
	}
	
	void SetSkinData()
	{
		setMaterial(curSkinId);
		// The label is read at the idList position, while the material is chosen by skin id.
		skinDisNameLabel.text = gSkinItemInfo[curSkinIndexinIdList].mNameDisplay;
		
		// The Set button is disabled for the skin already in use.
		if (curSkinId == skinUsingId)
		{
			setSkinBtn.transform.GetComponent<UIImageButton>().isEnabled = false;
			skinSetLabel.text = "Equipped";
		}
		else
		{
			setSkinBtn.transform.GetComponent<UIImageButton>().isEnabled = true;
			skinSetLabel.text = "Set";
		}
	}
	
	private void ChangeMaterial(Material hatMat, Material bodyMat)
	{
		// The hat gets its own material, and all six body parts share one.
		hat.transform.renderer.material = hatMat;
		body1.transform.renderer.material = bodyMat;
		body2.transform.renderer.material = bodyMat;
		body3.transform.renderer.material = bodyMat;
		body4.transform.renderer.material = bodyMat;
		body5.transform.renderer.material = bodyMat;
		body6.transform.renderer.material = bodyMat;
	}
	
	private void setMaterial(int skinIndex)
	{			
		// skinIndex must be valid for both hatSkin and bodySkin.
		ChangeMaterial(hatSkin[skinIndex], bodySkin[skinIndex]);
	}

	private void ActivateWebView()
	{
		WebMediator.LoadUrl("https://minecraft.net/login");
		// The top margin is one seventh of the screen height, e.g. 1280 px gives 182 px after
		// integer division.
		WebMediator.SetMargin(0, UnityEngine.Screen.height / 7, 0, 0);
		WebMediator.Show();
	}
	
	private void DeactivateWebView()
	{
		WebMediator.Hide();
		// Loading a blank page after hiding keeps the previous page from showing on the next open.
		WebMediator.LoadUrl("about:blank");
	}
	
}
