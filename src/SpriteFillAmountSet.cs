using System;
using ExitGames.Client.Photon;
using UnityEngine;
using Object = UnityEngine.Object;

public class SpriteFillAmountSet : MonoBehaviour
{
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    /// <summary>
    /// Passes the value straight to the sprite's fillAmount without clamping, so callers should
    /// supply 0 to 1.
    /// </summary>
    public void SetFillAmount(float fillAmount)
    {
        transform.GetComponent<UISprite>().fillAmount = fillAmount;
    }
}
