/*
 * Keeps the latest awoken instance and the scene load MenuManager starts.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
	public static ProgressBar Instance;
	public AsyncOperation AsyncOperationObj;

	void Awake()
	{
		Instance=this;
	}
}
