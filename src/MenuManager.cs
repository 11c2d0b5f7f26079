/*
 * Drives the Menu scene's panels and the move into a game scene. Start loads the saved coins and
 * score into GameManager's statics and, when StaticVariables.Is_ShowLevels is set, opens straight
 * on the level list. LoadLoadingPageTo_Game slides the loading pieces in and, 0.3 s later, shows
 * the loading page. When the game was started from the menu, a 0.5 s tween then loads
 * StaticVariables.LoadScene once it reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the Menu scene: shows and hides its panels, the coins, and the loading page into a level.
/// </summary>
public class MenuManager : MonoBehaviour
{
	public static MenuManager Instance;
	public static bool Is_BalSelPage, Is_LevelSelPage;
	public Text CoinsText;
	public GameObject MainMenu_UI, LevelSelect_UI, BallSelect_UI, UnlockBalls_UI, Store_UI;
	public Image LoadingBG;
	public GameObject[] LoadingPageStuff;

	void Awake()
	{
		Instance=this;
	}

	void Start()
	{
		GameManager.COINSSCORE=PlayerPrefs.GetInt("CoinsHave");
		GameManager.TOTALSCORE=PlayerPrefs.GetInt("3DBALLTRAILS");
		CoinsText.text=string.Empty+GameManager.COINSSCORE;
		// Set when a finished level leaves for the menu, so it opens on the level list.
		if(StaticVariables.Is_ShowLevels)
		{
			StaticVariables.Is_ShowLevels=false;
			Menuu_Go();
			LvlSel_Come();
		}
	}

	public void Menuu_Go()
	{
		MainMenu_UI.SetActive(false);
	}

	public void LvlSel_Come()
	{
		LevelSelect_UI.SetActive(true);
		Is_LevelSelPage=true;
		LevelSelectionManager.Instance.HighLight();
	}

	public void LvlSel_Go()
	{
		LevelSelect_UI.SetActive(false);
		Is_LevelSelPage=false;
	}

	public void BallSelect_Come()
	{
		BallSelect_UI.SetActive(true);
	}

	public void UnlockBalls_Go()
	{
		UnlockBalls_UI.SetActive(false);
	}

	public void StorePopUp_Come()
	{
		Store_UI.SetActive(true);
	}

	public void LoadLoadingPageTo_Game()
	{
		for(int i=0;i<LoadingPageStuff.Length;i++)
		{
			LoadingPageStuff[i].GetComponent<MoveUIBase>().CallStart();
		}
		// The 0.3 s delay matches the slide time in MoveUIBase.CallStart.
		Invoke("LoadLevelToGame",0.3f);
	}

	void LoadLevelToGame()
	{
		LoadingBG.enabled=true;
		LoadingBG.transform.parent.gameObject.SetActive(true);
		if(StaticVariables.Is_LoadedFromMenu)
		{
			iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"time",0.5f,"easetype",iTween.EaseType.linear,"onupdate","FillAmountValueToGame","delay",0.5f));
		}
	}

	void FillAmountValueToGame(float currentVal)
	{
		if(currentVal>=1f)
		{
			ProgressBar.Instance.AsyncOperationObj=Application.LoadLevelAsync(StaticVariables.LoadScene);
			Debug.Log("loadScene: "+StaticVariables.LoadScene);
		}
	}
}
