/*
 * Drives the player's weapon: six weapon kinds share one attack pipeline that turns a fire press
 * into a centre-screen raycast, a damage message to the hit player and, for prop boxes, an open
 * event. Awake finds the player, the main camera and the Direction object whose forward axis aims
 * every ray. Start caches the attack Animation and the arrow label and runs the setup for the
 * current WeaponType. LateUpdate consumes the shared CRInput fire flag and dispatches to that
 * weapon's shot. Update refreshes the bow label and can also drive the bow through the fire field.
 */
using UnityEngine;
using System.Collections;

public class CRWeaponScript :  MonoBehaviour
{
    public bool aimed;

    public bool fire;

    public bool canAim;
    public bool isReload;
    public bool noBullets;
    public bool Recoil;
    public bool canFire;
    public bool singleFire;
    /// <summary>
    /// Selects which setup Start runs and which shot LateUpdate calls; the arrow label is shown
    /// only for BOW.
    /// </summary>
    public enum weaponType { SWORD, BOW, CLUB, HAND, LADDER, VALVE };
    GameObject player;
    CharacterController controller;
    Camera cam;
    GameObject mainCamera;
    public string weaponName = string.Empty;
    RaycastHit hit;
    private float defaultBobbingAmount;
    GameObject managerObject;

    #region General Variables

    /// <summary>
    /// Read once in Start for setup and every frame for dispatch, so changing it at run time
    /// switches the shot but does not rerun setup.
    /// </summary>
    public weaponType WeaponType = weaponType.HAND;
    /// <summary>
    /// Set by PlayerDie and cleared by PlayerRebirth; only LateUpdate's fire handling checks it.
    /// </summary>
    bool playerDieFlag = false;
    #region Sword 2
    /// <summary>
    /// Time of the last shot, shared by every weapon's cooldown and also written by bowOneShot.
    /// Starting at -10 lets the first attack pass at once: with the sword's fireRate of 0.5 the
    /// test is Time.time &gt; -9.5.
    /// </summary>
    private float lastShot = -10.0f;

    /// <summary>
    /// Private and built from initializers, so these defaults are the values in use. fireRate is
    /// the minimum gap in seconds between attacks, and damage is the base value before the role
    /// multiplier.
    /// </summary>
    private Sword sword = new Sword();
	public class Sword
	{
		public Transform bullet;
		public float fireRate = 0.5f;
		public float delayTime = 0;
		public AudioClip fireSound;
        public float damage = 60f;
	}

	#endregion

    #region Bow
	
	/// <summary>
	/// reloadTime is the spacing bowFIre enforces between arrows, initialSpeed is the spawned
	/// arrow's speed, and ammoCount drops per shot only under the condition in bowOneShot.
	/// </summary>
	private Bow bow = new Bow();
    public class Bow
	{
		public float shotDelay = 0f;
		public float initialSpeed = 20.0f;
		public float waitBeforeReload = 0.5f;

		public float reloadTime = 0.5f;
		public int ammoCount = 100;
		public AudioClip reloadSound;
		public AudioClip fireSound;
        public float damage = 60f;
	}

	#endregion
    #region Club
    private GameObject goDirection;
    private Club club = new Club();
    public class Club
    {
        public Transform bullet;
        public float fireRate = 0.5f;
        public float delayTime = 0;
        public AudioClip fireSound;
        public float damage = 40f;
    }

    #endregion

    #region Hand
    private Hand hand = new Hand();
    public class Hand
    {
        public Transform bullet;
        public float fireRate = 0.4f;
        public float delayTime = 0;
        public AudioClip fireSound;
        public float damage = 20f;
    }

    #endregion

    #region Ladder
    private Ladder ladder = new Ladder();
    public class Ladder
    {
        public Transform bullet;
        public float fireRate = 0.6f;
        public float delayTime = 0;
        public AudioClip fireSound;
        public float damage = 30f;
    }

    #endregion

    #region
    private Valve valve = new Valve();
    public class Valve
    {
        public Transform bullet;
        public float fireRate = 0.5f;
        public float delayTime = 0;
        public AudioClip fireSound;
        public float damage = 30f;
    }

    #endregion

    #endregion

