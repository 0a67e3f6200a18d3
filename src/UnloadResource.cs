/*
 * When this component is destroyed, it unloads every loaded AudioClip, Mesh and AnimationClip that
 * Resources.FindObjectsOfTypeAll returns, clearing each mesh's data before unloading it.
 */
using UnityEngine;

public class UnloadResource : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
	}
	
	/// <summary>
	/// FindObjectsOfTypeAll also returns assets that are not referenced in the open scene, so
	/// everything of these three types is unloaded.
	/// </summary>
	void OnDestroy()
	{
		 
        UnityEngine.Object[] objectsAudio = Resources.FindObjectsOfTypeAll( typeof(AudioClip));  
        foreach ( UnityEngine.Object asset in objectsAudio ){
             Resources.UnloadAsset(asset);
        }  
		
		UnityEngine.Object[] objectsMesh = Resources.FindObjectsOfTypeAll( typeof(Mesh));  
        foreach ( UnityEngine.Object asset in objectsMesh ){
			((Mesh)asset).Clear();
            Resources.UnloadAsset(asset);
        }  
		
		UnityEngine.Object[] objectsAnimationClip = Resources.FindObjectsOfTypeAll( typeof(AnimationClip));  
        foreach ( UnityEngine.Object asset in objectsAnimationClip ){
            Resources.UnloadAsset(asset);
        }  
        
  
	}
}
