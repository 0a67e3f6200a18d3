/*
 * Sends main menu button clicks on by the Inspector-set buttonName. Gift pack, lottery, slot rule
 * and sharing buttons go to MainMenuDirector.mInstance, and the two coin buttons go to
 * SponsorPayDirector.mInstance, so each singleton must be set before its buttons are pressed.
 */
using UnityEngine;

public class UIMainMenuBtnEvent : MonoBehaviour {

	public enum ButtonName{
		Nil,
		GetGift,
		CloseGetGiftPanel,
		Lottery,
		StartToLottery,
		CloseLotteryPanel,
		Facebook,
		Twitter,
		OpenSlotRulePanel,
		CloseSlotRulePanel,
		FreeCoins,
		GetCoins,
	}
	
	public ButtonName buttonName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Returning while disabled lets the menu block these buttons by disabling the component,
		// for example while another panel is open.
		if(!this.enabled) return;
		// Nil, and any value without a case, lands in default and does nothing.
		switch(this.buttonName)
		{
			case ButtonName.GetGift:
				MainMenuDirector.mInstance.GetGiftPackBtnPressed();
				break;
			case ButtonName.CloseGetGiftPanel:
				MainMenuDirector.mInstance.CloseGiftPackPanelBtnPressed();
				break;
			case ButtonName.Lottery:
				MainMenuDirector.mInstance.LotteryBtnPressed();
				break;
			case ButtonName.StartToLottery:
				MainMenuDirector.mInstance.StartToLotteryBtnPressed();
				break;
			case ButtonName.CloseLotteryPanel:
				MainMenuDirector.mInstance.CloseLotteryPanelBtnPressed();
				break;
			case ButtonName.Facebook:
				MainMenuDirector.mInstance.GenFacebookEvent();
				break;
			case ButtonName.Twitter:
				MainMenuDirector.mInstance.GenTwitterEvent();
				break;
			case ButtonName.OpenSlotRulePanel:
				MainMenuDirector.mInstance.OpenSlotRulePanelBtnPressed();
				break;
			case ButtonName.CloseSlotRulePanel:
				MainMenuDirector.mInstance.CloseSlotRulePanelBtnPressed();
				break;
			case ButtonName.FreeCoins:
				SponsorPayDirector.mInstance.LaunchOfferWallEx();
				break;
			case ButtonName.GetCoins:
				SponsorPayDirector.mInstance.RequestAndGetCoins();
				break;
			default:
				break;
		}
	}
}
