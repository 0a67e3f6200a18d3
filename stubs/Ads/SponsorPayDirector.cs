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
		Engine.Output("sponsorpay: offer wall opened, no offers here");
	}

	public void RequestAndGetCoins()
	{
		Engine.Output("sponsorpay: no coins earned");
	}
}
