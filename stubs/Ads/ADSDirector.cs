// Stand-in for the game's interstitial ad service, not the ad service itself: no ad is ever
// shown here.
using UnityEngine;

public class ADSDirector : MonoBehaviour
{
	public static ADSDirector mInstance;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	public void ShowCBInterstitial()
	{
		Engine.Output("ads: interstitial not shown");
	}
}
