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
	public GameObject GiftPackPanel;
	public GameObject LotteryPanel;
	public GameObject SlotRulePanel;
	public UILabel LotteryPrizeLabel;

	/// <summary>The coins one lottery draw can win, each as likely as the others.</summary>
	public int[] lotteryCoins = { 10, 20, 50, 100, 200, 500 };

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

	void Start()
	{
		// The rating pop-up covers the menu on every start until the player rates or declines.
		if (!UserDataController.IsAppstoreRatingVerified())
		{
			MainMenuPanel.SetActive(false);
			RatingPopPanel.SetActive(true);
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
		MainMenuPanel.SetActive(false);
		GiftPackPanel.SetActive(true);
	}

	public void CloseGiftPackPanelBtnPressed()
	{
		GiftPackPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
	}

	public void LotteryBtnPressed()
	{
		MainMenuPanel.SetActive(false);
		LotteryPanel.SetActive(true);
		LotteryPrizeLabel.text = string.Empty;
	}

	/// <summary>
	/// Draws one prize, credits its coins and shows it.
	/// </summary>
	public void StartToLotteryBtnPressed()
	{
		int coins = lotteryCoins[Random.Range(0, lotteryCoins.Length)];
		GrowthManagerKit.AddCoins(coins);
		LotteryPrizeLabel.text = "You won " + coins + " coins!";
	}

	public void CloseLotteryPanelBtnPressed()
	{
		LotteryPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
	}

	public void OpenSlotRulePanelBtnPressed()
	{
		LotteryPanel.SetActive(false);
		SlotRulePanel.SetActive(true);
	}

	public void CloseSlotRulePanelBtnPressed()
	{
		SlotRulePanel.SetActive(false);
		LotteryPanel.SetActive(true);
	}
}
