/*
 * Mirrors a networked player onto this GameObject by copying the sibling CRPlayerInfo component
 * each frame. Awake caches the animation control, the weapon-select component and the AudioSource
 * under child "Audio/EnemyDieAudio", so those must exist before Update runs. Each read copies hit
 * points, weapon name, life state, position, body rotation and action state, in that order, into
 * the cached components and the transform.
 */
using UnityEngine;

public class CRCop : MonoBehaviour
{
    private AudioSource audioEnemyDie;

    private int m_Blood;
    private CRLifeState m_Lifestate;
    private CRPlayerInfo PlayerInfo = null;
    private CRMillorPlayerAnimationControl m_MillorPlayerAnimationCtrl = null;
    private CRMillorPlayerWeaponSelect m_MillorPlayerWeaponSelect = null;

    void Awake()
    {
        Init();
    }

    void Init()
    {
        m_Blood = 100;
        m_Lifestate = CRLifeState.Live;
        // Both components must sit on this same GameObject, because setActionStatus and
        // setWeaponType write to them directly.
        m_MillorPlayerAnimationCtrl = gameObject.GetComponent<CRMillorPlayerAnimationControl>();
        m_MillorPlayerWeaponSelect = gameObject.GetComponent<CRMillorPlayerWeaponSelect>();
        audioEnemyDie = transform.Find("Audio/EnemyDieAudio").GetComponent<AudioSource>();
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Either condition is enough, so CRPlayerInfo reporting Alive restarts reading even while
        // the cached state is still Died; the component is fetched again every frame rather than
        // cached.
        if(m_Lifestate == CRLifeState.Live || GetComponent<CRPlayerInfo>().mStatus == CRSurvivalStatus.Alive)
        {
            readFromPlayerInfo();
        }
    }

    void readFromPlayerInfo()
    {
        PlayerInfo = GetComponent<CRPlayerInfo>();
        // m_Blood only keeps the last hit points read, and getCopBlood returns this copy rather
        // than a live value.
        m_Blood = PlayerInfo.mHp;
        setWeaponType();
        if (PlayerInfo.mStatus == CRSurvivalStatus.Alive)
        {
            m_Lifestate = CRLifeState.Live;
        }
        else if(PlayerInfo.mStatus == CRSurvivalStatus.Dead)
        {
            // Once Died, Update stops reading until the player is alive again, so this sound plays
            // once and the mirror stays at its last pose until the respawn.
            m_Lifestate = CRLifeState.Died;
            audioEnemyDie.Play();
        }
        // Pose is copied after the life state, so on the frame that switches to Died the transform
        // still takes the last reported position.
        transform.position = PlayerInfo.mPosition;
        transform.rotation = PlayerInfo.mBodyRotation;
        setActionStatus();
    }

    int getCopBlood()
    {
        return m_Blood;
    }

    void setActionStatus()
    {
        // Unlisted action values leave the previous animation state in place.
        switch(PlayerInfo.mActionStatus)
        {
            case CRActionStatus.Idle:
                m_MillorPlayerAnimationCtrl.actionState = playerActionState.idle;
                break;
            case CRActionStatus.Walk:
                m_MillorPlayerAnimationCtrl.actionState = playerActionState.walk;
                break;
            case CRActionStatus.IdleAttack:
                m_MillorPlayerAnimationCtrl.actionState = playerActionState.idleattack;
                break;
            case CRActionStatus.WalkAttack:
                m_MillorPlayerAnimationCtrl.actionState = playerActionState.walkattack;
                break;
            case CRActionStatus.Jump:
                m_MillorPlayerAnimationCtrl.actionState = playerActionState.jump;
                break;
            case CRActionStatus.Onladder:
                m_MillorPlayerAnimationCtrl.actionState = playerActionState.onladder;
                break;
            default:
                break;
        }
    }

    void setWeaponType()
    {
        // Each handheld value becomes the lowercase name the weapon-select component reads; an
        // unlisted value keeps the previously selected name.
        switch(PlayerInfo.mWeaponType)
        {
            case CRHandheldStatus.Hand:
                m_MillorPlayerWeaponSelect.weaponSelectName = "hand";
                break;
            case CRHandheldStatus.Sword:
                m_MillorPlayerWeaponSelect.weaponSelectName = "sword";
                break;
            case CRHandheldStatus.Bow:
                m_MillorPlayerWeaponSelect.weaponSelectName = "bow";
                break;
            case CRHandheldStatus.Club:
                m_MillorPlayerWeaponSelect.weaponSelectName = "club";
                break;
            case CRHandheldStatus.Ladder:
                m_MillorPlayerWeaponSelect.weaponSelectName = "ladder";
                break;
            case CRHandheldStatus.Valve:
                m_MillorPlayerWeaponSelect.weaponSelectName = "valve";
                break;
            default:
                break;
        }
    }
}
