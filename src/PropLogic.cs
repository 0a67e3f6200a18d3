/*
 * Spawns pickup props on a timer. About every 15 seconds of game time, Update instantiates a copy
 * of goPropBullet at one of four marker positions chosen at random and schedules it to be
 * destroyed after 30 seconds. Start must find the markers first, because Update reads their
 * transforms without a null check.
 */
using UnityEngine;

public class PropLogic : MonoBehaviour {
	
	private int m_framecountNum = 1000;

    private GameObject go1 = null;
    private GameObject go2 = null;
    private GameObject go3 = null;
    private GameObject go4 = null;

    private GameObject go1Position = null;
    private GameObject go2Position = null;
    private GameObject go3Position = null;
    private GameObject go4Position = null;

    private GameObject go1BackupPosition = null;
    private GameObject go2BackupPosition = null;
    private GameObject go3BackupPosition = null;
    private GameObject go4BackupPosition = null;

    public GameObject goPropBullet = null;

    private float mOldTime;
    private float mCurTime;

	// Use this for initialization
	void Start () {
        // Each path must exist in the scene; a missing marker makes the matching spawn in Update
        // throw.
        go1Position = GameObject.Find("PropBullet/1/PropBulletPosition");
        go2Position = GameObject.Find("PropBullet/2/PropBulletPosition");
        go3Position = GameObject.Find("PropBullet/3/PropBulletPosition");
        go4Position = GameObject.Find("PropBullet/4/PropBulletPosition");
	}
	
	// Update is called once per frame
	void Update () {
        mCurTime = Time.time;
        // mOldTime starts at 0, so the first prop appears once Time.time reaches 15. Each later
        // interval is measured from the frame that spawned, and at most one prop is made per
        // frame.
        if (mCurTime - mOldTime >= 15.0f)
        {
            mOldTime = mCurTime ;
            //道具子弹生成
            int positionIndex = Random.Range(1, 5);
            switch (positionIndex)
            {
                case 1:
                    GameObject go1 = Instantiate(goPropBullet, go1Position.transform.position, go1Position.transform.rotation) as GameObject;
                    // The 30-second lifetime is twice the spawn interval, so an uncollected prop
                    // can overlap with the next one.
                    Destroy(go1, 30.0f);
                    break;
                case 2:
                    GameObject go2 = Instantiate(goPropBullet, go2Position.transform.position, go2Position.transform.rotation) as GameObject;
                    Destroy(go2, 30.0f);
                    break;
                case 3:
                    GameObject go3 = Instantiate(goPropBullet, go3Position.transform.position, go3Position.transform.rotation) as GameObject;
                    Destroy(go3, 30.0f);
                    break;
                case 4:
                    GameObject go4 = Instantiate(goPropBullet, go4Position.transform.position, go4Position.transform.rotation) as GameObject;
                    Destroy(go4, 30.0f);
                    break;
                default:
                    break;
            }
        }
        
	}
}