    #region Aim
    /// <summary>
    /// These multipliers are applied to a weapon's base damage according to attacker role and
    /// target tag. A robber's sword (60) deals 60 × 0.2 = 12 to a cop and 60 × 0.5 = 30 to another
    /// robber, while a cop's sword deals the full 60 to a robber. No pair sends damage from a cop
    /// to a cop.
    /// </summary>
    private float copToRobberDamageRate = 1.0f;
    private float robberToRobberDamageRate = 0.5f;
    private float robberToCopDamageRate = 0.2f;
    public CRAimVariable Aim = new CRAimVariable();
    public class CRAimVariable
    {
        public Vector3 aimPosition = Vector3.zero;
        public float smoothTime = 5;
        public float toFov = 45f;
        public float aimBobbingAmount;
        public bool playAnimation;
    }

	float defaultFov;
	Vector3 defaultPosition;

	float currentFov;
	Vector3 currentPosition;

	#endregion

	#region Fire

	public Transform firePoint;
    /// <summary>
    /// Time at or after which the next arrow may leave; bowFIre advances it by reloadTime for each
    /// arrow.
    /// </summary>
    float nextFireTime = 0.0f;

	#endregion

    #region Sound
    public AudioClip Attack;
    #endregion

    #region Bow
    
    public GameObject arrow;
	public AudioClip bowAttack;

	#endregion

    #region UI

    UILabel arrowLabel;

    #endregion
    #region RotationReal

    public CRRotationReal RotRealism = new CRRotationReal();

    public class CRRotationReal
    {
        public float RotationAmplitude = 2;
        public float smooth = 7;
    }
    float currentAnglex;
    float currentAngley;
    float m;

    #endregion

    #region SmoothMove

    private CRSmoothMov SmoothMovement = new CRSmoothMov();
    public class CRSmoothMov
    {
        public float maxAmount = 0.5f;
        public float Smooth = 3;
    }

    Vector3 DefaultPos;

    #endregion

    #region RealRecoil

    private CRcameraRecoil CameraRecoil = new CRcameraRecoil();
    public class CRcameraRecoil
    {
        public float recoilPower = 0.5f;
        public float smooth = 3f;
        public float shakeAmount = 6f;
    }

    Quaternion camDefaultRotation;
    Quaternion camPos;

    #endregion

    void Awake()
    {
        // Looks up objects by tag, by name and by full hierarchy path; each one must exist when
        // this component wakes.
        player = GameObject.FindWithTag("Player");
        controller = player.GetComponent<CharacterController>();

        mainCamera = GameObject.Find("Main Camera");
        // Its forward axis, not the camera's, sets the direction of every attack ray.
        goDirection = GameObject.Find("ExampleCharacter/LookObject/Main Camera/Weapon Camera/Direction");
    }

    Animation attackAnimation;

    void Start()
    {
        // The Animation on child handother1/handright1 plays every attack clip, so it must hold
        // Idle_1, Attack_1, Attack and BowAttack.
        attackAnimation = transform.Find("handother1/handright1").GetComponent<Animation>();
        attackAnimation.Play("Idle_1");
        
        // Camera rotation, field of view and weapon position are stored here as baseline values.
        camDefaultRotation = mainCamera.transform.localRotation;

        defaultFov = mainCamera.camera.fieldOfView;
        defaultPosition = transform.localPosition;

        /* Setup Label */
        arrowLabel = GameObject.Find("arrowAmount").GetComponent<UILabel>();
        // Hidden at start; Update turns it on each frame while the bow is held.
        arrowLabel.enabled = false;

        // Every setup sets canFire; only the bow also sets canAim true.
        if (WeaponType == weaponType.SWORD)
        {
            swordAwake();
        }
        if (WeaponType == weaponType.BOW)
        {
            bowAwake();
        }
        if (WeaponType == weaponType.CLUB)
        {
            clubAwake();
        }
        if (WeaponType == weaponType.HAND)
        {
            handAwake();
        }
        if (WeaponType == weaponType.LADDER)
        {
            ladderAwake();
        }
        if (WeaponType == weaponType.VALVE)
        {
            valveAwake();
        }
    }

    #region Start

