/*
 * Drives the stronghold-mode HUD from CNRMultiplayerManager's shared state. Start looks up the
 * player head sprite by name and calls SetTeam once. SetTeam shows or hides the resource widgets
 * by mode, caches the resource maximum and picks the head sprite by team. After that, in
 * stronghold mode, Update calls SetResourceBar every frame to refresh both fill bars, their number
 * labels, the bar colors and the two flag sprites. SetResourceBar divides by the total cached in
 * SetTeam, which works because Unity runs Start before the first Update.
 */
using UnityEngine;

public class UIModDirector : MonoBehaviour
{
    public GameObject copResHeadSprite;
    public GameObject copResSprite;
    public GameObject copResBackSprite;
    
    public GameObject robberResHeadSprite;
    public GameObject robberResSprite;
    public GameObject robberResBackSprite;
    
    public GameObject robberFlagSprite;
    public GameObject copFlagSprite;
    
	public GameObject robberResourceLabel;
    public GameObject copResourceLabel;
    
    /// <summary>
    /// Found by its GameObject name in Start; it may stay null, which SetTeam checks before setting
    /// its sprite.
    /// </summary>
    private GameObject playerHeadSprite;
    
    private int copResourceNum;
	private int robberResourceNum;
    /// <summary>
    /// Cached from MAX_RESOURCES in SetTeam and used as the divisor for both bars.
    /// </summary>
    private int resourceTotalNum;
    
    private float copResFillAmount;
    private float robberResFillAmount;
    
    void Start()
    {
        playerHeadSprite = GameObject.Find("Sprite (PlayerHead)");
        SetTeam();
    }

    // Update is called once per frame
    void Update()
    {
        if (CNRMultiplayerManager.mInstance.myModeInfo.mCurMode == GrowthGameModeTag.tStronghold)
        {
            SetResourceBar();
        }
    }
    
    /// <summary>
    /// Outside stronghold mode the flags and labels are hidden as well. In stronghold mode only the
    /// six bar sprites are turned on, and the flags and labels keep their scene state.
    /// </summary>
    void SetTeam()
    {
        if (CNRMultiplayerManager.mInstance != null
            && CNRMultiplayerManager.mInstance.myModeInfo.mCurMode == GrowthGameModeTag.tStronghold)
        {
            if (copResHeadSprite != null)
                copResHeadSprite.SetActive(true);
            if (copResHeadSprite != null)
                copResSprite.SetActive(true);
            if (copResHeadSprite != null)
                copResBackSprite.SetActive(true);
            if (copResHeadSprite != null)
                robberResHeadSprite.SetActive(true);
            if (copResHeadSprite != null)
                robberResSprite.SetActive(true);
            if (copResHeadSprite != null)
                robberResBackSprite.SetActive(true);
        }
        else
        {
            if (copResHeadSprite != null)
                copResHeadSprite.SetActive(false);
            if (copResHeadSprite != null)
                copResSprite.SetActive(false);
            if (copResHeadSprite != null)
                copResBackSprite.SetActive(false);
            if (copResHeadSprite != null)
                robberResHeadSprite.SetActive(false);
            if (copResHeadSprite != null)
                robberResSprite.SetActive(false);
            if (copResHeadSprite != null)
                robberResBackSprite.SetActive(false);
            
            if (copFlagSprite != null)
                copFlagSprite.SetActive(false);
            if (robberFlagSprite != null)
                robberFlagSprite.SetActive(false);
            
            if (robberResourceLabel != null)
                robberResourceLabel.SetActive(false);
            if (copResourceLabel != null)
                copResourceLabel.SetActive(false);
        }
		if (CNRMultiplayerManager.mInstance != null)
        {
            resourceTotalNum = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.MAX_RESOURCES;
            // A cop player gets the "player2" head sprite; any other team gets "player".
            if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
            {
                if (playerHeadSprite != null)
                {
                    playerHeadSprite.GetComponent<UISprite>().spriteName = "player2";
                }
            }
            else
            {
                if (playerHeadSprite != null)
                {
                    playerHeadSprite.GetComponent<UISprite>().spriteName = "player";
                }
            }
        }
    }
    
    void SetResourceBar()
    {
        copResourceNum = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.copResource;
        robberResourceNum = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.robberResource;
        
        // Integer math: the count times 100 is divided by the total and truncated, then divided by
        // 100 as a float to give the fill. Example: 37 of 120 gives 3700/120 = 30, so the fill is
        // 0.30. Fills therefore move in whole-percent steps.
        copResFillAmount = copResourceNum*100/resourceTotalNum;
        robberResFillAmount = robberResourceNum*100/resourceTotalNum;
        
        copResSprite.GetComponent<UISprite>().fillAmount = copResFillAmount/100;
        robberResSprite.GetComponent<UISprite>().fillAmount = robberResFillAmount/100;
        
        robberResourceLabel.GetComponent<UILabel>().text = robberResourceNum.ToString();
        copResourceLabel.GetComponent<UILabel>().text = copResourceNum.ToString();
        
        // The player's own team bar is green and the other team's is red. The sprite names are
        // compared first, so each sprite is reassigned only when it differs.
        if (CNRMultiplayerManager.mInstance != null
            && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
        {
            if (copResSprite.GetComponent<UISprite>().spriteName != "blood_green")
            {
                copResSprite.GetComponent<UISprite>().spriteName = "blood_green";
            }
            if (robberResSprite.GetComponent<UISprite>().spriteName != "blood_red")
            {
                robberResSprite.GetComponent<UISprite>().spriteName = "blood_red";
            }
        }
        else
        {
            if (copResSprite.GetComponent<UISprite>().spriteName != "blood_red")
            {
                copResSprite.GetComponent<UISprite>().spriteName = "blood_red";
            }
            if (robberResSprite.GetComponent<UISprite>().spriteName != "blood_green")
            {
                robberResSprite.GetComponent<UISprite>().spriteName = "blood_green";
            }
        }

        // The flags reflect both hold points. Both held by robbers fills the robber flag, both
        // held by cops fills the cop flag, and any mix or other state splits them 0.5 each.
        if (CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.holdState_1 == StrongholdHoldState.robberHold
            && CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.holdState_2 == StrongholdHoldState.robberHold)
        {
            copFlagSprite.GetComponent<UISprite>().fillAmount = 0;
            robberFlagSprite.GetComponent<UISprite>().fillAmount = 1;
        }
        else if (CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.holdState_1 ==StrongholdHoldState.copHold
            && CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.holdState_2 ==StrongholdHoldState.copHold)
        {
            copFlagSprite.GetComponent<UISprite>().fillAmount = 1;
            robberFlagSprite.GetComponent<UISprite>().fillAmount = 0;
        }
        else
        {
            copFlagSprite.GetComponent<UISprite>().fillAmount = 0.5f;
            robberFlagSprite.GetComponent<UISprite>().fillAmount = 0.5f;
        }
    }
}
