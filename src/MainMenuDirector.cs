using UnityEngine;

/// <summary>
/// Singleton controller for the main menu: gift pack, lottery, slot rules, rating pop-up and
/// share.
/// </summary>
public class MainMenuDirector : MonoBehaviour
{
	public static MainMenuDirector mInstance;

	public GameObject MainMenuPanel;
	public GameObject RatingPopPanel;

	public string facebookTextStr;
	public string twitterTextStr;

	public delegate void FacebookEventHandler();
	public static event FacebookEventHandler OnFacebook;

	public delegate void TwitterEventHandler();
	public static event TwitterEventHandler OnTwitter;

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

	public void GenFacebookEvent()
	{
		if (OnFacebook != null)
		{
			OnFacebook();
		}
	}

	public void GenTwitterEvent()
	{
		if (OnTwitter != null)
		{
			OnTwitter();
		}
	}

	public void GetGiftPackBtnPressed()
	{
	}

	public void CloseGiftPackPanelBtnPressed()
	{
	}

	public void LotteryBtnPressed()
	{
	}

	public void StartToLotteryBtnPressed()
	{
	}

	public void CloseLotteryPanelBtnPressed()
	{
	}

	public void OpenSlotRulePanelBtnPressed()
	{
	}

	public void CloseSlotRulePanelBtnPressed()
	{
	}
}
