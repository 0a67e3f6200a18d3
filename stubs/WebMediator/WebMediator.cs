// Stand-in for the WebMediator plug-in (a native web view over the scene), not the plug-in
// itself: there is no web view here, so each call is only logged.
using UnityEngine;

public static class WebMediator
{
	public static void Install()
	{
		Debug.Log("WebMediator: installed");
	}

	public static void LoadUrl(string url)
	{
		Debug.Log("WebMediator: load " + url);
	}

	public static void SetMargin(int left, int top, int right, int bottom)
	{
		Debug.Log("WebMediator: margin " + left + " " + top + " " + right + " " + bottom);
	}

	public static void Show()
	{
		Debug.Log("WebMediator: show");
	}

	public static void Hide()
	{
		Debug.Log("WebMediator: hide");
	}
}
