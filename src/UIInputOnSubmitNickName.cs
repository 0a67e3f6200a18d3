/*
 * Shows the stored nickname in the label when the component starts, and on submit saves the label
 * text with underscores turned into hyphens and pipe characters removed.
 */
using UnityEngine;

public class UIInputOnSubmitNickName : MonoBehaviour {
    public UILabel NickNameLabel;

    // Use this for initialization
    void Start () 
    {
        NickNameLabel.text = GrowthManagerKit.GetMyNickName();
	}

	// Update is called once per frame
	void Update () 
    {
	}

    void OnSubmit()
    {
        string newnickname = StringFix(NickNameLabel.text);
        GrowthManagerKit.SetMyNickName(newnickname);
    }

    string StringFix(string str)
    {
        str = str.Replace("_", "-");
        str = str.Replace("|", string.Empty);
        return str;
    }
}
