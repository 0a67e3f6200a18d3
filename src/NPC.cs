/*
 * Turns an NPC to face the object tagged Player each frame and draws a health bar and name above
 * its head. Each mouse press on its collider takes 5 HP while HP is above zero.
 */
using UnityEngine;

public class NPC : MonoBehaviour {

	private Camera camera;
	public string name;
	public int HP = 100;
	public int TotalHP = 100;
	private GameObject hero;
	private float npcHeight;
	public Texture2D blood_red;
	public Texture2D blood_black;
	// Use this for initialization
	void Start () {
		hero = GameObject.FindGameObjectWithTag("Player");
		camera = Camera.main;
		float boundY = collider.bounds.size.y;
		float scaleY = this.transform.localScale.y;
		// Head height is the collider bounds height times the local Y scale; OnGUI uses it to
		// place the bar.
		npcHeight = boundY*scaleY;
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.LookAt (hero.transform);
	}

	void OnGUI(){
		Vector3 v3Head = new Vector3(transform.position.x,transform.position.y+npcHeight,transform.position.z);
		Vector2 v2Head = camera.WorldToScreenPoint(v3Head);

		// Screen coordinates have Y pointing up while GUI rectangles have Y pointing down, so Y is
		// flipped.
		v2Head = new Vector2(v2Head.x,Screen.height - v2Head.y);

		Vector2 bloodSize = GUI.skin.label.CalcSize(new GUIContent(blood_red));
		// Red width scales with HP, e.g. 50 of 100 HP on a 200-pixel texture gives 100 pixels; the
		// black bar behind shows what is lost.
		int bloodWidth = blood_red.width*HP/TotalHP;
		GUI.DrawTexture (new Rect (v2Head.x-(bloodSize.x/2),v2Head.y-bloodSize.y,bloodSize.x,bloodSize.y), blood_black);
		GUI.DrawTexture (new Rect (v2Head.x-(bloodSize.x/2),v2Head.y-bloodSize.y,bloodWidth,bloodSize.y), blood_red);

		Vector2 nameSize = GUI.skin.label.CalcSize (new GUIContent (name));
		GUI.color = Color.yellow;
		GUI.Label (new Rect (v2Head.x - (nameSize.x / 2), v2Head.y-nameSize.y - bloodSize.y, nameSize.x, nameSize.y), name);
	}

	void OnMouseDrag()
	{

	}
	void OnMouseDown()
	{
		Debug.Log ("鼠标按下时");
		if (HP > 0) {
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
	/**当鼠标所在物体上时**/
	void OnMouseOver()
	{
	}
}
