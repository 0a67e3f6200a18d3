/*
 * A breakable box that, when GenProp is called, may spawn one prop at its position and announce it
 * through CRSynEvent. It then marks itself Died with its collider off so it cannot be used again.
 */
using UnityEngine;

public class CRPropBox : MonoBehaviour {
    /// <summary>
    /// Points to the most recently awoken box; OnDestroy clears it only when it still refers to the
    /// box being destroyed.
    /// </summary>
    public static CRPropBox mInstance = null;

    public GameObject goPropClub;
    public GameObject goPropSword;
    public GameObject goPropBow;
    
    public GameObject goPropLadder;
    public GameObject goPropValve;

	//This prop box's id, using as the id of the prop created from it
	public CRPropBoxID		PropBoxID;
	public CRLifeState      PropBoxLifeState;


    void Awake()
    {
        mInstance = this;
    }

    void Start()
    {
        PropBoxLifeState = CRLifeState.Live;
    }

    void OnDestroy() {
        if (mInstance == this) {
            mInstance = null;
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (PropBoxLifeState == CRLifeState.Died)
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void GenProp()
    {
        // Random.Range on ints excludes the upper bound, so this draws 1, 2 or 3 and a prop
        // appears one time in three.
        if (Random.Range(1, 4) == 2)
        {
            // Draws 1 to 4, one value per case below, so each of club, sword, ladder and valve has
            // a one in four chance.
            int nProp       = Random.Range(1,5);
            GameObject propGo = null;
            switch (nProp)
            {
                // only generate club, sword, ladder, valve
                case 1:
                    // club
                    propGo = Instantiate(goPropClub, transform.position, Quaternion.identity) as GameObject;
                    break;
                case 2:
                    // sword
                    propGo = Instantiate(goPropSword, transform.position, Quaternion.identity) as GameObject;
                    break;
                case 3:
                    // ladder
                    propGo = Instantiate(goPropLadder, transform.position, Quaternion.identity) as GameObject;
                    break;
                case 4:
                    // Valve
                    propGo = Instantiate(goPropValve, transform.position, Quaternion.identity) as GameObject;
                    break;
                default:
                    break;
            }

			CRSynEvent.mInstance.GenPropCreateEvent(propGo.GetComponent<CRProp>());
        }

        PropBoxLifeState = CRLifeState.Died;
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    void OnTriggerEnter(Collider other)
    {
    }
}
