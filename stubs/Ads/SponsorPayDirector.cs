// Stand-in for the game's SponsorPay offer-wall service, not the service itself: the offer wall
// opens nothing and no coins are ever earned.
using UnityEngine;

public class SponsorPayDirector : MonoBehaviour
{
	public static SponsorPayDirector mInstance;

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

	public void LaunchOfferWallEx()
	{
		Debug.Log("SponsorPayDirector: offer wall opened");
	}

	public void RequestAndGetCoins()
	{
		Debug.Log("SponsorPayDirector: no coins earned");
	}
}
