/*
 * Runs the action picked by the Inspector-set ButtonName when a button is clicked. The free-run
 * buttons load a scene directly. The guide buttons swap panels and page through the guide images
 * locally. All multiplayer buttons pass to the shared MultiplayerSelectDirector.mInstance, which
 * must exist in the scene before any of them is clicked. Each button object carries its own copy
 * of this component holding one ButtonName value, and OnClick is the only entry point.
 */
using UnityEngine;

public class MapSelectButtonEvent : MonoBehaviour {

	public enum ButtonName{
		Nil,
		FreeRun3,
		FreeRun4,	

		Guide,
		GuideBack,
		GuidePre,
		GuideNext,
		
		ChoiceBack,
		
		LocalChoice,
		WorldWideChoice,
		LocalBack,
		WorldWideBack,
		WWJoin,
		WWCreate,
		WWRoomListBack,
		WWRoomCreateBack,
		WWMapPre,
		WWMapNext,
		WWMaxNumAdd,
		WWMaxNumSub,
		WWStart,
		
		LWFMapPre,
		LWFMapNext,
		LWFStart,
		
		WWQuickStart,
		
		WWModeTDM,
		WWModeSH,
	}
	
	/// <summary>
	/// Set per button in the Inspector; Nil, and any value without a case, falls to default and
	/// does nothing.
	/// </summary>
	public ButtonName buttonName;
	/// <summary>
	/// Guide pages in order: element n-1 shows page n, so at least two entries are needed for the
	/// two-page cycle in GuidePre and GuideNext.
	/// </summary>
	public Texture2D[] mGuideTexture;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// A disabled MonoBehaviour can still receive the click message, so this guard is what
		// makes disabling the component block the button.
		if(!this.enabled) return;
		switch(this.buttonName)		
		{
			case ButtonName.FreeRun3:
				// Both free-run cases find LoadingLabel by name; if no such object exists, Find
				// returns null and the chained GetComponent throws before LoadLevel runs.
				GameObject.Find("LoadingLabel").GetComponent<UILabel>().text = "Loading...";
				Application.LoadLevel("FreeRun3");
				break;
			case ButtonName.FreeRun4:
				GameObject.Find("LoadingLabel").GetComponent<UILabel>().text = "Loading...";
				Application.LoadLevel("FreeRun4");
				break;
				
			case ButtonName.Guide:
				// Guide and GuideBack mirror each other: the shown panel is enabled and moved to z
				// -1, and the hidden one is disabled and moved to z 1, so the two panels trade
				// depth order as well as enabled state.
				GameObject.Find("Panel(Guide)").GetComponent<UIPanel>().enabled = true;
				GameObject.Find("Panel(Select)").GetComponent<UIPanel>().enabled = false;
				
				GameObject.Find("Panel(Guide)").transform.position = new Vector3(GameObject.Find("Panel(Guide)").transform.position.x,GameObject.Find("Panel(Guide)").transform.position.y,-1);
				GameObject.Find("Panel(Select)").transform.position = new Vector3(GameObject.Find("Panel(Select)").transform.position.x,GameObject.Find("Panel(Select)").transform.position.y,1);
				break;
			case ButtonName.GuideBack:
				GameObject.Find("Panel(Guide)").GetComponent<UIPanel>().enabled = false;
				GameObject.Find("Panel(Select)").GetComponent<UIPanel>().enabled = true;
				
				GameObject.Find("Panel(Guide)").transform.position = new Vector3(GameObject.Find("Panel(Guide)").transform.position.x,GameObject.Find("Panel(Guide)").transform.position.y,1);
				GameObject.Find("Panel(Select)").transform.position = new Vector3(GameObject.Find("Panel(Select)").transform.position.x,GameObject.Find("Panel(Select)").transform.position.y,-1);
				break;
			case ButtonName.ChoiceBack:
				MultiplayerSelectDirector.mInstance.ChoiceBack();
				break;
			case ButtonName.GuidePre:
				{	
					// The current page is read back from the shown texture's name, and Split then
					// takes the piece after the first underscore. A name with no underscore, or
					// with non-numeric text there, throws.
					string guideTextureName = GameObject.Find("GuideTexture").GetComponent<UITexture>().mainTexture.name;
					int guideTextureID = int.Parse(guideTextureName.Split(new char[]{'_'})[1]);
					// Pre cycles 1 to 2 and otherwise steps back, so page 2 becomes 1.
					if(guideTextureID == 1)
					{
						guideTextureID = 2;
					}
					else
					{
						guideTextureID--;
					}
					// Page n maps to array index n-1, and MarkAsChanged makes the texture widget
					// update with the new image.
					GameObject.Find("GuideTexture").GetComponent<UITexture>().mainTexture = mGuideTexture[guideTextureID-1];
					GameObject.Find("GuideTexture").GetComponent<UITexture>().MarkAsChanged();
				}
				break;
			case ButtonName.GuideNext:
				{	
					string guideTextureName = GameObject.Find("GuideTexture").GetComponent<UITexture>().mainTexture.name;
					int guideTextureID = int.Parse(guideTextureName.Split(new char[]{'_'})[1]);
					// Next mirrors Pre: page 2 wraps to 1, and page 1 steps to 2.
					if(guideTextureID == 2)
					{
						guideTextureID = 1;
					}
					else
					{
						guideTextureID++;
					}
					GameObject.Find("GuideTexture").GetComponent<UITexture>().mainTexture = mGuideTexture[guideTextureID-1];
					GameObject.Find("GuideTexture").GetComponent<UITexture>().MarkAsChanged();
				}
				break;
				
			case ButtonName.LocalChoice:
				// Sub-scene changes are left to the director; both LocalBack and WorldWideBack
				// return to the Choice sub-scene.
				MultiplayerSelectDirector.mInstance.ToSubScene(MSD_SubScene.Local);	
				break;
			case ButtonName.WorldWideChoice:
				MultiplayerSelectDirector.mInstance.ToSubScene(MSD_SubScene.WorldWide);	
				break;
			case ButtonName.LocalBack:
				MultiplayerSelectDirector.mInstance.ToSubScene(MSD_SubScene.Choice);	
				break;
			case ButtonName.WorldWideBack:
				MultiplayerSelectDirector.mInstance.ToSubScene(MSD_SubScene.Choice);	
				break;
			// WWJoin and WWRoomListBack have empty cases, so clicking them has no effect here.
			case ButtonName.WWJoin:
				break;
			case ButtonName.WWRoomListBack:
				break;
			case ButtonName.WWRoomCreateBack:
				// Leaving room creation goes back to the RoomChoice step inside the world-wide
				// sub-scene, not to the top-level Choice screen.
				MultiplayerSelectDirector.mInstance.ToSubSceneInWorldWide(MSD_SubSceneInWorldWide.RoomChoice);	
				break;
			case ButtonName.WWMapPre:
				MultiplayerSelectDirector.mInstance.ToWWPreMap();
				break;
			case ButtonName.WWMapNext:
				MultiplayerSelectDirector.mInstance.ToWWNextMap();
				break;
			case ButtonName.WWMaxNumAdd:
				MultiplayerSelectDirector.mInstance.WWMaxPlayersAdd();
				break;
			case ButtonName.WWMaxNumSub:
				MultiplayerSelectDirector.mInstance.WWMaxPlayersSub();
				break;
			case ButtonName.WWStart:
				MultiplayerSelectDirector.mInstance.WWCreateRoomNStart();
				break;
				
			case ButtonName.WWCreate:
				MultiplayerSelectDirector.mInstance.ToSubSceneInWorldWide(MSD_SubSceneInWorldWide.RoomCreate);
				break;
				
			case ButtonName.LWFMapPre:
				MultiplayerSelectDirector.mInstance.ToLWFPreMap();
				break;
			case ButtonName.LWFMapNext:
				MultiplayerSelectDirector.mInstance.ToLWFNextMap();
				break;
			case ButtonName.LWFStart:
				MultiplayerSelectDirector.mInstance.LWFStart();
				break;
				
			case ButtonName.WWQuickStart:
				MultiplayerSelectDirector.mInstance.WWJoinRoomNQuickStart();
				break;
				
			// The mode checkboxes of the room create panel hand their mode on.
			case ButtonName.WWModeTDM:
				MultiplayerSelectDirector.mInstance.SwitchToMode(GrowthGameModeTag.tTeamDeathMatch);
				break;
			case ButtonName.WWModeSH:
				MultiplayerSelectDirector.mInstance.SwitchToMode(GrowthGameModeTag.tStronghold);
				break;
				
			default:
				break;
		}
	}
}
