/*
 * Renders a ten-heart health display. Start looks up ten scene objects by name. Every frame,
 * Update reads the player's blood value from CRPlayer.mInstance and sets each object's UISprite
 * name to Full, Half or Empty. Heart i shows Full at 10·i − 5 or more, Half from 10·i − 10 to 10·i
 * − 6, and Empty below that, so the display starts at half a heart and each further 5-point band
 * adds another half. Unity calls Start before the first Update, and the sprite fields are only
 * filled in Start.
 */
using UnityEngine;

public class BloodHeartShow : MonoBehaviour {

    /// <summary>
    /// Heart slots in fill order: slot 1 fills first and empties last. Whatever is assigned here in
    /// the inspector is replaced by the lookups in Start.
    /// </summary>
    public GameObject BloodSprite_1;
    public GameObject BloodSprite_2;
    public GameObject BloodSprite_3;
    public GameObject BloodSprite_4;
    public GameObject BloodSprite_5;
    public GameObject BloodSprite_6;
    public GameObject BloodSprite_7;
    public GameObject BloodSprite_8;
    public GameObject BloodSprite_9;
    public GameObject BloodSprite_10;
    /// <summary>
    /// Holds the last value read from CRPlayer. The initial 100 only lasts until the first Update
    /// overwrites it.
    /// </summary>
    public int bloodValue = 100;
	// Use this for initialization
	void Start () {
       // GameObject.Find matches the exact name and only finds active objects. If a name is
       // missing or its object is inactive, the field becomes null and the first Update throws
       // when it reaches that field's transform. Renaming any of these scene objects means
       // changing the matching string here.
       BloodSprite_1 = GameObject.Find("Sprite (blood1)");
       BloodSprite_2 = GameObject.Find("Sprite (blood2)");
       BloodSprite_3 = GameObject.Find("Sprite (blood3)");
       BloodSprite_4 = GameObject.Find("Sprite (blood4)");
       BloodSprite_5 = GameObject.Find("Sprite (blood5)");
       BloodSprite_6 = GameObject.Find("Sprite (blood6)");
       BloodSprite_7 = GameObject.Find("Sprite (blood7)");
       BloodSprite_8 = GameObject.Find("Sprite (blood8)"); 
       BloodSprite_9 = GameObject.Find("Sprite (blood9)");
       BloodSprite_10 = GameObject.Find("Sprite (blood10)"); 
    }
	// Update is called once per frame
	void Update () {
        // The value is polled every frame rather than pushed, so the display shows whatever
        // getBlood returns at this point in the frame. CRPlayer.mInstance must already exist when
        // this component first updates.
        bloodValue = CRPlayer.mInstance.getBlood();
        // Any value below 5, zero and negatives included, lands here and shows heart 1 as Half
        // with the other nine Empty. For example, 3 and −10 both give one half heart.
        if (bloodValue < 5)
        {
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Empty";                   
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Empty";                        
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Empty";                        
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Empty";                        
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";                        
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 5 && bloodValue < 10)
        {
            // Band 5–9, for example 7: reaching 5 turns heart 1 from Half to Full, and no heart is
            // Half because heart 2 needs at least 10. All ten names are still written, so nothing
            // from the previous frame survives.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 10 && bloodValue < 15)
        {
            // Band 10–14, for example 12: heart 1 stays Full and heart 2 becomes Half, since its
            // Half range is 10·2 − 10 = 10 to 10·2 − 6 = 14. Every branch rewrites hearts 2 to 10
            // even when unchanged, so a drop from a high value clears every heart above the new
            // level in a single frame.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 15 && bloodValue < 20)
        {
            // Band 15–19, for example 18: 18 reaches 10·2 − 5 = 15, so hearts 1 and 2 are Full.
            // Heart 3 needs 20 for Half, so it and every later heart stay Empty.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 20 && bloodValue < 25)
        {
            // Band 20–24, for example 21: two Full hearts plus heart 3 Half. The else-if chain
            // tests bands in ascending order, so only the first matching range runs and the bands
            // never overlap.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 25 && bloodValue < 30)
        {
            // Band 25–29, for example 25 exactly: the lower bound is inclusive, so 25 already
            // fills heart 3, while 24 would still show it Half.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 30 && bloodValue < 35)
        {
            // Band 30–34, for example 33: three Full hearts and heart 4 Half, matching its Half
            // range of 4·10 − 10 = 30 up to 4·10 − 6 = 34.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 35 && bloodValue < 40)
        {
            // Band 35–39, for example 39: heart 4 is Full since 39 ≥ 35, and heart 5 is Empty
            // because its Half range starts at 40. The upper bound is exclusive, so 40 moves to
            // the next branch.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 40 && bloodValue < 45)
        {
            // Band 40–44, for example 40: four Full hearts and heart 5 Half. From here on each
            // branch repeats the same step: the Half moves into the next heart, and the following
            // band turns that heart Full.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 45 && bloodValue < 50)
        {
            // Band 45–49, for example 46: hearts 1 to 5 are Full and hearts 6 to 10 are Empty.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 50 && bloodValue < 55)
        {
            // Band 50–54, for example 50: five Full hearts and heart 6 Half, since heart 6's Half
            // range is 50 to 54.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 55 && bloodValue < 60)
        {
            // Band 55–59, for example 57: six Full hearts, with heart 7 Empty until the value
            // reaches 60.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 60 && bloodValue < 65)
        {
            // Band 60–64, for example 62: six Full hearts and heart 7 Half.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 65 && bloodValue < 70)
        {
            // Band 65–69, for example 68: 68 ≥ 10·7 − 5 = 65, so heart 7 turns Full and hearts 8
            // to 10 stay Empty.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 70 && bloodValue < 75)
        {
            // Band 70–74, for example 70: seven Full hearts and heart 8 Half.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 75 && bloodValue < 80)
        {
            // Band 75–79, for example 79: eight Full hearts, with hearts 9 and 10 Empty.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Empty";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 80 && bloodValue < 85)
        {
            // Band 80–84, for example 83: eight Full hearts and heart 9 Half, leaving heart 10 as
            // the only Empty one.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Half";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 85 && bloodValue < 90)
        {
            // Band 85–89, for example 85: nine Full hearts, with heart 10 Empty until the value
            // reaches 90.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Empty";
        }
        else if (bloodValue >= 90 && bloodValue < 95)
        {
            // Band 90–94, for example 92: nine Full hearts and heart 10 Half, so 92 still shows
            // the last heart only half filled.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Half";
        }
        else if (bloodValue >= 95)
        {
            // Values of 95 and up, for example 95 or 150, show all ten hearts Full. This branch
            // has no upper bound, so any value above 100 looks the same as a full bar. Together
            // with the under-5 branch, every int lands in exactly one branch, so all ten sprites
            // are set every frame.
            BloodSprite_1.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_2.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_3.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_4.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_5.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_6.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_7.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_8.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_9.transform.GetComponent<UISprite>().spriteName = "Full";
            BloodSprite_10.transform.GetComponent<UISprite>().spriteName = "Full";
        }
    }
}
