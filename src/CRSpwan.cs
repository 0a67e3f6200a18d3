/*
 * Provides random robber spawn points as a shared instance: GetSpawnRobberPosition picks one of
 * twenty marker objects under SpawnPosition and returns its world position, and CRGame uses it for
 * door closing and respawn. Awake sets the instance and OnDestroy releases it only while it still
 * refers to this component.
 */
using UnityEngine;

public class CRSpwan : MonoBehaviour {

    public static CRSpwan mInstance = null;


	// Use this for initialization
	
	void Awake()
	{
        mInstance = this;
    }
	
	void Start () {
	
	}
	
	void OnDestroy() {
        if (mInstance == this) {
            mInstance = null;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
		if (CRGame.mInstance.m_Gamestate == CRGameState.InGame) {

		}
	}
	
	public Vector3 GetSpawnRobberPosition()
	{
		// Vector3.zero is only the starting value; each case, default included, overwrites it.
		Vector3 vPos	= Vector3.zero;
		
		// Random.Range on ints excludes 21, so index is 1 to 20 and each marker has a one in
		// twenty chance; e.g. 7 selects SpawnPosition/Position7.
		int index		= Random.Range(1, 21);
		switch (index) {
			case 1:
				// Each case searches the scene by path at call time, so the position reflects
				// where the marker is now.
				vPos	= GameObject.Find("SpawnPosition/Position1").transform.position;
				break;
			case 2:
				vPos	= GameObject.Find("SpawnPosition/Position2").transform.position;
				break;
			case 3:
				vPos	= GameObject.Find("SpawnPosition/Position3").transform.position;
				break;	
			case 4:
				vPos	= GameObject.Find("SpawnPosition/Position4").transform.position;
				break;																
			case 5:
				vPos	= GameObject.Find("SpawnPosition/Position5").transform.position;
				break;
			case 6:
				vPos	= GameObject.Find("SpawnPosition/Position6").transform.position;
				break;
			case 7:
				vPos	= GameObject.Find("SpawnPosition/Position7").transform.position;
				break;
			case 8:
				vPos	= GameObject.Find("SpawnPosition/Position8").transform.position;
				break;
			case 9:
				vPos	= GameObject.Find("SpawnPosition/Position9").transform.position;
				break;
			case 10:
				vPos	= GameObject.Find("SpawnPosition/Position10").transform.position;
				break;
			case 11:
				vPos	= GameObject.Find("SpawnPosition/Position11").transform.position;
				break;
			case 12:
				vPos	= GameObject.Find("SpawnPosition/Position12").transform.position;
				break;
			case 13:
				vPos	= GameObject.Find("SpawnPosition/Position13").transform.position;
				break;	
			case 14:
				vPos	= GameObject.Find("SpawnPosition/Position14").transform.position;
				break;																
			case 15:
				vPos	= GameObject.Find("SpawnPosition/Position15").transform.position;
				break;
			case 16:
				vPos	= GameObject.Find("SpawnPosition/Position16").transform.position;
				break;
			case 17:
				vPos	= GameObject.Find("SpawnPosition/Position17").transform.position;
				break;
			case 18:
				vPos	= GameObject.Find("SpawnPosition/Position18").transform.position;
				break;
			case 19:
				vPos	= GameObject.Find("SpawnPosition/Position19").transform.position;
				break;
			case 20:
				vPos	= GameObject.Find("SpawnPosition/Position20").transform.position;
				break;																						
			default:
				// Falls back to the first marker for any index outside 1 to 20.
				vPos	= GameObject.Find("SpawnPosition/Position1").transform.position;
				break;	
				
		}
		return vPos;
	}
}
