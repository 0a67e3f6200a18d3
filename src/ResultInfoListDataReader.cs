/*
 * Fills the stronghold-mode result screen and animates its resource bars. Awake binds and clears
 * seven cop and seven robber rows of labels. ShowStrongholdModeResult then writes the rows, the
 * coin and experience rewards, the winner icon and both resource bars, hides the player's rating
 * sprite and starts ShowRatingSprite. Only DelayToAShowAnimation sets the animation flags. While
 * either side flag is set, Update runs FillAmountAnimation each frame, and once both clear it
 * plays the rating sound and starts ShowRatingSprite, which reveals the rating only when no bar
 * animation remains.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResultInfoListDataReader : MonoBehaviour {
	
	private const int MAX_DISPLAY_NUM = 7;
	
	public UILabel[] mCopNickName = new UILabel[MAX_DISPLAY_NUM];
	public UILabel[] mCopKillDeadNum = new UILabel[MAX_DISPLAY_NUM];
	public UILabel[] mCopRating = new UILabel[MAX_DISPLAY_NUM];
	
	public UILabel[] mRobberNickName = new UILabel[MAX_DISPLAY_NUM];
	public UILabel[] mRobberKillDeadNum = new UILabel[MAX_DISPLAY_NUM];
	public UILabel[] mRobberRating = new UILabel[MAX_DISPLAY_NUM];
	
	public UILabel coinNumLabel;
	public UILabel expNumLabel;
    //点击号召获胜贡献度标签
    public UILabel copResourceNumLabel;
	public UILabel robberResourceNumLabel;
	
	private int coinNum;
	private int expNum;
	private int copResourceNum;
	private int robberResourceNum;
	private int resourceTotalNum;
    //点击号召获胜贡献度滚动条fillAmount值
	private float copResFillAmount;
	private float robberResFillAmount;
	//玩家生存评分激活标签
	public UISprite ratingSprite;
    //点击号召获胜贡献度滚动条
    public UISprite copResSprite;
	public UISprite robberResSprite;
	//获胜方 Icon
	public UISprite robberWinSprite;
	public UISprite copWinSprite;
	
	//动画开始触发标志位
	bool canStartAnimationCop = false;
	bool canStartAnimationRob = false;
	bool canStartAnimation = false;
    //博拉游戏获胜方，警察是否胜利
	bool isCopWin = false;
	
	//激活渐变音源
	public GameObject showRatingAudio;
	
	void Awake () {
	
		//标签初始化：隐藏标签
		robberWinSprite.alpha = 0;
		copWinSprite.alpha = 0;
		//玩家贡献度标签隐藏
	    for(int i=0; i<MAX_DISPLAY_NUM; i++)
		{
			// Cop rows use child names with a B, such as Label(NickB1), and robber rows use the
			// same names without it, numbered 1 to MAX_DISPLAY_NUM, so all 42 of these children
			// must exist.
			mCopNickName[i] = transform.FindChild("Label(NickB"+(i+1).ToString()+")").GetComponent<UILabel>();
			mCopKillDeadNum[i] = transform.FindChild("Label(KillB"+(i+1).ToString()+")").GetComponent<UILabel>();
			mCopRating[i] = transform.FindChild("Label(RB"+(i+1).ToString()+")").GetComponent<UILabel>();
			
			mCopNickName[i].text = string.Empty;
			mCopKillDeadNum[i].text = string.Empty;
			mCopRating[i].text = string.Empty;
			
			mRobberNickName[i] = transform.FindChild("Label(Nick"+(i+1).ToString()+")").GetComponent<UILabel>();
			mRobberKillDeadNum[i] = transform.FindChild("Label(Kill"+(i+1).ToString()+")").GetComponent<UILabel>();
			mRobberRating[i] = transform.FindChild("Label(R"+(i+1).ToString()+")").GetComponent<UILabel>();
			
			mRobberNickName[i].text = string.Empty;
			mRobberKillDeadNum[i].text = string.Empty;
			mRobberRating[i].text = string.Empty;
		}
	}
	
	//生存模式：已死亡角色昵称显示
	public void ShowStrongholdModeResult (TeamType winTeam, 
										  PlayerInfo myPInfo,
										  GrowthGameRatingTag myRating, 
										  List<GrowthGameRatingTag> copRatingList,
										  List<GrowthGameRatingTag> robberRatingList,
	                                      List<PlayerInfo> copRankInfoList, 
	                                      List<PlayerInfo> robberRankInfoList )
	{
		
		// The logging reads the rating list at the same index, so each rating list must be at
		// least as long as its rank list.
		for(int i = 0; i < copRankInfoList.Count; i++){
			Debug.Log("Cop-" +copRankInfoList[i].mNickName+" : " + copRatingList[i].ToString());
		}
		for(int i= 0;i < robberRankInfoList.Count; i++){
			Debug.Log("Rob-" +robberRankInfoList[i].mNickName+ " : " + robberRatingList[i].ToString());
		}
        #region 显示评级
        // At most seven entries per side are shown; rows past a shorter list keep the empty text
        // set in Awake.
        for(int i = 0; i < MAX_DISPLAY_NUM; i++){
			if(i < copRankInfoList.Count && i < copRatingList.Count) {
				mCopNickName[i].text = copRankInfoList[i].mNickName;
				mCopKillDeadNum[i].text = copRankInfoList[i].mKillNum + "/" +copRankInfoList[i].mDeadNum;
				// The rating text is the enum name after its first underscore, so RatingTag_S
				// shows as S.
				mCopRating[i].text = copRatingList[i].ToString().Split(new char[] {'_'})[1];
			}
			if(i < robberRankInfoList.Count && i < robberRatingList.Count){
				mRobberNickName[i].text = robberRankInfoList[i].mNickName;
				mRobberKillDeadNum[i].text = robberRankInfoList[i].mKillNum + "/" +robberRankInfoList[i].mDeadNum;
				mRobberRating[i].text = robberRatingList[i].ToString().Split(new char[] {'_'})[1];	
			} 
		}
        #endregion

        #region 显示金币、经验奖励（没有福利奖励）
		//金币奖励 = 对局奖励金币 + (杀敌-死亡>0)?(杀敌-死亡):0 + 10
		coinNum = GrowthManagerKit.GetOncePlayCoinsReward(GrowthGameModeTag.tStronghold, myRating) + ((CNRMultiplayerManager.mInstance.myPlayerInfo.mKillNum - CNRMultiplayerManager.mInstance.myPlayerInfo.mDeadNum <=0) ? 0 : (CNRMultiplayerManager.mInstance.myPlayerInfo.mKillNum - CNRMultiplayerManager.mInstance.myPlayerInfo.mDeadNum)) + 10;
       	expNum = GrowthManagerKit.GetOncePlayExpReward(GrowthGameModeTag.tStronghold, myRating);
		// coinNum adds the stronghold rating reward, the positive part of kills minus deaths from
		// CNRMultiplayerManager's myPlayerInfo, and 10. With a base of 50, 8 kills and 3 deaths it
		// is 50 + 5 + 10 = 65.
		coinNumLabel.text = "+"+coinNum;
		expNumLabel.text = "+"+expNum;
        #endregion

        #region 显示两大阵营贡献度（结果动画）
        //贡献度初始化
		copResourceNum = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.copResource;
		robberResourceNum = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.robberResource;
		resourceTotalNum = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.MAX_RESOURCES;
		// Only the winning side keeps its resource count and the loser's is zeroed before labels
		// and bars are written; any winTeam other than Robber counts as a cop win.
		if(winTeam == TeamType.Robber )
		{
			copResourceNum = 0;
			robberWinSprite.alpha = 1.0f;
			copWinSprite.alpha = 0.0f;
			copResourceNumLabel.text = "+" + copResourceNum;
			robberResourceNumLabel.text = "+"+robberResourceNum;
		}
		else {
			robberResourceNum = 0;
			robberWinSprite.alpha = 0.0f;
			copWinSprite.alpha = 1.0f;
			copResourceNumLabel.text = "+" + copResourceNum;
			robberResourceNumLabel.text = "+"+robberResourceNum;
		}
		#endregion

		//生存评分显示
		SetMyRatingSprite(myRating);
		
		//贡献滚动条fillAmount进度计算
		copResFillAmount = copResourceNum*100/resourceTotalNum;
		// The percent is found in integer arithmetic before the float division: 37 of 120
		// resources gives 3700/120 = 30, then 0.30. resourceTotalNum must be nonzero.
		robberResFillAmount = robberResourceNum*100/resourceTotalNum;
		copResFillAmount = copResFillAmount/100; //换算成浮点数
		robberResFillAmount = robberResFillAmount/100;
		copResSprite.GetComponent<UISprite>().fillAmount = copResFillAmount;
		robberResSprite.GetComponent<UISprite>().fillAmount = robberResFillAmount;

		// Unless DelayToAShowAnimation has already armed the flags, this only reveals the rating
		// after 0.6 seconds.
		StartCoroutine (ShowRatingSprite (0.6f));
	}
	
	/*
	 *  中间动画函数
	 */
	void FillAmountAnimation ()
	{ 
		//点击号召进度条动画计算
		if (copResSprite != null) {
			// The bar drops 0.004 per call until it passes below zero, so a 0.30 bar takes about
			// 76 frames. The count drops by one only on frames divisible by 5, so a count of 30
			// takes about 150 frames.
			if(copResFillAmount >= 0.0f){
				copResFillAmount -= 0.004f;
				copResSprite.GetComponent<UISprite>().fillAmount = copResFillAmount;
			}
		
			if(copResourceNum > 0 && (Time.frameCount % 5 == 0)){
				copResourceNum--;
				copResourceNumLabel.text = "+"+copResourceNum;
			}
			
			// The side flag clears only once both the bar and the count reach zero, so the slower
			// of the two sets the length.
			if(copResFillAmount <= 0.0f && copResourceNum <= 0){
				canStartAnimationCop = false;
			}
		}
		
		//鼓励号召进度条动画计算
		if(robberResSprite != null){
			if(robberResFillAmount >= 0.0f){
				robberResFillAmount -= 0.004f;
				robberResSprite.GetComponent<UISprite>().fillAmount = robberResFillAmount;
			}
			if(robberResourceNum > 0 && (Time.frameCount % 5 == 0)){
				robberResourceNum--;
				robberResourceNumLabel.text = "+"+robberResourceNum;
			}
			
			if(robberResFillAmount <= 0.0f && robberResourceNum <= 0){
				canStartAnimationRob = false;
			}
		}
	}
	
	void SetMyRatingSprite (GrowthGameRatingTag myRating)
	{
		// The sprite is hidden here and shown later by ShowRatingSprite; a rating without a case
		// keeps the previous sprite name.
		ratingSprite.alpha = 0;
		switch (myRating) {
		case GrowthGameRatingTag.RatingTag_A:
			ratingSprite.GetComponent<UISprite>().spriteName = "Rating_A";
			break;
		case GrowthGameRatingTag.RatingTag_B:
			ratingSprite.GetComponent<UISprite>().spriteName = "Rating_B";
			break;
		case GrowthGameRatingTag.RatingTag_C:
			ratingSprite.GetComponent<UISprite>().spriteName = "Rating_C";
			break;
		case GrowthGameRatingTag.RatingTag_D:
			ratingSprite.GetComponent<UISprite>().spriteName = "Rating_D";
			break;
		case GrowthGameRatingTag.RatingTag_E:
			ratingSprite.GetComponent<UISprite>().spriteName = "Rating_E";
			break;
		case GrowthGameRatingTag.RatingTag_F:
			ratingSprite.GetComponent<UISprite>().spriteName = "Rating_F";
			break;
		case GrowthGameRatingTag.RatingTag_S:
			ratingSprite.GetComponent<UISprite>().spriteName = "Rating_S";
			break;
		default:
			break;
					
		}
	}
	
	void Update ()
	{
		// The bar animation comes first. Once both sides finish, the else branch plays the sound
		// and starts a coroutine on each frame until the first one clears canStartAnimation 0.5
		// seconds later.
		if(canStartAnimationRob || canStartAnimationCop){
			FillAmountAnimation();
		}else if(canStartAnimation){
			showRatingAudio.GetComponent<AudioSource>().Play();
			StartCoroutine(ShowRatingSprite(0.5f));
		}
	}
	
	IEnumerator ShowRatingSprite(float seconds)
	{
		yield return new WaitForSeconds (seconds);
		// During the bar animation this does nothing, so the rating appears only after both sides
		// finish.
		if(!canStartAnimationRob && !canStartAnimationCop){
			canStartAnimation = false;
			ratingSprite.alpha = 1;
		}
	}
	
	/// <summary>
	/// After the delay this arms all three flags, which starts the bar drain in Update and then the
	/// sound and the rating reveal.
	/// </summary>
	IEnumerator DelayToAShowAnimation(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		canStartAnimation = true;
		canStartAnimationCop = true;
		canStartAnimationRob = true;
	}
}
