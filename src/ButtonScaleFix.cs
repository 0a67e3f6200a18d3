using UnityEngine;

public class ButtonScaleFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//按钮普通和选中状态下有图片9宫缩放效果，在mix iphone 和iphone3g配合时会发现远处比近处宽一些，视觉上有3度偏差，
		//这里用这个脚本动态改变了一下button的x轴缩放系数来抵消误差，猜想可能时ngui的bug。对于其他的手机暂时没问题。
        gameObject.transform.localScale = new Vector3(gameObject.transform.parent.localScale.y*gameObject.transform.localScale.y/gameObject.transform.parent.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
	}
}
