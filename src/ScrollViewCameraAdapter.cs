/*
 * In Awake, sizes and places the reward scroll-view camera to suit the screen's aspect ratio;
 * other tags, or objects without a Camera, are left as they are.
 */
using UnityEngine;

public class ScrollViewCameraAdapter : MonoBehaviour {
	
	public enum ScrollViewTag{
		Nil,
		RewardScrollView
	}
	public ScrollViewTag scrollTag;
	
	void Awake () {
		Camera camScrollView = gameObject.GetComponent<Camera>();
		if( camScrollView != null && scrollTag == ScrollViewTag.RewardScrollView){
			// Aspect is checked by cross-multiplying integers: 960x640 gives 960*320 = 640*480, a
			// 3:2 screen. Only exact ratios match, and all others take the fallback.
			if(Screen.width*320 == Screen.height*480){
				camScrollView.orthographicSize = 0.61f;
				camScrollView.rect = new Rect(0.041f, 0.16f, 0.94f, 0.6f);
			}else if(Screen.width*768 == Screen.height*1024){ //3:4 ipad1,ipad2,ipad mini
				camScrollView.orthographicSize = 0.7f;
				camScrollView.rect = new Rect(0.041f, 0.16f, 0.94f, 0.6f);
				camScrollView.transform.localPosition = camScrollView.transform.localPosition + new Vector3(0, -40, 0);
			}else if(Screen.width*640 == Screen.height*1136){
				camScrollView.orthographicSize = 0.52f;
				camScrollView.rect = new Rect(0.041f, 0.16f, 0.94f, 0.6f);
				camScrollView.transform.localPosition = camScrollView.transform.localPosition + new Vector3(0, 34, 0);
			}else{
				camScrollView.orthographicSize = 0.6f;	
				camScrollView.rect = new Rect(0.041f, 0.16f, 0.94f, 0.6f);
			}
		}
	}
	
	void Update () {
	
	}
}