    void Update()
    {
        // A near-zero time scale is treated as paused: no per-frame work runs, and LateUpdate
        // leaves the fire flag untouched as well.
        if (Time.timeScale < 0.01)
        {
            return;
        }
        Aiming();
        RotationRealism();
        SmoothMove();

        if (Recoil)
        {
            
        }
        #region Bow

        if (WeaponType == weaponType.BOW)
        {
            // Fires only through the fire field here; input presses reach the bow from LateUpdate.
            bowFixedUpdate();
            arrowLabel.enabled = true;
            // Shows the live count against a fixed 100, for example "37 | 100".
            arrowLabel.text = bow.ammoCount + " | " + 100;
        }
        else
        {
            arrowLabel.enabled = false;
        }

        #endregion
    }

    #endregion

    #region Update

    void LateUpdate()
    {
        if (Time.timeScale < 0.01)
        {
            return;
        }
        // The press is consumed below whether or not a shot passes its cooldown, so presses made
        // during a cooldown are dropped, not queued. While playerDieFlag is set, this method does
        // not clear the flag.
        if(CRInput.mInstance.m_bFire && !playerDieFlag)
        {
            // The six checks are independent ifs, but WeaponType matches at most one of them.
            if (WeaponType == weaponType.SWORD && canFire && !isReload)
            {
                swordOneShot();
            }
            if (WeaponType == weaponType.BOW && canFire && !isReload)
            {
                bowFIre();
            }
            if (WeaponType == weaponType.CLUB && canFire && !isReload)
            {
                clubOneShot();
            }
            if (WeaponType == weaponType.HAND && canFire && !isReload)
            {
                handOneShot();
            }
            if (WeaponType == weaponType.LADDER && canFire && !isReload)
            {
                ladderOneShot();
            }
            if (WeaponType == weaponType.VALVE && canFire && !isReload)
            {
                valveOneShot();
            }
            CRInput.mInstance.m_bFire = false;
        }
    }
    #endregion

    #region Fire Point Setup
    void firePointSetup()
    {
		// Places firePoint at the screen centre on the near clip plane, the same point the melee
		// rays start from.
		firePoint.position = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
    }
    #endregion

    #region weapons
    #region Sword

