using UnityEngine;

public class UnloadResource : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
	}
	
	void OnDestroy()
	{
		 
        UnityEngine.Object[] objectsAudio = Resources.FindObjectsOfTypeAll( typeof(AudioClip));  
        foreach ( UnityEngine.Object go in objectsAudio ){
             Resources.UnloadAsset(go);
        }  
		
		UnityEngine.Object[] objectsMesh = Resources.FindObjectsOfTypeAll( typeof(Mesh));  
        foreach ( UnityEngine.Object go in objectsMesh ){
			((Mesh)(System.Object)go).Clear();
            Resources.UnloadAsset(go);
        }  
		
		UnityEngine.Object[] objectsAnimationClip = Resources.FindObjectsOfTypeAll( typeof(AnimationClip));  
        foreach ( UnityEngine.Object go in objectsAnimationClip ){
            Resources.UnloadAsset(go);
        }  
        
  
	}
}
