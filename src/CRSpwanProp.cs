/*
 * Spawns a fixed batch of props on the cop player's side and announces each one. Start finds the
 * local player object. Update then waits until that player is a cop with more than 15 seconds left
 * in the round. It instantiates sixteen prop prefabs at positions drawn from 23 named spawn points
 * and passes each prop's CRProp to CRSynEvent.GenPropCreateEvent. A flag stops the same instance
 * from spawning the batch twice.
 */
using UnityEngine;



public class CRSpwanProp : MonoBehaviour {

    /// <summary>
    /// Set in Awake; the last instance to wake is the one referenced.
    /// </summary>
    public static CRSpwanProp mInstance;

    /// <summary>
    /// Each prefab needs a CRProp component, because that component is passed on right after
    /// instantiation.
    /// </summary>
    public GameObject goPropLadder;
    public GameObject goPropValve;
    public GameObject goPropSword;
    public GameObject goPropClub;

    /// <summary>
    /// Found by name in Init; Update reads its player type every frame.
    /// </summary>
    private CRPlayer m_CRPlayer;

    /// <summary>
    /// Cleared in Init and set once the batch has been spawned.
    /// </summary>
    private bool bGenProp;

    void Awake()
    {
        mInstance = this;
    }

    void Init()
    {
        bGenProp = false;
        // Requires an active object named ExampleCharacter with a CRPlayer. Start runs before the
        // first Update, so Update can rely on this reference.
        m_CRPlayer = GameObject.Find("ExampleCharacter").GetComponent<CRPlayer>();
    }
	// Use this for initialization
	void Start () 
    {
        Init();
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Only the host (the server, who plays the cop) spawns, and only once per instance. If 15
        // seconds or less of the round remain, nothing spawns on this frame and the check runs
        // again on the next.
        if((m_CRPlayer.m_Playertype == CRPlayerType.PlayerCop) && (bGenProp == false) && ((CRMultiplayerManager.mInstance.mGameRoundTimeRest - 15f) > 0))
        {
            // Set before spawning, so the batch is created only once although Update keeps
            // running.
            bGenProp = true;
            Vector3 pos;
            // Each prop draws its position independently, so two props can land on the same spawn
            // point.
            pos = getRandomPropPosition();
            GameObject go;
            // The batch is fixed: six ladders, three valves, three swords and four clubs, sixteen
            // in all. No bow is spawned here.
            go = Instantiate(goPropLadder, pos, Quaternion.identity) as GameObject;
            // The instantiated GameObject's CRProp is handed to CRSynEvent immediately after
            // creation.
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropValve, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropSword, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropClub, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropLadder, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropLadder, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropValve, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropClub, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropLadder, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropSword, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropClub, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropLadder, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropSword, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropLadder, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropValve, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());

            pos = getRandomPropPosition();
            go = Instantiate(goPropClub, pos, Quaternion.identity) as GameObject;
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());
        }
	}

    /// <summary>
    /// Picks one of the scene markers under SpawnPosition/PropPosition and returns its world
    /// position. Markers are looked up by path on every call, so all 23 must exist and be active.
    /// </summary>
    private Vector3 getRandomPropPosition()
    {
        Vector3 vec = Vector3.zero;
        // Random.Range with ints excludes the upper bound, so index runs from 1 to 23 with equal
        // odds; for example, 7 selects Position7.
        int index = Random.Range(1, 24);
         switch (index)
        {
            case 1:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position1").transform.position;
                break;
            case 2:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position2").transform.position;
                break;
            case 3:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position3").transform.position;
                break;
            case 4:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position4").transform.position;
                break;
            case 5:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position5").transform.position;
                break;
            case 6:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position6").transform.position;
                break;
            case 7:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position7").transform.position;
                break;
            case 8:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position8").transform.position;
                break;
            case 9:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position9").transform.position;
                break;
            case 10:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position10").transform.position;
                break;

            case 11:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position11").transform.position;
                break;
            case 12:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position12").transform.position;
                break;
            case 13:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position13").transform.position;
                break;
            case 14:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position14").transform.position;
                break;
            case 15:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position15").transform.position;
                break;
            case 16:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position16").transform.position;
                break;
            case 17:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position17").transform.position;
                break;
            case 18:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position18").transform.position;
                break;
            case 19:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position19").transform.position;
                break;
            case 20:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position20").transform.position;
                break;

            case 21:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position21").transform.position;
                break;
            case 22:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position22").transform.position;
                break;
            case 23:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position23").transform.position;
                break;
            default:
                vec = GameObject.Find("SpawnPosition/PropPosition/Position1").transform.position;
                break;
        }

        return vec;
    }
}
