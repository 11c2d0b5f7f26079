/*
 * Alternates two phases every 3.1 s: each one spins all spheres about z in one direction, cancels
 * the opposite spin, and tweens the spheres toward a local target with staggered delays.
 */
using UnityEngine;

public class RotToFroBall21 : MonoBehaviour {
	
	public GameObject[] Spheres;
	public float spawnTime = 0.1f;

	
	// Use this for initialization
	void Start () {
	
		AfterStat1();
	
	}
	void AfterStat1 () {

		

			// The repeat rate is the frame time read at this call; with spawnTime 0.1 the spin
			// runs from 0.1 s until the phase switch at 3.1 s cancels it.
			InvokeRepeating("RotateWheelsLeft", spawnTime, Time.deltaTime);
			CancelInvoke("RotateWheelsRight");
	float y =0;
		for (int i = 0; i < Spheres.Length; i++) {
			// Since y always equals i here, the delay is 6+2i seconds: 6, 8 and 10 for the first
			// three spheres.
			iTween.MoveTo(Spheres[i].gameObject, iTween.Hash("z", -14f, "time", 3f, "delay", (1+i +(5+y)), "islocal", true ,"easetype",iTween.EaseType.easeInSine));
			y++;
		}
Invoke("AfterStat2", 3.1f);

	}
	void AfterStat2 () {

		InvokeRepeating("RotateWheelsRight", spawnTime, Time.deltaTime);
		CancelInvoke("RotateWheelsLeft");
		float y =0;
		for (int i = 0; i < Spheres.Length; i++) {
			iTween.MoveTo(Spheres[i].gameObject, iTween.Hash("x", -3, "time", 3f, "delay", (1+i+(5+y)), "islocal", true ,"easetype",iTween.EaseType.easeInSine));
			y++;
		}
		Invoke("AfterStat1", 3.1f);
	}
	void RotateWheelsRight () {

		for (int i = 0; i < Spheres.Length; i++) {
			Spheres[i].transform.Rotate(0,0,-3);
		}
	}
	void RotateWheelsLeft () {

		for (int i = 0; i < Spheres.Length; i++) {
			Spheres[i].transform.Rotate(0,0,3);
		}
	}
}
