/*
 * Sends the three more-games buttons to matching methods on UIMoreGameDirector.mInstance, which
 * that director's Awake sets; Nil does nothing.
 */
using UnityEngine;

public class UIMoreGameBtnEvent : MonoBehaviour {

	public enum ButtonName{
		Nil,
		MainMenu,
		DownloadCNRFps,
		SendEmail,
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
		// Unlike the other button handlers, there is no enabled check here, so clicks are handled
		// even when the component is disabled.
		switch(this.buttonName)
		{
			case ButtonName.MainMenu:
				UIMoreGameDirector.mInstance.MainMenuBtnPressed();
				break;
			case ButtonName.DownloadCNRFps:
				UIMoreGameDirector.mInstance.DownloadCNRFpsBtnPressed();
				break;
			case ButtonName.SendEmail:
				UIMoreGameDirector.mInstance.SendEmailBtnPressed();
				break;
			default:
				break;
		}
	}
}
