/*
 * Keeps the slider matching the saved Sensitivity preference by re-reading it in Awake, Start and
 * every Update.
 */
using UnityEngine;

public class SensitivitySliderInit : MonoBehaviour {
	private UISlider mSlider;
	void Awake () {
        mSlider = gameObject.GetComponent<UISlider>();
        float val = PlayerPrefs.GetFloat("Sensitivity", 3.2f);
		// Maps 1 to 7 onto 0 to 1; the default 3.2 gives about 0.37.
		mSlider.sliderValue = (val-1.0f)/6.0f;
	}

	void Start () {
        float val = PlayerPrefs.GetFloat("Sensitivity", 3.2f);
        mSlider.sliderValue = (val-1.0f)/6.0f;
	}
	
	void Update () {
        float val = PlayerPrefs.GetFloat("Sensitivity", 3.2f);
        mSlider.sliderValue = (val-1.0f)/6.0f;
	}
}
