/*
 * Runs two endless Invoke-driven animations that both start in Start. MGIcon pulses between scale
 * 0.7 and 1. Two spark objects trace a rectangle around the object, always on opposite sides. Each
 * step starts its tweens and schedules the next step after the same duration, so moveTo1 → 2 → 3 →
 * 4 → 1 repeats with no gaps.
 */
using UnityEngine;

public class type3Script : MonoBehaviour {
	
	public GameObject type3Spark1;
	
	public GameObject type3Spark2;
	
	public GameObject MGIcon;
	
	float sparkMoveSpeed;
	
	float posX;
	float posY;
	
	// Use this for initialization
	void Start () 
	{
		
		posX = transform.position.x;
		// Vertical targets are offsets from this value: posY+0.48 and posY+1.25 are 0.42 below and
		// 0.35 above the object's own y.
		posY = transform.position.y - 0.9f;
		
		print ("pos::"+posX+"::"+posY);
		
		// scaleOut and scaleIn each schedule the other after 0.5 s, the tween length, so the pulse
		// never stops.
		scaleOut ();
		
		// Must be set before moveTo1, which uses it for both tween time and delay: horizontal legs
		// take 1 s, vertical legs 0.5 s, a full loop 3 s.
		sparkMoveSpeed = 1.0f;
		
		moveTo1	();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
	public void scaleIn()
	{
		Invoke ("scaleOut",0.5f);
		
		iTween.ScaleTo (MGIcon,iTween.Hash("x",1,"y",1,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	
	
	public void scaleOut()
	{
		Invoke ("scaleIn",0.5f);
		
		iTween.ScaleTo (MGIcon,iTween.Hash("x",0.7f,"y",0.7f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	
	
	
	
	
	public void moveTo1()
	{
		Invoke ("moveTo2",sparkMoveSpeed);
		
		// The two x targets are swapped in moveTo3, so the sparks cross to each other's side on
		// every horizontal leg.
		iTween.MoveTo (type3Spark1,iTween.Hash("x",posX-1.18f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo (type3Spark2,iTween.Hash("x",posX+1.13f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
	}
	
	
	public void moveTo2()
	{
		Invoke ("moveTo3",sparkMoveSpeed/2);
		
		// Both sparks share this height; moveTo4 lifts them to posY+1.25, giving the rectangle's
		// lower and upper edges.
		iTween.MoveTo (type3Spark1,iTween.Hash("y",posY+0.48f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo (type3Spark2,iTween.Hash("y",posY+0.48f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
	}
	
	
	public void moveTo3()
	{
		Invoke ("moveTo4",sparkMoveSpeed);
		
		iTween.MoveTo (type3Spark1,iTween.Hash("x",posX+1.13f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo (type3Spark2,iTween.Hash("x",posX-1.18f,"time",sparkMoveSpeed,"easetype",iTween.EaseType.linear));
	}
	
	
	public void moveTo4()
	{
		Invoke ("moveTo1",sparkMoveSpeed/2);
		
		iTween.MoveTo (type3Spark1,iTween.Hash("y",posY+1.25f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo (type3Spark2,iTween.Hash("y",posY+1.25f,"time",sparkMoveSpeed/2,"easetype",iTween.EaseType.linear));
	}
}
