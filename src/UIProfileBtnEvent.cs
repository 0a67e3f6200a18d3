/*
 * Routes a click on a profile-screen button to the right action: each button carries a ButtonName
 * chosen in the inspector, and OnClick maps it to the matching UIProfileDirector.mInstance method,
 * so the director must exist whenever a button is clicked. BackToMenu loads a scene here instead,
 * and Nil or any unmapped value does nothing.
 */
using UnityEngine;

public class UIProfileBtnEvent : MonoBehaviour {
	public enum ButtonName
	{
		Nil = 0,
		SkinPage,
		EquipmentPage,
		GrowthInfoPage,
		LeftSkin,
		RightSkin,
		SetSkin,
		BackToMenu,
		UnlockTip,	
		UnlockAWindow,
		CancelTip,
		FaceBook,
		Twitter,
		CloseRewardTip,
		ExportSkin,
		UploadSkin,
		CloseWebView,
	};
	
	/// <summary>
	/// Set per button in the inspector; the default Nil makes OnClick a no-op.
	/// </summary>
	public ButtonName buttonName;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		switch (buttonName)
		{
		case ButtonName.SkinPage:
			UIProfileDirector.mInstance.SkinPageBtnPressed();
			break;
		case ButtonName.EquipmentPage:
			UIProfileDirector.mInstance.EquipmentPageBtnPressed();
			break;
		case ButtonName.GrowthInfoPage:
			UIProfileDirector.mInstance.GrowthInfoPageBtnPressed();
			break;
		case ButtonName.LeftSkin:
			UIProfileDirector.mInstance.LeftSkinBtnPressed();
			break;
		case ButtonName.RightSkin:
			UIProfileDirector.mInstance.RightSkinBtnPressed();
			break;
		case ButtonName.SetSkin:
			UIProfileDirector.mInstance.SetSkinBtnPressed();
			break;
		case ButtonName.BackToMenu:
	        // Leaves the profile screen directly, without going through the director.
	        Application.LoadLevel("LoadingToMenu");			
			break;
		case ButtonName.UnlockTip:
			// Only a slot shown as locked opens the unlock tip: child 1 must be inactive and child
			// 0 must show WeaponCarryLocked, the state UIProfileEquipedDisplay.ReadData gives a
			// locked slot.
			if (!(gameObject.transform.GetChild(1).gameObject.activeSelf) 
			    && (gameObject.transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName == "WeaponCarryLocked"))
			{
				UIProfileDirector.mInstance.UnlockTipBtnPressed();
			}
			break;
		case ButtonName.UnlockAWindow:
			UIProfileDirector.mInstance.UnlockAWindowBtnPressed();
			break;
		case ButtonName.CancelTip:
			UIProfileDirector.mInstance.CancelTipBtnPressed();
			break;
		case ButtonName.FaceBook:
			UIProfileDirector.mInstance.GenFacebookEvent();
			break;
		case ButtonName.Twitter:
			UIProfileDirector.mInstance.GenTwitterEvent();
			break;
		case ButtonName.CloseRewardTip:
			UIProfileDirector.mInstance.CloseRewardTipPressed();
			break;
		case ButtonName.ExportSkin:
			UIProfileDirector.mInstance.ExportSkinBtnPressed();
			break;
		case ButtonName.UploadSkin:
			UIProfileDirector.mInstance.UploadSkinBtnPressed();
			break;
		case ButtonName.CloseWebView:
			UIProfileDirector.mInstance.CloseWebViewBtnPressed();
			break;
		
		default:
			break;
		}
	}
}