    void swordAwake()
    {
        canAim = false;
        canFire = true;
    }
    void swordOneShot()
    {
        // With fireRate 0.5 and lastShot 4.0, attacks are accepted from just after 4.5 seconds;
        // the time is recorded even when the ray hits nothing.
        if (Time.time > sword.fireRate + lastShot)
        {
            firePointSetup();

            // All attacks share one AudioSource, so assigning a new clip and playing it cuts off
            // the previous sound.
            audio.clip = Attack;
            audio.Play();
            attackAnimation.Play("Attack_1");

			RaycastHit hit;
            Vector3 headDire = firePoint.rotation.eulerAngles;
			Vector3 planraycastPoint = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 direction = goDirection.transform.TransformDirection(Vector3.forward);
			// Sword reach is 3.5 units from the near plane along the Direction object's forward
			// axis.
			if (Physics.Raycast(planraycastPoint, direction, out hit, 3.5f))
            {
                Debug.Log("hit.collider.gameObject.tag: " + hit.collider.gameObject.tag);
                // Cop- and Robber-tagged colliders must carry CRPlayerInfo on the same GameObject,
                // because its mId is the damage target.
                if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float damage = sword.damage * robberToCopDamageRate;
                    string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    Debug.Log(" robber sword attack cop");
                    damageOnline(targetId, damage);
                }
                // A target tagged Robber is damaged by either role, and the two inner checks pick
                // the multiplier by the attacker's role.
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
                        float damage = sword.damage * robberToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("robber sword attack robber ");
                        damageOnline(targetId, damage);
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float damage = sword.damage * copToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("cop sword attack robber ");
                        damageOnline(targetId, damage);
                    }
                }
                Debug.Log("hit.collider.gameObject.layer: " + hit.collider.gameObject.layer);
                // Colliders on layer 18 are expected to carry a CRPropBox, whose PropBoxID is sent
                // as an open event; this check runs independently of the tag checks.
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }
            lastShot = Time.time;
        }

    }


    /// <summary>
    /// Sends one hit to one peer. The damage is truncated to an int, so a ladder's 30 × 0.5 = 15.0
    /// becomes 15. It is packed as "&lt;attacker id&gt;@&lt;damage&gt;" and addressed to that
    /// player's DamageToPlayerStrOnline on ExampleCharacter.
    /// </summary>
    void damageOnline(string id, float floatdamage)
    {
        string[] userIds = new string[1]; 
        userIds[0] = id;

        int damage = (int)floatdamage;
        Debug.Log("damage is: " + damage);
		Debug.Log (" CRMultiplayerManager.mInstance.myPlayerInfo.mId " + CRMultiplayerManager.mInstance.myPlayerInfo.mId);
        CRMultiplayerManager.mInstance.sendMessageToPeersAdapt(userIds, "ExampleCharacter",
                                       "DamageToPlayerStrOnline", CRMultiplayerManager.mInstance.myPlayerInfo.mId + '@' + damage.ToString(), false);
    }
    #endregion

    #region Bow

    void bowAwake()
    {
        // Only the bow allows aiming.
        canAim = true;
        canFire = true;

    }

    /// <summary>
    /// Called from Update while fire is set and no reload is running, so holding fire auto-fires at
    /// bowFIre's pace.
    /// </summary>
    void bowFixedUpdate()
    {
        if (fire && !isReload)
        {
            bowFIre();
        }
        else
        {
        }
    }

    void bowFIre()
    {
        // An empty quiver or a disabled weapon ends the attempt before any timing changes.
        if (bow.ammoCount == 0 || !canFire)
        {
            return;
        }
        // After a gap longer than reloadTime, the schedule restarts one frame back so that an
        // arrow leaves now. At Time.time 3.0 with deltaTime 0.02 and reloadTime 0.5, nextFireTime
        // becomes 2.98; one shot fires and the value moves to 3.48, so the next arrow waits until
        // just after 3.48.
        if (Time.time - bow.reloadTime > nextFireTime)
        {
            nextFireTime = Time.time - Time.deltaTime;
        }
        // Keep firing until we used up the fire time
        while (nextFireTime < Time.time && bow.ammoCount > 0)
        {
            bowOneShot();
            // Advancing by a fixed step can release several arrows in one frame. After a
            // 0.72-second frame ending at 4.2, nextFireTime resets to 3.48 and the loop fires at
            // 3.48 and 3.98, which is two arrows.
            nextFireTime += bow.reloadTime;
        }
    }

    void bowOneShot()
    {
        // shotDelay is 0 by default, so this pre-shot reload branch is skipped and the reload
        // below runs after the shot instead.
        if (bow.shotDelay > 0)
        {
            if (aimed && Aim.playAnimation)
            {
            }
            if (!aimed)
            {
            }
            bowReload();

        }
        attackAnimation.Play("BowAttack");
        // The arrow object appears 0.3 seconds later, while the raycast below applies damage
        // immediately.
        StartCoroutine(initArrow(0.3f));

        RaycastHit hit;
        Vector3 headDire = firePoint.rotation.eulerAngles;
		Vector3 planraycastPoint = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
        Vector3 direction = goDirection.transform.TransformDirection(Vector3.forward);
		
        // The bow reaches 30 units. Unlike the melee shots it does not call firePointSetup, so the
        // arrow spawns wherever firePoint was last placed.
        if (Physics.Raycast(planraycastPoint, direction, out hit, 30f))
        {
            if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
            {
                float damage = bow.damage * robberToCopDamageRate;
                string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                Debug.Log("bow robber kill cop: " + damage);
                damageOnline(targetId, damage);
            }
            if (hit.collider.gameObject.tag.Equals("Robber"))
            {
                if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float damage = bow.damage * robberToRobberDamageRate;
                    string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    Debug.Log("bow robber kill robber: " + damage);
                    damageOnline(targetId, damage);
                }
                if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                {
                    float damage = bow.damage * copToRobberDamageRate;
                    string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    Debug.Log("bow cop kill robber: " + damage);
                    damageOnline(targetId, damage);
                }
            }
            if (hit.collider.gameObject.layer.Equals(18))
            {
                CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
            }
        }
        // This time is shared with the melee cooldown, so switching from the bow to a melee weapon
        // right after a shot waits out that weapon's fireRate.
        lastShot = Time.time;
        // Ammo is spent only while the manager's mEDoorOpenOrClose is Close; with any other value
        // arrows are unlimited and the label stays at its current count.
        if (CRMultiplayerManager.mInstance.mEDoorOpenOrClose == (int)EDoorOpenOrClose.Close)
		{
			bow.ammoCount--;
		}
        // Once ammo reaches 0, no reload sound plays and bowFIre refuses further shots.
        if (bow.shotDelay == 0)
        {
            if (aimed && Aim.playAnimation)
            {
            }
            if (!aimed)
            {
            }
            if (bow.ammoCount > 0)
            {
                bowReload();
            }
        }
    }

    /// <summary>
    /// isReload is raised and lowered within this one call, so this method leaves it false; in
    /// effect a reload just plays its sound and clears aimed.
    /// </summary>
    void bowReload()
    {
        isReload = true;
        aimed = false;
        audio.clip = bow.reloadSound;
        audio.Play();
        isReload = false;
    }

    #endregion

    #region Club

    void clubAwake()
    {
        canAim = false;
        canFire = true;
    }

    void clubOneShot()
    {  
        if (Time.time > club.fireRate + lastShot)
        {
            firePointSetup();

            audio.clip = Attack;
            audio.Play();
            attackAnimation.Play("Attack_1");

            RaycastHit hit;

            Vector3 headDire = firePoint.rotation.eulerAngles;
			Vector3 planraycastPoint = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 direction = goDirection.transform.TransformDirection(Vector3.forward);

            // Club reach is 2.5 units. A robber's club (40) deals 8 to a cop and 20 to a robber,
            // and a cop's club deals 40 to a robber.
            if (Physics.Raycast(planraycastPoint, direction, out hit, 2.5f))
            {
                if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float damage = club.damage * robberToCopDamageRate;
                    string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    Debug.Log("club robber kill cop: " + damage);
                    damageOnline(targetId, damage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
                        float damage = club.damage * robberToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("club robber kill robber: " + damage);
                        damageOnline(targetId, damage);
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float damage = club.damage * copToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("club cop kill robber: " + damage);
                        damageOnline(targetId, damage);
                    }
                }
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }
            lastShot = Time.time;
        }
    }

    #endregion

    #region Hand

    void handAwake()
    {
        canAim = false;
        canFire = true;
    }

    void handOneShot()
    {
        if (Time.time > hand.fireRate + lastShot)
        {
            firePointSetup();

            audio.clip = Attack;
            audio.Play();
            // The hand uses the Attack clip rather than Attack_1.
            attackAnimation.Play("Attack");

            RaycastHit hit;

            Vector3 headDire = firePoint.rotation.eulerAngles;
			Vector3 planraycastPoint = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 direction = goDirection.transform.TransformDirection(Vector3.forward);

            // The hand has the shortest cooldown, 0.4 seconds, and the shortest reach, 1.5 units.
            // Its base of 20 becomes 4 against a cop, 10 against a robber, or 20 for a cop
            // attacker.
            if (Physics.Raycast(planraycastPoint, direction, out hit, 1.5f))
            {
                if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float damage = hand.damage * robberToCopDamageRate;
                    string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    Debug.Log("hand roobber kill cop: " + damage);
                    damageOnline(targetId, damage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
                        float damage = hand.damage * robberToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("hand robber kill robber: " + damage);
                        damageOnline(targetId, damage);
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float damage = hand.damage * copToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("hand cop kill robber: " + damage);
                        damageOnline(targetId, damage);
                    }
                }
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }
            lastShot = Time.time;
        }
    }

    #endregion

    #region Ladder

    void ladderAwake()
    {
        canAim = false;
        canFire = true;
    }

    void ladderOneShot()
    {
        if (Time.time > ladder.fireRate + lastShot)
        {
            firePointSetup();

            audio.clip = Attack;
            audio.Play();
            attackAnimation.Play("Attack_1");

            RaycastHit hit;

            Vector3 headDire = firePoint.rotation.eulerAngles;
			Vector3 planraycastPoint = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 direction = goDirection.transform.TransformDirection(Vector3.forward);

            // Ladder: 0.6-second cooldown, 2.5-unit reach, and a base of 30 giving 6, 15 or 30 by
            // role pair.
            if (Physics.Raycast(planraycastPoint, direction, out hit, 2.5f))
            {
                if (hit.collider.gameObject.tag.Equals("Cop") && (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber))
                {
                    float damage = ladder.damage * robberToCopDamageRate;
                    string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    Debug.Log("ladder roobber kill cop: " + damage);
                    damageOnline(targetId, damage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
                        float damage = ladder.damage * robberToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("ladder robber kill robber: " + damage);
                        damageOnline(targetId, damage);
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float damage = ladder.damage * copToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("hand cop kill robber: " + damage);
                        damageOnline(targetId, damage);
                    }
                }
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }
            lastShot = Time.time;
        }
    }

    #endregion

    #region Valve

    void valveAwake()
    {
        canAim = false;
        canFire = true;
    }

    void valveOneShot()
    {
        if (Time.time > valve.fireRate + lastShot)
        {
            firePointSetup();

            audio.clip = Attack;
            audio.Play();
            attackAnimation.Play("Attack_1");

            RaycastHit hit;

            Vector3 headDire = firePoint.rotation.eulerAngles;
			Vector3 planraycastPoint = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 direction = goDirection.transform.TransformDirection(Vector3.forward);

            // Valve: 0.5-second cooldown, 2-unit reach, and a base of 30 giving 6, 15 or 30 by
            // role pair.
            if (Physics.Raycast(planraycastPoint, direction, out hit, 2f))
            {
                if (hit.collider.gameObject.tag.Equals("Cop") && (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber))
                {
                    float damage = valve.damage * robberToCopDamageRate;
                    string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    Debug.Log("valve roobber kill cop: " + damage);
                    damageOnline(targetId, damage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
                        float damage = valve.damage * robberToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("valve robber kill robber: " + damage);
                        damageOnline(targetId, damage);
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float damage = valve.damage * copToRobberDamageRate;
                        string targetId = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        Debug.Log("valve cop kill robber: " + damage);
                        damageOnline(targetId, damage);
                    }
                }
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }
            lastShot = Time.time;
        }

    }

    #endregion

    #endregion

    #region Aim

    void Aiming()
    {
     

    }

    #endregion

    #region Rotation Rheasism

    void RotationRealism()
    {

    }

    #endregion

    #region Smooth Mov

    void SmoothMove()
    {

    }

    #endregion

    /// <summary>
    /// Re-enables firing and clears aim but leaves canAim unchanged, so after deselectWeapon it
    /// stays false.
    /// </summary>
    void selectWeapon()
    {
        canFire = true;
        aimed = false;
    }

    /// <summary>
    /// Clears every flag that LateUpdate and the bow checks read, so no weapon fires until
    /// selectWeapon sets canFire again.
    /// </summary>
    void deselectWeapon()
    {
        aimed = false;
        isReload = false;
        canFire = false;
        canAim = false;
        isReload = false;
    }
    /// <summary>
    /// Only LateUpdate reads this flag; the bow's Update path through fire is not blocked by it.
    /// </summary>
    void PlayerDie()
    {
        playerDieFlag = true;
    }

    void PlayerRebirth()
    {
        playerDieFlag = false;
    }

    /// <summary>
    /// bowOneShot starts one of these coroutines per arrow; its sound replaces whatever clip the
    /// shared AudioSource held.
    /// </summary>
    IEnumerator initArrow(float time)
    {
        yield return new WaitForSeconds(time);
        // Spawns at firePoint with initialSpeed 20 along this transform's forward axis. The copy
        // is destroyed 0.5 seconds later, after about 10 units of travel.
        GameObject instantiatedArrow = Instantiate(arrow, firePoint.position, firePoint.rotation) as GameObject;
        instantiatedArrow.rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, bow.initialSpeed));
        audio.clip = bowAttack;
        audio.Play();
        Destroy(instantiatedArrow, 0.5f);
    }
}
