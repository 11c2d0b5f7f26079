using UnityEngine;

/// <summary>
/// A level's start point (index 0) or one of its save points (1 to 3). GameManager puts the ball
/// back on the first save point reached, or on the start point.
/// </summary>
public class Savepoints : MonoBehaviour
{
	public static GameObject savePointObj, savePointObj1, savePointObj2, savePointObj3;
	public static bool savepoint1, savepoint2, savepoint3, noSavePoints;
	public int index;

	void Awake()
	{
		switch(index)
		{
		case 0:
			savePointObj=gameObject;
			// A new level starts with no save point reached.
			StaticVariables.Is_ResumedAtSavePoint=false;
			break;
		case 1:
			savePointObj1=gameObject;
			break;
		case 2:
			savePointObj2=gameObject;
			break;
		case 3:
			savePointObj3=gameObject;
			break;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(index==0)
		{
			return;
		}
		if(index==1)
		{
			savepoint1=true;
		}
		else if(index==2)
		{
			savepoint2=true;
		}
		else if(index==3)
		{
			savepoint3=true;
		}
		StaticVariables.Is_ResumedAtSavePoint=true;
		// The camera turns made so far are the view that Continue brings back.
		CameraController.Instance.SavedPointLength();
	}
}
