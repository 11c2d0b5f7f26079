/*
 * Rocks Steps[0] between local x rotations of 80 and 100 degrees; each 2 s tween schedules the
 * next one after its own duration.
 */
using UnityEngine;

public class RotateHorizon : MonoBehaviour {
	public GameObject[] Steps;
	// Use this for initialization
	void Start () {
		AfterStat1();
	}
	void AfterStat1 () {
		iTween.RotateTo(Steps[0], iTween.Hash("x",80f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInSine));
		Invoke("AfterStat2", 2f);
	}
	void AfterStat2 () {
		iTween.RotateTo(Steps[0], iTween.Hash("x",100f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.easeInSine));

		Invoke("AfterStat1", 2f);
	}
}
