// Stand-in for the Facebook plug-in's GUI manager, which also shares to Twitter; not the plug-in
// itself: nobody is signed in here, so a share posts nothing and says so.
using UnityEngine;

public class FacebookGUIManager : MonoBehaviour
{
	/// <summary>File name, under persistentDataPath, of the screenshot attached to a share.</summary>
	public static string screenshotFilename = "FacebookScreenshot.png";

	void OnEnable()
	{
		MainMenuDirector.OnFacebook += Facebook;
		MainMenuDirector.OnTwitter += Twitter;
		UIMenuDirector.OnFacebook += Facebook;
		UIMenuDirector.OnTwitter += Twitter;
		UIProfileDirector.OnFacebook += Facebook;
		UIProfileDirector.OnTwitter += Twitter;
	}

	void OnDisable()
	{
		MainMenuDirector.OnFacebook -= Facebook;
		MainMenuDirector.OnTwitter -= Twitter;
		UIMenuDirector.OnFacebook -= Facebook;
		UIMenuDirector.OnTwitter -= Twitter;
		UIProfileDirector.OnFacebook -= Facebook;
		UIProfileDirector.OnTwitter -= Twitter;
	}

	void Facebook()
	{
		Engine.Output("facebook: nobody is signed in, nothing shared");
	}

	void Twitter()
	{
		Engine.Output("twitter: nobody is signed in, nothing shared");
	}
}
