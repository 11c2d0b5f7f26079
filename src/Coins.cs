using UnityEngine;

public class Coins : MonoBehaviour {

	/// <summary>
	/// Spin rate; multiplied by Time.deltaTime in the per-frame rotation step.
	/// </summary>
	public float speed=1.0f;
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,0,speed*Time.deltaTime));
	}
}
