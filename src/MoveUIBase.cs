using UnityEngine;

/// <summary>
/// Slides a piece of the loading page to the position set in the scene.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
	public Vector3 TargetPos;

	public void CallStart()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",TargetPos.x,"y",TargetPos.y,"z",TargetPos.z,"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
	}
}
