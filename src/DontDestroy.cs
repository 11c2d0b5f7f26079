using UnityEngine;

public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		// Keeps this object alive across scene loads; a copy placed in a scene that is loaded
		// again would exist twice.
		DontDestroyOnLoad(gameObject);
	}
	
}
