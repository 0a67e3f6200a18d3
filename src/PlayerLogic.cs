/*
 * Runs the local player's health, death, respawn and kill rewards. Damage comes in through
 * PlayerDamage, PlayerDamageOnline or the '@'-separated PlayerDamageStrOnline, and it only lowers
 * blood. Update sees blood at or below zero, marks the player dead, shows a five-second countdown
 * and starts waitForGeneratePlayer, which moves the player to a spawn point and gives back 100
 * blood. Kills reported back through AddOneKill update growth statistics, experience, coins and
 * kill-streak prompts. Each frame, Update also maps the selected weapon name to mWeaponType.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;

public class PlayerLogic : MonoBehaviour
{
    /// <summary>
    /// Update keeps this in step with the weapon name in NGUI.mInstance.curWeapon.
    /// </summary>
    public WeaponType mWeaponType  = WeaponType.Deagle;
    /// <summary>
    /// Static handle to the most recently awakened PlayerLogic; OnDestroy clears it only when it
    /// still points at the instance being destroyed.
    /// </summary>
    public static PlayerLogic mInstance = null;
    //供于PlayerType.cs调用 int 1敌人剩余人数 2玩家子弹量（暂时无）3生命值
    public int PeopleNum = 0;
    /// <summary>
    /// Health, set to 100 in Awake and on respawn; damage can push it below zero, and Update clamps
    /// it to 0 when it handles the death.
    /// </summary>
    public int blood = 0;
    /// <summary>
    /// Time of death used by countdown; the Awake value is replaced on every death before Update
    /// calls countdown.
    /// </summary>
    public System.DateTime lastDateTime;
    //统计玩家击败怪物数
    public int killedNum = 0;
    //统计玩家死亡次数
    public int deadNum = 0;
    //怪物位置分布
    public Transform playerBot;
    private Vector3 playerPositon;
    /// <summary>
    /// UILabel that shows the respawn countdown; it is emptied whenever no countdown is running.
    /// </summary>
    private GameObject goSeconds ;
    //判断玩家是否死亡
    public bool bDied = false;
    //死亡图片层
    public GameObject goDied ;
    /// <summary>
    /// Set to dead while waitForGeneratePlayer waits and back to idle when it revives the player.
    /// </summary>
    public PlayerStatus mStatus;
    //玩家死亡音频对象
    private AudioSource audioEnemyDie = null;

    private AudioSource audioBulletHit = null;
    //跟踪子弹的位置 用于跟踪
    public Vector3 mFirePointPos = Vector3.zero;

	//连杀语音
	private AudioSource twoKill = null;
	private AudioSource fourKill = null;
	private AudioSource sixKill = null;
	private AudioSource eightKill = null;
	private AudioSource tenKill = null;
    private AudioSource headShotKill = null;
	//不死亡 没有被杀死的计数器 用于连杀系统
	private int killNumNoDie = 0;

    private static Dictionary<string, int> dv;
    /// <summary>
    /// Stores a fire-point position passed in from outside; Awake resets it to zero.
    /// </summary>
    public void GetMyFirePointPosOnline(Vector3 pos){
        mFirePointPos = pos;
    }

    // Use this for initialization
    void Awake()
    {
        // The lookups below use GameObject.Find, which returns null when no object has that name,
        // so each named scene object must exist or Awake throws.
        mInstance = this;
        PeopleNum = 10;
        blood = 100;
        killedNum = 0;
        killNumNoDie = 0;
        goSeconds = GameObject.Find("Seconds");
        bDied = false;

        goSeconds.GetComponent<UILabel>().text = string.Empty;
        lastDateTime = System.DateTime.Now;
        
        audioEnemyDie = GameObject.Find("EnemyDieAudio").GetComponent<AudioSource>();
        audioBulletHit = GameObject.Find("BulletHitAudio").GetComponent<AudioSource>();
        
        headShotKill = GameObject.Find("headshotKill").GetComponent<AudioSource>();
        goDied = GameObject.Find("IsDied");
        // The death overlay's visibility follows bDied here, in Update's death branch and after
        // respawn.
        goDied.renderer.enabled = bDied;
        mStatus = PlayerStatus.idle;
        mFirePointPos = Vector3.zero;
    }

    void OnDestroy(){
        // Keeps the per-round death record as the larger of the stored value and this round's
        // deadNum: a stored 3 with 5 deaths this round writes 5, and 2 deaths leave 3.
        int maxCurValue = GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tMaxDeadOneRound);
        int topsDeads = System.Math.Max(maxCurValue,deadNum);
        GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tMaxDeadOneRound,topsDeads);
        // The static handle is cleared only when it still points here, so a newer instance set by
        // its own Awake is not lost.
        if( mInstance == this)
            mInstance = null;
    }
    //玩家出生点设置 4点
    public Vector3 GetSpawnPlayerPosition()
    {
        Vector3 tempPoint = Vector3.zero;
        // The int overload of Random.Range excludes the upper bound, so this gives 1 to 4, one
        // value per named spawn point.
        int tempRand = Random.Range(1,5);
        switch (tempRand)
        {
            case 1:
                tempPoint = GameObject.Find("SpawnList/Position1").transform.position;
                break;
            case 2:
                tempPoint = GameObject.Find("SpawnList/Position2").transform.position;
                break;
            case 3:
                tempPoint = GameObject.Find("SpawnList/Position3").transform.position;
                break;
            case 4:
                tempPoint = GameObject.Find("SpawnList/Position4").transform.position;
                break;
            default:
                tempPoint = GameObject.Find("SpawnList/Position1").transform.position;
                break;
        }
        return tempPoint;
    }

    void Start()
    {
        //选择普通地图出生位置
        RandomPosition();
            
		// In the FreeRun7 levels the starting weapon depends on the GingerbreadKnife PlayerPrefs
		// count: 1 or more picks GingerbreadKnife, otherwise BallisticKnife.
		if(Application.loadedLevelName =="FreeRun7" || Application.loadedLevelName=="FreeRun7_1")
		{
			//初始化武器
			if(PlayerPrefs.GetInt("GingerbreadKnife",0)>=1)
				mWeaponType =  WeaponType.GingerbreadKnife;
			else
				mWeaponType =  WeaponType.BallisticKnife;
		}
    }

    void Update()
    {
        //在线（wifi）对战模式，人数大于0
        if (Game.mInstance.gameMode == Game.Mode.LocalOnline)
        {
            // In LocalOnline mode the count is refilled to 10 every frame before the death check,
            // so a death there only drops it to 9 and the game-over branch below cannot run.
            PeopleNum = 10;
        }
        //玩家死亡逻辑处理，实现重生
        if (!bDied && blood <= 0)
        {
            //播放死亡音效
            playPlayerDieAudio();
            // bDied guards this block, so each death is handled once rather than on every frame
            // until respawn.
            blood = 0;
            bDied = true;
            goDied.renderer.enabled = bDied;
            // Turning off the CharacterController stops movement while dead; waitForGeneratePlayer
            // turns it back on.
            gameObject.GetComponent<CharacterController>().enabled = false;
            PeopleNum--;
            //死亡次数+1
            deadNum++;
            //玩家死亡时，连杀数为0 退出
            killNumNoDie = 0;
			// Offline, PeopleNum starts at 10: deaths one to ten bring it down to 0 and still
			// respawn. The eleventh makes it -1, which is clamped to 0 and calls GameOverEvent
			// with no respawn started.
			if (mInstance.PeopleNum <0)
			{
                mInstance.PeopleNum = 0;
				UIMenuDirectorExt.mInstance.GameOverEvent();
                return;
            }
            // Respawn follows after five seconds of WaitForSeconds, the same five seconds the
            // countdown label shows.
            StartCoroutine(waitForGeneratePlayer(5));
            // The countdown reads the game clock, the one the respawn's WaitForSeconds runs on.
            lastDateTime = System.DateTime.MinValue.AddSeconds(Time.time);
        }
        // countdown runs on every frame while dead, to keep the label current.
        if (bDied)
        { countdown(); }

        //动态调节武器、
        switch (NGUI.mInstance.curWeapon)
        {
            // Names map to enum values by exact string; "Blaser R93" maps to AWP, and any unknown
            // name, null included, falls back to Deagle.
            case "Deagle":
                mWeaponType = WeaponType.Deagle;
                break;
            case "M67": 
                mWeaponType = WeaponType.M67;
                break;
            case "M87T":
                mWeaponType = WeaponType.M87T;
                break;
            case "MP5KA4":
                mWeaponType = WeaponType.MP5KA4;
                break;
            case "RPG":
                mWeaponType = WeaponType.RPG;
                break;
            case "STW-25":
                mWeaponType = WeaponType.STW_25;
                break;
		    case "BallisticKnife":
				mWeaponType = WeaponType.BallisticKnife;
				break;
		    case "Blaser R93":
				mWeaponType = WeaponType.AWP;
				break;
		    case "G36K":
				mWeaponType = WeaponType.G36K;
				break;
		    case "GLOCK21":
				mWeaponType = WeaponType.GLOCK21;
				break;
		    case "MP5KA5":
				mWeaponType = WeaponType.MP5KA5;
				break;
		    case "UZI":
				mWeaponType = WeaponType.UZI;
				break;
		    case "MilkBomb":
				mWeaponType = WeaponType.MilkBomb;
                break;
            case "M249":
				mWeaponType = WeaponType.M249;
				break;
            case "CandyRifle":
                mWeaponType = WeaponType.CandyRifle;
                break;
            case "ChristmasSniper":
                mWeaponType = WeaponType.ChristmasSniper;
                break;
            case "GingerbreadBomb":
                mWeaponType = WeaponType.GingerbreadBomb;
                break;
            case "GingerbreadKnife":
                mWeaponType = WeaponType.GingerbreadKnife;
                break;
            case "SantaGun":
                mWeaponType = WeaponType.SantaGun;
                break;
            default:
                mWeaponType = WeaponType.Deagle;
			break;
        }
    }
    //玩家重生倒计时
    public void countdown()
    {
        // Both times are built on DateTime.MinValue plus game seconds, so their tick difference is
        // the game time since death; Duration makes it non-negative.
        System.DateTime currentDateTime = System.DateTime.MinValue.AddSeconds(Time.time);
        System.TimeSpan ts1 = new System.TimeSpan(lastDateTime.Ticks);
        System.TimeSpan ts2 = new System.TimeSpan(currentDateTime.Ticks);
        System.TimeSpan ts = ts2.Subtract(ts1).Duration();

        // ts.Seconds is the whole-second part of the span. Example: death at Time.time 12.3 and
        // now 14.8 give 2.5 s, Seconds 2 and the label "3"; at 5 or more the label is cleared.
        if (ts.Seconds >= 5)
        { goSeconds.GetComponent<UILabel>().text = string.Empty; return; }

        if (ts.Seconds == 0)
        {
            goSeconds.GetComponent<UILabel>().text = "5";
        }
        else if (ts.Seconds == 1)
        {
            goSeconds.GetComponent<UILabel>().text = "4";
        }
        else if (ts.Seconds == 2)
        {
            goSeconds.GetComponent<UILabel>().text = "3";
        }
        else if (ts.Seconds == 3)
        {
            goSeconds.GetComponent<UILabel>().text = "2";
        }
        else if (ts.Seconds == 4)
        {
            goSeconds.GetComponent<UILabel>().text = "1";
        }
    }

    //播放玩家死亡音效
    public void playPlayerDieAudio()
    {
        // Plays the clip from the EnemyDieAudio object found in Awake.
        audioEnemyDie.Play();
    }

    //播放玩家子弹击中时间
    public void playBulletHitAudio()
    {
        audioBulletHit.Play();
    }
    
    /// <summary>
    /// Holds mStatus at dead for the given seconds, then places and revives the player; only
    /// Update's death branch starts it.
    /// </summary>
    IEnumerator waitForGeneratePlayer(int seconds)
    {
        mStatus = PlayerStatus.dead;
        yield return new WaitForSeconds(seconds);
        //根据wifi多人数作战模式，对玩家进行不同的随机点出生
        if (Game.mInstance != null && Game.mInstance.gameMode == Game.Mode.LocalOnline)
        {
            // LocalOnline respawns use the team spawn points through RandomPosition; every other
            // mode, Team included, uses the Spawn_1 to Spawn_5 pick below.
            RandomPosition();
        }
        else
        {
            // Random.Range(1, 6) gives 1 to 5; if that Spawn_ object is missing, the player
            // revives where it died.
            int spawnIndex = Random.Range(1, 6);
            if (GameObject.Find("Spawn_" + spawnIndex.ToString()) != null)
            {
                transform.position = GameObject.Find("Spawn_" + spawnIndex.ToString()).transform.position;
            }
        }

        // Revival undoes each step of Update's death branch: controller on, blood 100, bDied false
        // and overlay hidden.
        mStatus = PlayerStatus.idle;
        gameObject.GetComponent<CharacterController>().enabled = true;
        blood = 100;
        bDied = false;
        goDied.renderer.enabled = bDied;
        //去除倒计时
        goSeconds.GetComponent<UILabel>().text = string.Empty;
    }
    
    public void RandomPosition()
    {
        // LocalOnline picks one of four points per team, Spawn_1_n for the Cop team and Spawn_2_n
        // for any other, with n from 1 to 4; these Find calls have no null check, so every such
        // point must exist.
        int spawnIndex = 1;
        if (Game.mInstance != null && Game.mInstance.gameMode == Game.Mode.LocalOnline)
        {
            spawnIndex = Random.Range(1, 5);
            if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
            {
               transform.position = GameObject.Find("Spawn_1_"+spawnIndex).transform.position;
            }
            else
            {
			    transform.position = GameObject.Find("Spawn_2_"+spawnIndex).transform.position;
            }
        }
        else if (Game.mInstance != null && Game.mInstance.gameMode == Game.Mode.Team )
        {
            // Team mode only uses Spawn_1 or Spawn_2, since Random.Range(1, 3) yields 1 or 2.
            spawnIndex = Random.Range(1, 3);
            if (GameObject.Find("Spawn_" + spawnIndex.ToString()) != null)
            {
                transform.position = GameObject.Find("Spawn_" + spawnIndex.ToString()).transform.position;
            }
        }
        else
        {
            // Other modes choose among Spawn_1 to Spawn_5 and keep the current position if the
            // chosen one is missing.
            spawnIndex = Random.Range(1, 6);
            if (GameObject.Find("Spawn_" + spawnIndex.ToString()) != null)
            {
                transform.position = GameObject.Find("Spawn_" + spawnIndex.ToString()).transform.position;
            }
        }
    }
    //玩家扣血
    public void PlayerDamage(int damage)
    {
        // Damage is ignored while dead; blood may go below zero here, and the death is handled on
        // the next Update.
        if (!bDied)
        {
            blood -= damage;
            playBulletHitAudio();
            StartCoroutine(DisplayPlayerBlood());
        }
    }

    public void PlayerDamageStrOnline(string damageInfo)
    {
        // damageInfo has the form "sender@damage"; negative damage is raised to 0, and a missing
        // second field or non-numeric damage throws before anything changes.
        string[] arrs = damageInfo.Split('@');
        int damage = Mathf.Max(0, int.Parse(arrs[1]));
        string sender = arrs[0];
        // Outside LocalOnline the sender is ignored, and this works like plain PlayerDamage.
        if (Game.mInstance.gameMode!=Game.Mode.LocalOnline) {
            PlayerDamage(damage);
            return;
        }
        //判断是否在队伍中
        bool bIfInOneTeam = CNRMultiplayerManager.mInstance.CheckIfInOneTeam(sender);
        // A hit from a teammate, as judged by CheckIfInOneTeam, does nothing at all, not even the
        // hit sound.
        if (bIfInOneTeam) {
            return;
        }

        if (!bDied)
        {
            blood -= damage;
            //自己的血量减少
            if (blood <= 0 && blood + damage > 0)
            {
                blood = 0;
                string[] receivers = { sender };
                // The kill is reported only to the sender, whose AddOneKill reads the second '@'
                // field as the finishing damage.
                CNRMultiplayerManager.mInstance.sendMessageToPeersAdapt(receivers, "ExampleCharacter", "AddOneKill", CNRMultiplayerManager.mInstance.myPlayerInfo.mId + '@' + damage.ToString(), false);
                //连杀数
                killNumNoDie = 0;
            }
            playBulletHitAudio();
            StartCoroutine(DisplayPlayerBlood());
        }
    }
    //击杀后发给其它人的消息量
    public void AddOneKill(string param)
    {
        // param has the form "victim@damage"; the victim id goes into the kill broadcast, and the
        // damage decides the headshot bonus.
        string[] arrs = param.Split('@');
        int damage = int.Parse(arrs[1]);
        //播放Boss死亡音效，只发自己的伤害量，对方对象手上死亡音频会播放
        CNRMultiplayerManager.mInstance.BroadcastKillEventMessageOnlineAdapt(arrs[0]);
        killedNum++;

        // Rewards depend on the multiplayer mode: 2 experience and 2 coins over local Wi-Fi, 3 and
        // 3 on Photon Cloud, and none in any other mode; each path also raises its own total-kill
        // statistic.
        if (CNRMultiplayerManager.mInstance.multiplayerMode == MultiMode.WifiLocalMultiplayer)
        {
            //增加经验值
            GrowthManagerKit.AddCharacterExp(2);
            GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalKillInLocalWifiMultiplayer, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalKillInLocalWifiMultiplayer));
            GrowthManagerKit.AddCoins(2);
        }
        else if (CNRMultiplayerManager.mInstance.multiplayerMode == MultiMode.PhotonCloudOnline)
        {
            //增加经验值
            GrowthManagerKit.AddCharacterExp(3);
            GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalKillInWorldwideMultiplayer, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalKillInWorldwideMultiplayer));
            GrowthManagerKit.AddCoins(3);
        }

        // Streak of kills since this player's last death; Update's death branch and a lethal hit
        // in PlayerDamageStrOnline reset it to 0.
        killNumNoDie++;

        //连杀记杀人数
        if (damage >= 200)
        {
            // A finishing hit of 200 or more counts as a headshot, on top of any streak prompt
            // below.
            GrowthManagerKit.GenGrowthPromptEvent(GrowthPrometType.Killing, 1, "Headshot!");
            headShotKill.Play();
            GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalHeadshotKill, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalHeadshotKill));
        }
        // Streak prompts fire only when the count is exactly 2, 4, 6, 8 or 10, so a third kill
        // gives none.
        switch (killNumNoDie)
        {
            case 2:
                GrowthManagerKit.GenGrowthPromptEvent(GrowthPrometType.Killing, 1, "Dominating!");
                GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalTwoKill, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalTwoKill));
                break;
            case 4:
                GrowthManagerKit.GenGrowthPromptEvent(GrowthPrometType.Killing, 1, "Unstoppable!");
                GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalFourKill, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalFourKill));
                break;
            case 6:
                GrowthManagerKit.GenGrowthPromptEvent(GrowthPrometType.Killing, 1, "Rampage!");
                GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalSixKill, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalSixKill));
                break;
            case 8:
                GrowthManagerKit.GenGrowthPromptEvent(GrowthPrometType.Killing, 1, "Monster Kill!");
                GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalEightKill, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalEightKill));
                break;
            case 10:
                GrowthManagerKit.GenGrowthPromptEvent(GrowthPrometType.Killing, 1, "God Like!");
                GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalGoldLikeKill, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalGoldLikeKill));
                break;
            default:
                break;
        }
        // Past ten, the God Like! prompt repeats on every even streak count: 12, 14 and so on.
        if (killNumNoDie > 10)
        {
            if (killNumNoDie % 2 == 0)
                GrowthManagerKit.GenGrowthPromptEvent(GrowthPrometType.Killing, 1, "God Like!");
            GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalGoldLikeKill, 1 + GrowthManagerKit.GetFightingStatisticsValue(FightingStatisticsTag.tTotalGoldLikeKill));
        }
    }

    public void PlayerDamageOnline(string damageS)
    {
        if (!bDied)
        {
            // Negative damage is raised to 0 so that a hit never heals; a non-numeric string
            // throws from int.Parse.
            int damage = Mathf.Max(0, int.Parse(damageS));
            blood -= damage;
            playBulletHitAudio();
            StartCoroutine(DisplayPlayerBlood());
        }
    }
    
    //玩家血量显示 
    IEnumerator DisplayPlayerBlood()
    {
        // Shows the PlayerBlood texture for 0.12 s per hit; when hits overlap, each runs its own
        // coroutine and the first to finish hides it.
        GameObject.Find("PlayerBlood").GetComponent<GUITexture>().enabled = true;
        yield return new WaitForSeconds(0.12f);
        GameObject.Find("PlayerBlood").GetComponent<GUITexture>().enabled = false;
    }

    public void addKilledNum()
    {
        // Offline kill tally: one kill and 1 experience, without the coins, statistics or streaks
        // that AddOneKill gives.
        killedNum ++;
        GrowthManagerKit.AddCharacterExp(1);
    }

    public void OnGameOver()
    {
    }
}
