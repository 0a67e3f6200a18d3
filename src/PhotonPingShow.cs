/*
 * Shows Photon connection quality as one of six ping sprites, rechecked every 64th frame.
 */
using UnityEngine;

public class PhotonPingShow : MonoBehaviour
{
    int pingValue = 1000;
    int pingNum;
    UISprite pingSprite;
	// Use this for initialization
	void Start ()
	{ 
		pingSprite = this.gameObject.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Skips every frame whose count is not a multiple of 64.
	    if (Time.frameCount % 64 > 0)
	    {
	        return;
	    }

        if (!PhotonNetwork.connected)
        {
            pingNum = 0;
        }
        else
        {
            pingValue = PhotonNetwork.GetPing();
            // Maps ping in ms to a level from 1 at 500 or more up to 5 below 100; for example, 250
            // ms gives 3, which selects ping_3.
            if (pingValue >= 500) { pingNum = 1;}
            if (pingValue < 500 && pingValue >= 300) { pingNum = 2; }
            if (pingValue < 300 && pingValue >= 200) { pingNum = 3; }
            if (pingValue < 200 && pingValue >= 100) { pingNum = 4; }
            if (pingValue < 100) { pingNum = 5; }
        }
        // Reassigns only on change, so the sprite is not marked dirty on every check.
        if (pingSprite != null && pingSprite.spriteName != "ping_" + pingNum.ToString())
        {
            pingSprite.spriteName = "ping_" + pingNum.ToString();
            pingSprite.MarkAsChanged();
        }
  
	}

}
