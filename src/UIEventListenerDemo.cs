/*
 * Logs one line for each of six menu events raised through static events on UIMenuDirector. It
 * subscribes while the component is enabled and unsubscribes when it is disabled.
 */
using UnityEngine;

public class UIEventListenerDemo : MonoBehaviour {

    // Use this for initialization
    void OnEnable()
    {
        // The events are static, so they keep this component referenced through its handlers until
        // OnDisable removes them; pairing the two stops a disabled or destroyed component from
        // being called.
        UIMenuDirector.OnGamePaused += new UIMenuDirector.GamePauseEventHandler(OnGamePaused);
        UIMenuDirector.OnGameMenu += new UIMenuDirector.GameMenuEventHandler(OnGameMenu);
        UIMenuDirector.OnGamePlay += new UIMenuDirector.GamePlayEventHandler(OnGamePlay);
        UIMenuDirector.OnGameRestart += new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
        UIMenuDirector.OnGameResume += new UIMenuDirector.GameResumeEventHandler(OnGameResume);
        UIMenuDirector.OnModSelect += new UIMenuDirector.GameModSelectEventHandler(OnModSelect);

    }
    void OnDisable()
    {
        // Delegate removal matches by target and method, so a new delegate instance removes the
        // handler added in OnEnable.
        UIMenuDirector.OnGamePaused -= new UIMenuDirector.GamePauseEventHandler(OnGamePaused);
        UIMenuDirector.OnGameMenu -= new UIMenuDirector.GameMenuEventHandler(OnGameMenu);
        UIMenuDirector.OnGamePlay -= new UIMenuDirector.GamePlayEventHandler(OnGamePlay);
        UIMenuDirector.OnGameRestart -= new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
        UIMenuDirector.OnGameResume -= new UIMenuDirector.GameResumeEventHandler(OnGameResume);
        UIMenuDirector.OnModSelect -= new UIMenuDirector.GameModSelectEventHandler(OnModSelect);
    }

    /// <summary>
    /// Each handler only writes to the Unity console and changes no game state.
    /// </summary>
    void OnGamePaused()
    {
        Debug.Log("Receive a game pause event.");
    }
    void OnGameMenu()
    {
        Debug.Log("Receive a game menu event.");
    }
    void OnGamePlay()
    {
        Debug.Log("Receive a Play event.");
    }
    void OnGameResume()
    {
        Debug.Log("Receive a Resume event.");
    }
    void OnGameRestart()
    {
        Debug.Log("Receive a game Restart event.");
    }
    /// <summary>
    /// The mode tag passed with the event does not appear in the log line.
    /// </summary>
    void OnModSelect(UIMenuDirector.SceneModTag sTag)
    {
        Debug.Log("Receive a game Mod Select event.");
    }
    // Update is called once per frame
    void Update () {
	
	}
}
