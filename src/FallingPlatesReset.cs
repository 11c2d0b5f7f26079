/*
 * Start stores the component in the static Instance, and StepsResett then tweens each Steps object
 * back to local scale 1 over 0.1 s.
 */
using UnityEngine;

public class FallingPlatesReset : MonoBehaviour {
	
	public static FallingPlatesReset Instance;
	public GameObject[] Steps;

	void Start () {
		Instance = this;
	
	}

	public void StepsResett(){
		for (int i = 0; i < Steps.Length; i++) {
			iTween.ScaleTo(Steps[i].gameObject, iTween.Hash("x", 1f,"y", 1f,"z", 1f, "time", .1f, "delay", 0f, "islocal", true ,"easetype",iTween.EaseType.easeInSine));
			Debug.Log("scaling");
		}

	}

}
