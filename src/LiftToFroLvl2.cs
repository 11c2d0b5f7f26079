/*
 * Shuttles three steps along local x: AfterStat1 and AfterStat2 each start 2 s tweens with
 * staggered delays, then schedule each other after 3 s, so the outer steps swap between 0 and -60
 * while the middle one stays at -35.
 */
using UnityEngine;

public class LiftToFroLvl2 : MonoBehaviour {
	public GameObject[] Steps;
	// Use this for initialization
	void Start () {
		AfterStat1();
	}
	void AfterStat1 () {
		iTween.MoveTo(Steps[0], iTween.Hash("x",0f, "time", 2f, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(Steps[1], iTween.Hash("x",-35f, "time", 2f, "delay", 0.5, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(Steps[2], iTween.Hash("x",-60f, "time", 2f, "delay", 0.3, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
		// The 3 s wait is longer than the slowest leg, a 0.5 s delay plus 2 s.
		Invoke("AfterStat2", 3f);
	}
	void AfterStat2 () {
		iTween.MoveTo(Steps[0], iTween.Hash("x",-60f, "time", 2f, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(Steps[1], iTween.Hash("x",-35f, "time", 2f, "delay", 0.5, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(Steps[2], iTween.Hash("x",0f, "time", 2f, "delay", 0.3, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
		Invoke("AfterStat1", 3f);
	}
}
