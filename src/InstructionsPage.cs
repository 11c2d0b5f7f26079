/*
 * Start publishes the component as the static Instance; each time it is enabled, Hand's local x
 * ping-pongs to -110 and back over 1 s.
 */
using UnityEngine;

public class InstructionsPage : MonoBehaviour {

	public static InstructionsPage Instance;
	public GameObject Hand;

	// Use this for initialization
	void Start () {
		Instance = this;

	}
	
	void OnEnable () {
	iTween.MoveTo(Hand, iTween.Hash("x",-110f, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeInSine, "looptype", iTween.LoopType.pingPong));
		
	}

}
