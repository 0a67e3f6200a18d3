// Stand-in for the Facebook plug-in's GUI manager, not the plug-in itself: nobody is signed in
// here, so nothing is ever shared.

public static class FacebookGUIManager
{
	/// <summary>File name, under persistentDataPath, of the screenshot attached to a share.</summary>
	public static string screenshotFilename = "FacebookScreenshot.png";
}
