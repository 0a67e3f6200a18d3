/*
 * Draws a health bar and a name label with immediate-mode GUI. Update copies HP from
 * PlayerLogic.mInstance.blood each frame. OnGUI draws a black backing and a red fill at the fixed
 * screen spot rec_x, rec_y, and puts the yellow name centred above this object's projected screen
 * position. Clicking the object's collider lowers HP by 5.
 */
using UnityEngine;
  
// 怪物头顶显示血条   
public class BloodScript : MonoBehaviour {
  
    private Camera camera;
    public string name;
    private GameObject hero;
    private float npcHeight;
    public Texture2D blood_red;
    public Texture2D blood_black;
    public int HP=100;
    public int TotalHP=100;
    public float rec_x=50;
    public float rec_y=70;
    public float xishu=0.8f;
   
    void Start()
    {
        hero = GameObject.FindGameObjectWithTag("Player");
        camera = Camera.main;
    }
   void Update () 
    {
        HP = PlayerLogic.mInstance.blood;
    }
    void OnGUI()
    {
       Vector3 worldposition = new Vector3(transform.position.x, transform.position.y + npcHeight, transform.position.z);   
 
       Vector2 position = camera.WorldToScreenPoint(worldposition);    
 
       // WorldToScreenPoint puts y = 0 at the bottom of the screen, while GUI rects start at the
       // top, so y is flipped.
       position = new Vector2(position.x, Screen.height - position.y);    
 
       Vector2 sizeblood_red = GUI.skin.label.CalcSize(new GUIContent(blood_red));    
 
       // The math stays integer until xishu is applied: width 200, HP 50 and TotalHP 100 give 100,
       // times 0.8 makes 80 pixels. A TotalHP of 0 throws.
       float bar = (blood_red.width * HP) / TotalHP*xishu;    
 
       GUI.DrawTexture(new Rect(rec_x, rec_y, (sizeblood_red.x * xishu), sizeblood_red.y), blood_black);    
 
       GUI.DrawTexture(new Rect(rec_x, rec_y, bar, sizeblood_red.y), blood_red);    

       Vector2 sizeText = GUI.skin.label.CalcSize(new GUIContent(name));    
       GUI.color = Color.yellow;    
       GUI.Label(new Rect(position.x - sizeText.x / 2, position.y - sizeText.y - sizeblood_red.y , sizeText.x, sizeText.y), name);    
    }
    void OnMouseDrag()
    {
  
    }
    void OnMouseDown()
    {
        Debug.Log("鼠标按下时");
        if (HP>0)
      {  
          HP -= 5;
      }
    }
    void OnMouseUp() 
    {

    }
    void OnMouseEnter()
    {
    }
    void OnMouseExit()
    {
    }
    void OnMouseOver()
    {
    }
   
   }
