using UnityEngine;

public class UIInputOnSubmit : MonoBehaviour {
    public UILabel showLabel;

    // Use this for initialization
    void Start () 
    {
	
	}

	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// NGUI sends this when the chat input is selected: the chat text moves up while it is typed
    /// into, and OnSubmit moves it back.
    /// </summary>
    void OnSelect(bool isSelected)
    {
        if (isSelected && UIMenuDirector.mInstance != null)
        {
            UIMenuDirector.mInstance.UpChatTextPosition();
        }
    }

    /// <summary>
    /// NGUI sends this when the chat input is submitted. An empty string sends nothing but still
    /// resets the chat text position.
    /// </summary>
    void OnSubmit(string str)
    {
        if (str == string.Empty)
        {
            Debug.Log("str == null");
            if (UIMenuDirector.mInstance != null)
            {
                UIMenuDirector.mInstance.ResetChatTextPosition();
            }

        }
        else
        {
            if (UIMenuDirector.mInstance != null)
            {
                // Sends the text from showLabel, not the submitted string str.
                UIMenuDirector.mInstance.GenSendMsgEvent(StringFix(showLabel.text));
                UIMenuDirector.mInstance.ResetChatTextPosition();
            }
        }
    }

    /// <summary>
    /// "|" is stripped from outgoing chat text.
    /// </summary>
    string StringFix(string str)
    {
        str = str.Replace("|", string.Empty);
        return str;
    }
}
