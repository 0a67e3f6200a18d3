/*
 * Handles the rating prompt. Every button hides the prompt and reshows the main menu panel through
 * MainMenuDirector.mInstance, and RatingNow and NeverRemind also call
 * UserDataController.VerifyAppstoreRating.
 */
using UnityEngine;

public class RatingPopButtonEvent : MonoBehaviour {

	public enum ButtonName{
		Nil,
		RatingNow,
		RemindLater,
		NeverRemind,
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
		if(!this.enabled) return;
		switch(this.buttonName)
		{
			case ButtonName.RatingNow:
				MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
				MainMenuDirector.mInstance.RatingPopPanel.SetActive(false);
				// VerifyAppstoreRating runs before OpenURL, so it is called even if opening the
				// store page hands control away; RemindLater only swaps panels.
				UserDataController.VerifyAppstoreRating();
				Application.OpenURL("https://itunes.apple.com/app/cops-n-robbers-mine-mini-game/id686365571?mt=8");
				break;
			case ButtonName.RemindLater:
				MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
				MainMenuDirector.mInstance.RatingPopPanel.SetActive(false);
				break;
			case ButtonName.NeverRemind:
				MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
				MainMenuDirector.mInstance.RatingPopPanel.SetActive(false);
				UserDataController.VerifyAppstoreRating();
				break;
		}
	}
}
