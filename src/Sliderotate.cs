/*
 * Turns touch drags into first-person look rotation. Each frame, Update tracks the first two
 * touches that are moving inside the right part of the screen and records each one's previous and
 * current position. It applies the drag delta as yaw on this transform and as clamped pitch on the
 * LookObject transform found in Start. Sensitivity comes from PlayerPrefs in Start, and
 * OnSliderChange changes and saves it.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Sliderotate")]
public class Sliderotate : MonoBehaviour
{
	
	public enum RotationAxes {
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
	//摄像机移动灵敏度
	private float sensitivityX = 6F;
	/// <summary>
	/// Both values are replaced in Start from PlayerPrefs and again by OnSliderChange.
	/// </summary>
	private float sensitivityY = 6F;

	//切断移动的范围
	public float minimumX = -360F;
	public float maximumX = 360F;
	/// <summary>
	/// Pitch limits in degrees for rotationY; yaw is read back from the transform each frame and is
	/// not clamped.
	/// </summary>
	private float minimumY = -35F;
	private float maximumY = 35F;
    //摁住的手指数
    public int movedcount = 0;


    /// <summary>
    /// Accumulated pitch; the camera gets its negation, so a drag upward gives a negative X angle.
    /// </summary>
    float rotationY = 0F;
    int touchCount = 0;
    int lastTouchCount = 0;
    //锁定
    public bool rotationDisabled = false;
    public bool isRotating = false;
    public bool isRotating1 = false;
    int rotateCacheTime = 0;
    private float preX = 0F;
    private float curX = 0F;
    private float preY = 0F;
    private float curY = 0F;
    private float preX1 = 0F;
    private float curX1 = 0F;
    private float preY1 = 0F;
    private float curY1 = 0F;
    private float rotationX = 0F;

    Transform cameratransform;
    void OnSliderChange(float val)
    {
        // A value of 0.5 gives 1 + 0.5 * 6 = 4; the saved value is read back in Start, where 3.2
        // is used when none has been saved.
        sensitivityX = sensitivityY = 1f + val * 6f;
        PlayerPrefs.SetFloat("Sensitivity", sensitivityX);
    }
	void Update (){

        // A lifted finger moves the fingers after it down one index, so their last positions
        // start over.
        if (Input.touchCount < lastTouchCount)
        {
            preX = curX = preY = curY = 0;
            preX1 = curX1 = preY1 = curY1 = 0;
        }
        lastTouchCount = Input.touchCount;
        isRotating = false;
        isRotating1 = false;
		for (int i =0;i<Input.touchCount;i++) {
			// Screen coordinates start bottom-left, so the test below keeps touches in the right
			// 65% of the width and out of the top 28% of the height.
			if(Input.GetTouch(i).phase == TouchPhase.Moved) {
                //判断点击位置在屏幕的右上角和右下角
                if (Input.GetTouch(i).position.x >= Screen.width * 0.35 && Input.GetTouch(i).position.y <= Screen.height * 0.72)
                {
                    Touch touch = Input.GetTouch(i);
                    //开始转
                    if (i == 0)
                    {
                        // All four values at zero mark a new drag; seeding previous and current
                        // with the same point makes the first delta zero, so the view does not
                        // jump.
                        if (preX == 0 && preY == 0 && curX == 0 && curY == 0)
                        { preX = curX = touch.position.x; preY = curY = touch.position.y; }
                        else { preX = curX; curX = touch.position.x; preY = curY; curY = touch.position.y; }
                        isRotating = true;
                    }
                    if (i == 1)
                    {
                        if (preX1 == 0 && preY1 == 0 && curX1 == 0 && curY1 == 0)
                        { preX1 = curX1 = touch.position.x; preY1 = curY1 = touch.position.y; }
                        else { preX1 = curX1; curX1 = touch.position.x; preY1 = curY1; curY1 = touch.position.y; }
                        isRotating1 = true;
                    }
                }
			}
		}
		if (axes == RotationAxes.MouseXAndY) {

            if (isRotating && !isRotating1)
            {
                // Example: a 20-pixel drag right at sensitivity 6 gives 20 * 0.1 * 6 = 12 degrees
                // of yaw in that frame.
                float x = (curX - preX) * 0.1f;
                float y = (curY - preY) * 0.1f; 
                rotationX = transform.localEulerAngles.y + x * sensitivityX;
                rotationY += y * sensitivityY;
                rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);		
                transform.localEulerAngles = new Vector3(0, rotationX,  0);
                cameratransform.localEulerAngles = new Vector3(-rotationY,  0, 0);
            }
            else if (!isRotating && isRotating1)
            {
                float x1 = (curX1 - preX1) * 0.1f;
                float y1 = (curY1- preY1) * 0.1f; 
                rotationX = transform.localEulerAngles.y + x1 * sensitivityX;
                rotationY += y1 * sensitivityY;
                rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);		
                transform.localEulerAngles = new Vector3(0, rotationX,  0);
                cameratransform.localEulerAngles = new Vector3(-rotationY,  0, 0);
            }
            else if (isRotating && isRotating1)
            {
                // With two fingers dragging, their deltas are added, so the view turns faster than
                // with one.
                float x2 = ((curX - preX) + (curX1 - preX1) )* 0.1f;
                float y2 = ((curY - preY) + (curY1 - preY1))* 0.1f; 
                rotationX = transform.localEulerAngles.y + x2 * sensitivityX;
                rotationY += y2 * sensitivityY;
                rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);		
                transform.localEulerAngles = new Vector3(0, rotationX,  0);
                cameratransform.localEulerAngles = new Vector3(-rotationY,  0, 0);
            }
            else if (!isRotating && !isRotating1)
            {
                // With no moving touch in the region, the tracked positions reset, and the next
                // drag starts fresh.
                preX = curX = preY = curY = 0;
                preX1 = curX1 = preY1 = curY1 = 0;

            }
			
		} else if (axes == RotationAxes.MouseX) {//帧动画鼠标操作
			if(touchCount<=2){
                preX = curX = preY = curY = 0;//触控一次结束 清零
				isRotating=false;
				return;
			}
			//鼠标往左和右移动的时候
	
			isRotating=true;
			rotateCacheTime=2;
            float x = (curX - preX) * 0.1f;
            float y= (curY-preY) * 0.1f;  
           
			rotationX = transform.localEulerAngles.y + x * sensitivityX;
            rotationY += y * sensitivityY;
            //切断移动的范围
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			
		} else {
			//鼠标往上和往下移动的时候
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
            //切断移动的范围
            rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
					
			// Mouse-axis mode changes only pitch on this transform and keeps its current yaw.
			transform.localEulerAngles = new Vector3(-rotationY,  transform.localEulerAngles.y, 0);
		}

     }
	
	void Start (){
        // LookObject must exist in the scene, since Update rotates it without a check; freezing
        // rigidbody rotation stops physics from turning the body against these angles.
        cameratransform = GameObject.Find("LookObject").transform;
        if (rigidbody)
            rigidbody.freezeRotation = true;
        sensitivityX = sensitivityY =  PlayerPrefs.GetFloat("Sensitivity", 3.2f);
	}

}
