using UnityEngine;

/// <summary>
/// On the ball: reacts to the triggers it rolls into, by their tag.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public float speed=50f;

	void OnTriggerEnter(Collider other)
	{
		switch(other.gameObject.tag)
		{
		case "CamLeft":
		case "CamRight":
			CameraController.Instance.SlideView(other.gameObject.tag=="CamLeft");
			// Each trigger turns the view once; ContinueBtnAtSavePoint_Pressed tags it again.
			other.gameObject.tag="Untagged";
			break;
		case "Finish":
			StaticVariables.Is_LevelComplete=true;
			GameManager.Instance.LevelComplete_M();
			break;
		case "Fall":
			if(StaticVariables.Is_ResumedAtSavePoint)
			{
				GameManager.Instance.ResumeForLife_M();
			}
			else
			{
				StaticVariables.Is_LevelFailed=true;
				GameManager.Instance.LevelFail_M();
			}
			break;
		case "Coin":
			GameManager.COINSSCORE++;
			GameManager.LEVELCOINS++;
			GameManager.Instance.MyCoinsCount.text=string.Empty+GameManager.COINSSCORE;
			GameManager.Instance.CoinEffect();
			Destroy(other.gameObject);
			break;
		case "Tile":
			GameManager.Instance.ShowEffectTwo();
			break;
		case "Glass":
			GameManager.Instance.ShowGlassEffectAtPlates();
			iTween.ScaleTo(other.gameObject,iTween.Hash("x",0f,"y",0f,"z",0f,"time",0.5f,"islocal",true));
			break;
		}
	}
}
