/*
 * Acts as the more-games screen's singleton, loading the main menu scene or passing a store link
 * or mail link to Application.OpenURL.
 */
using UnityEngine;

public class UIMoreGameDirector : MonoBehaviour {

	public static UIMoreGameDirector mInstance;
	
	// Use this for initialization
	void Awake () {
	
		mInstance = this;
	
	}
	
	void OnDestroy()
	{
		// Clears the static reference only if it still points here, so a newer instance set by its
		// own Awake is not wiped.
		if(mInstance == this)
		{
			mInstance = null;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Start()
	{
	}
	
	public void MainMenuBtnPressed()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public void DownloadCNRFpsBtnPressed()
	{
		string url = "https://itunes.apple.com/us/app/cops-n-robbers-jail-break/id714086913?mt=8";
		Application.OpenURL(url);
	}
	
	public void SendEmailBtnPressed()
	{
		Debug.Log("SendEmailBtnPressed");
		string url = "mailto:feedback@studio.example?subject=FromCopsNRobbers(FPS)&body=";
		Application.OpenURL(url);
	}
}
