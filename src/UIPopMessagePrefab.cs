/*
 * A short-lived pop-up text. When it starts, it takes the oldest entry from UIPopMessageDirector's
 * message queue into the label for its tag. It then drifts toward (0, 0.27, 0) with ease-out and
 * fades each direct child to alpha 0 over LIFE_CYCLE_TIME.
 */
using UnityEngine;

public class UIPopMessagePrefab : MonoBehaviour {
    
    public enum MessageTag
    {
        Nil,
        Coin,
        Exp,
        KillInfo
    }
    public MessageTag messageTag;
    
    /// <summary>
    /// Seconds used for both the move tween and the fade tweens.
    /// </summary>
    public readonly float LIFE_CYCLE_TIME = 1.5f;
    
    public UILabel coinNumLabel;
    public UILabel expNumLabel;
    public UILabel killInfoNumLabel;
    void Start () 
	{
		ReadData();
        TweenPosition.Begin(gameObject, LIFE_CYCLE_TIME, new Vector3(0,0.27f,0)).method = UITweener.Method.EaseOut;
        foreach (Transform t in gameObject.transform)
        {
            TweenAlpha.Begin(t.gameObject, LIFE_CYCLE_TIME, 0.0f);
        }
	}
    
    void Update ()
    {
    }
    
    /// <summary>
    /// Consumes index 0 of the message list and also removes index 0 of the type list, keeping the
    /// two lists aligned. An empty list, a Nil tag or a missing label leaves the queue untouched
    /// for the next prefab.
    /// </summary>
    void ReadData ()
    {
        if (UIPopMessageDirector.mInstance.mPopMessageList.Count <= 0)
        {
            return;
        }
        switch (messageTag)
        {
            case MessageTag.Coin:
                if (coinNumLabel != null)
                {
                    coinNumLabel.text = UIPopMessageDirector.mInstance.mPopMessageList[0];
                    UIPopMessageDirector.mInstance.mPopMessageList.RemoveAt(0);
                    UIPopMessageDirector.mInstance.mPopMessageTypeList.RemoveAt(0);
                }
            break;
            case MessageTag.Exp:
                if (expNumLabel != null)
                {
                    expNumLabel.text = UIPopMessageDirector.mInstance.mPopMessageList[0];
                    UIPopMessageDirector.mInstance.mPopMessageList.RemoveAt(0);
                    UIPopMessageDirector.mInstance.mPopMessageTypeList.RemoveAt(0);
                }
            break;
            case MessageTag.KillInfo:
                    if (killInfoNumLabel != null)
                    {
                        killInfoNumLabel.text = UIPopMessageDirector.mInstance.mPopMessageList[0];
                        UIPopMessageDirector.mInstance.mPopMessageList.RemoveAt(0);
                        UIPopMessageDirector.mInstance.mPopMessageTypeList.RemoveAt(0);
                    }
                break;
            default:
                break;
        }
    }
}
