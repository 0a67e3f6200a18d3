/*
 * Handles lobby button clicks. Depending on mButtonName, a click changes the local player's team
 * and connection status in CRMultiplayerManager's player info, or asks the manager to refresh.
 */
using UnityEngine;

public class CRLobbyButtonEvent : MonoBehaviour {

    /// <summary>
    /// Nil leaves an unassigned button with no effect.
    /// </summary>
    public enum ButtonName : int
    {
        Nil = 0,
        CopSelectButton = 1,
        RobberSelectButton = 2,
        StartButton = 3,
        RefreshButton = 4,
        WWStartButton = 5,
        WWCopSelectButton = 6,
        WWRobberSelectButton = 7,
    }

    /// <summary>
    /// Set per button object; left at Nil, clicks fall to the default case.
    /// </summary>
    public ButtonName mButtonName = ButtonName.Nil;

    void OnClick()
    {
        // A disabled component ignores clicks even if this method is still invoked.
        if (enabled == true)
        {
            switch (mButtonName)
            {
                case ButtonName.CopSelectButton:
                    // The team choice is locked while waiting for other players. Otherwise,
                    // choosing a side also marks the player Ready.
                    if (CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.WaitForOtherPlayers)
                    {
                        break;
                    }
                    CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Cop;
                    CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
                    break;
                case ButtonName.RobberSelectButton:
                    if (CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.WaitForOtherPlayers)
                    {
                        // Has the same effect as break here, since nothing follows the switch.
                        return;
                    }
                    CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
                    CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
                    break;

                case ButtonName.StartButton:
                    // Start toggles. From ConnectedToServer it picks a random team and starts
                    // waiting; from Ready it starts waiting; while waiting, a second press returns
                    // to Ready. Any other status is left alone.
                    if (CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.ConnectedToServer)
                    {
                        // The int overload excludes the upper bound, so this yields 1 or 2 with
                        // even odds: 1 makes a cop, 2 a robber.
                        if(Random.Range(1,3) == 1)
                        {
                            CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Cop;
                        }
                        else
                        {
                            CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
                        }
                        CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.WaitForOtherPlayers;
                    }
                    else if (CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.Ready)
                    {
                        CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.WaitForOtherPlayers;
                    }
                    else if (CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.WaitForOtherPlayers)
                    {
                        CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
                    }
                    break;

                case ButtonName.RefreshButton:
                    CRMultiplayerManager.mInstance.Refresh();
                    break;

                // The WW buttons skip the status checks above and set waiting or the team
                // unconditionally.
                case ButtonName.WWStartButton:
                    CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.WaitForOtherPlayers;
                    break;

                case ButtonName.WWCopSelectButton:
                    CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Cop;
                    break;

                case ButtonName.WWRobberSelectButton:
                    CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
                    break;

                default:
                    break;
            }
        }
    }

	void Start () 
    {
	
	}

    void Update()
    {
    }
}
