/*
 * Runs one play session of a ball level: on Awake it clones the chosen level prefab, applies the
 * chosen ball material and resets the shared StaticVariables flags, then Start resets the UI and
 * fades in the background audio. Other scripts drive the session through the public methods, such
 * as save-point respawn, fail, complete, pause and returning to the menu. Each of these switches
 * UI panels, audio and the ball's Rigidbody. Scores and progress are kept in static fields and
 * PlayerPrefs, so they outlive the scene. On level complete, the stored unlocked-level count is
 * raised and achievements are checked against it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;


public class GameManager:MonoBehaviour
{
	// Static singleton property
	public static GameManager Instance=null;
	
	/// <summary>
	/// Level prefabs in order; slot i is played when the selected level is i+1.
	/// </summary>
	public GameObject[] Levels;
	public GameObject my_playerBall;
	public Material[] mat_Ball;
	public GameObject LevelFail_UI;
	public GameObject LevelComplete_UI;	
	public GameObject Pause_UI;	
	public GameObject Controls_UI;
	public GameObject SavePoint_UI;	
	public GameObject SharePopup_UI;	
	public GameObject RatePopup_UI;	
	public GameObject HelpPopup_UI,DragCamPopup_UI;	
	/// <summary>
	/// Static, so these totals carry over between scene loads; only SaveScore writes them to
	/// PlayerPrefs.
	/// </summary>
	public static int TOTALSCORE, LEVELSCORE, COINSSCORE,LEVELCOINS;
	public GameObject[] CameraLeftTriggers, CameraRightTriggers;
	public Image LoadingBG;
	public GameObject[] LoadingPageStuff;
	public GameObject[] AtBallEffect;
	public Text MyCoinsCount;	
	public AudioSource GameStart_BGS, PlayArea_BGS, LevelCompAnim_BGS,LevelFailAnim_BGS,LevelFail_BGS,LevelComp_BGS;
	public Camera Cam;

	/// <summary>
	/// Set from StaticVariables.my_levelSelected in SetDefault, so it holds the new level only from
	/// Start onward.
	/// </summary>
	public static int PresentLevel;
	GameObject NewLevel;

	/// <summary>
	/// Runs before Start, so the level clone, its camera triggers and Instance exist before any
	/// other script's Start looks for them.
	/// </summary>
	void Awake()
	{
		Time.timeScale=1f;
		Instance=this;
		Selected_LevelsEnable();
		Selected_Balls_Enable();
		StaticVariables.Is_LevelComplete=false;
		StaticVariables.Is_LevelFailed=false;
		StaticVariables.Is_GameStart=true;
	}

	void Start()
	{
		MyCoinsCount.text=string.Empty+COINSSCORE.ToString();		
		iTween.ScaleTo(my_playerBall.gameObject,iTween.Hash("x",0.7f,"y",0.7f,"z",0.7f,"time",0.5f,"delay",0.5f,"easetype",iTween.EaseType.spring));
		// Must run before the PresentLevel checks below, because it is what loads PresentLevel for
		// this scene.
		SetDefault();
		For_Sounds();
		if(PresentLevel==11)
		{
			Cam.gameObject.SetActive(false);
			Cam.gameObject.SetActive(true);
		}
		if(PresentLevel==1)
		{
			// On level 1 the help popup opens two seconds in and freezes time until Hide_Help is
			// called.
			Invoke("Show_Help",2f);
		}
		if(AdsManager.Instance)
		{
			AdsManager.Instance.SetStatus(ReachedPage.InGame,PresentLevel);
		}
		StaticVariables.Is_GameStart=true;
	}

	public void Show_Help()
	{
		HelpPopup_UI.SetActive(true);
		Time.timeScale=0f;
	}

	/// <summary>
	/// Time runs again, but the ball is held kinematic while the drag-camera hint shows;
	/// Hide_DragCam releases it.
	/// </summary>
	public void Hide_Help()
	{
		Time.timeScale=1f;
		my_playerBall.GetComponent<Rigidbody>().isKinematic=true;
		HelpPopup_UI.SetActive(false);
		DragCamPopup_UI.SetActive(true);
	}

	public void Hide_DragCam()
	{
		my_playerBall.GetComponent<Rigidbody>().isKinematic=false;
		HelpPopup_UI.SetActive(false);
		DragCamPopup_UI.SetActive(false);
	}

	void For_Sounds()
	{
		iTween.AudioTo(PlayArea_BGS.gameObject,iTween.Hash("audiosource",PlayArea_BGS,"volume",0.75f,"time",2f,"delay",1f));
		iTween.AudioTo(GameStart_BGS.gameObject,iTween.Hash("audiosource",GameStart_BGS,"volume",0.75f,"time",2f,"delay",2f));
		LevelFail_BGS.Stop();
		LevelFailAnim_BGS.Stop();
		LevelComp_BGS.Stop();
		LevelCompAnim_BGS.Stop();
	}

	void SetDefault()
	{
		SavePoint_UI.SetActive(false);
		LevelFail_UI.SetActive(false);
		LevelComplete_UI.SetActive(false);
		Pause_UI.SetActive(false);
		SharePopup_UI.SetActive(false);
		RatePopup_UI.SetActive(false);
		Controls_UI.SetActive(true);
		HelpPopup_UI.SetActive(false);
		DragCamPopup_UI.SetActive(false);
		PresentLevel=StaticVariables.my_levelSelected;
		Debug.Log("curnt lvl="+PresentLevel);
		LoadingBG.enabled=false;
		LoadingBG.transform.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides every gameplay panel, including the controls, unlike SetDefault, which turns the
	/// controls back on.
	/// </summary>
	public void AllMayam()
	{
		SavePoint_UI.SetActive(false);
		LevelFail_UI.SetActive(false);
		LevelComplete_UI.SetActive(false);
		Pause_UI.SetActive(false);
		SharePopup_UI.SetActive(false);
		RatePopup_UI.SetActive(false);
		Controls_UI.SetActive(false);
	}

	/// <summary>
	/// Activates effect slot 0 and clones it at the ball's position, once for each entry in
	/// AtBallEffect; these clones are not destroyed here.
	/// </summary>
	public void ShowEffectTwo()//BURST To Tiles
	{
		for(int i=0;i<AtBallEffect.Length;i++)
		{
			AtBallEffect[0].SetActive(true);
			GameObject effect=Instantiate(AtBallEffect[0]);
			effect.transform.position=my_playerBall.transform.position;			
		}	
	}

	public void CoinEffect()
	{
		for(int i=0;i<AtBallEffect.Length;i++)
		{
			AtBallEffect[1].SetActive(true);
			GameObject effect=Instantiate(AtBallEffect[1]);
			effect.transform.position=new Vector3(my_playerBall.transform.position.x,my_playerBall.transform.position.y,my_playerBall.transform.position.z);			
		}	
	}

	/// <summary>
	/// Same pattern with slot 2, placed one unit below the ball, and each clone is destroyed after
	/// three seconds.
	/// </summary>
	public void ShowGlassEffectAtPlates()//Glass Plates Trigger Effect
	{
		for(int i=0;i<AtBallEffect.Length;i++)
		{
			AtBallEffect[2].SetActive(true);
			GameObject effect=Instantiate(AtBallEffect[2]);
			effect.transform.position=new Vector3(my_playerBall.transform.position.x,my_playerBall.transform.position.y-1f,my_playerBall.transform.position.z);
			Destroy(effect.gameObject,3f);
		}	
	}

	/// <summary>
	/// Deactivates every prefab and instantiates only the match, so with my_levelSelected 2 just a
	/// clone of Levels[1] is live. The trigger lookup runs after the clone exists so that its
	/// tagged objects are found.
	/// </summary>
	void Selected_LevelsEnable()
	{
		for(int i=0;i<Levels.Length;i++)
		{
			Levels[i].SetActive(false);
			if(StaticVariables.my_levelSelected==i+1)
			{
				NewLevel=Instantiate(Levels[i]);
				NewLevel.SetActive(true);	
				CameraLeftTriggers=GameObject.FindGameObjectsWithTag("CamLeft");
				CameraRightTriggers=GameObject.FindGameObjectsWithTag("CamRight");
			}
		}
	}

	/// <summary>
	/// Applies mat_Ball[i] when my_ballSelected is i+1; with no match, the ball keeps its current
	/// material.
	/// </summary>
	void Selected_Balls_Enable()
	{
		for(int i=0;i<mat_Ball.Length;i++)
		{
			if(StaticVariables.my_ballSelected==i+1)
			{
				my_playerBall.GetComponent<Renderer>().material=mat_Ball[i];
			}	
		}
	}

	/// <summary>
	/// Shows the save-point offer only if a resume is allowed and neither end state is set; speed 0
	/// holds the ball in place meanwhile.
	/// </summary>
	public void ResumeForLife_M()
	{
		StaticVariables.Is_GameStart=false;
		if(StaticVariables.Is_ResumedAtSavePoint && !StaticVariables.Is_LevelFailed && !StaticVariables.Is_LevelComplete)
		{
			Controls_UI.SetActive(false);
			SavePoint_UI.SetActive(true);
			my_playerBall.GetComponent<PlayerController>().speed=0;
		}
	}

	/// <summary>
	/// Clears every numbered save point, so the next ContinueBtnAtSavePoint_Pressed falls through
	/// to the default savePointObj.
	/// </summary>
	public void CancelResumeForLife_M()
	{
		Savepoints.savepoint1=false;
		Savepoints.savepoint2=false;
		Savepoints.savepoint3=false;
		Savepoints.noSavePoints=true;
	}

	/// <summary>
	/// Restores the camera trigger tags. It then respawns the ball half a unit above the first
	/// flagged point, checked in order 1, 2, 3, then the default. The ball stays kinematic for one
	/// second until ActiveBall runs.
	/// </summary>
	public void ContinueBtnAtSavePoint_Pressed()
	{		
		CameraForSavePointsOrigin();
		Instance.SavePoint_UI.SetActive(false);
		foreach (GameObject trigger in CameraLeftTriggers) {
			if(trigger){trigger.tag="CamLeft";}
		}
		foreach (GameObject trigger in CameraRightTriggers) {
			if(trigger){trigger.tag="CamRight";}
		}
		
		if(Savepoints.savepoint1==true)
		{
			my_playerBall.transform.position=new Vector3(Savepoints.savePointObj1.transform.position.x,Savepoints.savePointObj1.transform.position.y+0.5f,Savepoints.savePointObj1.transform.position.z);			
		}else if(Savepoints.savepoint2==true)
		{
			my_playerBall.transform.position=new Vector3(Savepoints.savePointObj2.transform.position.x,Savepoints.savePointObj2.transform.position.y+0.5f,Savepoints.savePointObj2.transform.position.z);			
		}else if(Savepoints.savepoint3==true)
		{
			my_playerBall.transform.position=new Vector3(Savepoints.savePointObj3.transform.position.x,Savepoints.savePointObj3.transform.position.y+0.5f,Savepoints.savePointObj3.transform.position.z);			
		}else if(Savepoints.noSavePoints==true)
		{
			my_playerBall.transform.position=new Vector3(Savepoints.savePointObj.transform.position.x,Savepoints.savePointObj.transform.position.y+0.5f,Savepoints.savePointObj.transform.position.z);			
		}		
		my_playerBall.GetComponent<PlayerController>().speed=50f;
		iTween.ScaleTo(my_playerBall.gameObject,iTween.Hash("x",0.7f,"y",0.7f,"z",0.7f,"time",0.5f,"delay",0.5f,"easetype",iTween.EaseType.spring));
		my_playerBall.GetComponent<Rigidbody>().isKinematic=true;
		// Cleared so that a later respawn uses a numbered point again once one is flagged.
		Savepoints.noSavePoints=false;
		StaticVariables.Is_GameStart=true;
		Controls_UI.SetActive(true);		
		Invoke("ActiveBall",1f);
		if(FallingPlatesReset.Instance)
		{
			FallingPlatesReset.Instance.StepsResett();
			Debug.Log("reset");
		}
		Debug.Log("GotoSavePoint");
	}

	void ActiveBall()
	{
		my_playerBall.GetComponent<Rigidbody>().isKinematic=false;
	}
	
	/// <summary>
	/// The UI branch runs once per failure, because it clears Is_LevelFailed and checks the panel's
	/// state. The audio and ad steps run on every call.
	/// </summary>
	public void LevelFail_M()
	{
		StaticVariables.Is_GameStart=false;
		if(StaticVariables.Is_LevelFailed && !StaticVariables.Is_LevelComplete && !LevelFail_UI.activeInHierarchy)
		{
			Controls_UI.SetActive(false);
			LevelFail_UI.SetActive(true);	
			StaticVariables.Is_LevelFailed=false;
		}
		iTween.AudioTo(PlayArea_BGS.gameObject,iTween.Hash("audiosource",PlayArea_BGS,"volume",0f,"time",0.75f));
		LevelFailAnim_BGS.Play();
		iTween.AudioTo(LevelFailAnim_BGS.gameObject,iTween.Hash("audiosource",LevelFailAnim_BGS,"volume",0.75f,"time",0.75f));
		// LF_Sounds starts the looping fail music after the two-second fail sting.
		Invoke("LF_Sounds",2f);
		if(AdsManager.Instance)
		{
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail,AdsManager.Instance.levelFailAdDelay,0);
		}
	}

	public void LF_Sounds()
	{		
		LevelFail_BGS.Play();
		iTween.AudioTo(LevelFail_BGS.gameObject,iTween.Hash("audiosource",LevelFail_BGS,"volume",0.75f,"time",0.75f,"delay",5f));
	}

	/// <summary>
	/// Adds a fixed 1000 to TOTALSCORE and saves it. Stored progress rises only when this level is
	/// at or beyond it and below 8. For example, stored 3 on level 3 becomes 4, while replaying
	/// level 2 changes nothing.
	/// </summary>
	public void LevelComplete_M()
	{
		StaticVariables.Is_GameStart=false;
		if(StaticVariables.Is_LevelComplete && !StaticVariables.Is_LevelFailed && !LevelComplete_UI.activeInHierarchy)
		{
			Controls_UI.SetActive(false);
			LEVELSCORE=1000;
			TOTALSCORE=LEVELSCORE+TOTALSCORE;
			SaveScore(); 
			if(PresentLevel>=PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) && (PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) < 8))
			{
				int i=PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)+1;
				PlayerPrefs.SetInt(StaticVariables.prefs_Lvls,i);
			}
			LevelComplete_UI.SetActive(true);
		}
		iTween.AudioTo(PlayArea_BGS.gameObject,iTween.Hash("audiosource",PlayArea_BGS,"volume",0f,"time",0.75f));
		LevelCompAnim_BGS.Play();
		iTween.AudioTo(LevelCompAnim_BGS.gameObject,iTween.Hash("audiosource",LevelCompAnim_BGS,"volume",0.75f,"time",0.75f));
		Invoke("LC_Sounds",2f);
		if(AdsManager.Instance)
		{
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete,AdsManager.Instance.levelCompleteAdDelay,0);
			AdsManager.Instance.ShowRateDialog(PresentLevel);
			AdsManager.Instance.ShowShareDialog(PresentLevel);
		}
		if(PlayGameServicesHandler.Instance)
		{
			// Leaderboard and achievements run only when the services handler exists, because
			// CheckAch_Unlock uses its Instance directly.
			PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(TOTALSCORE,null);
			CheckAch_Unlock();
		}
	}

	public void LC_Sounds()
	{
	LevelComp_BGS.Play();
		iTween.AudioTo(LevelComp_BGS.gameObject,iTween.Hash("audiosource",LevelComp_BGS,"volume",0.75f,"time",0.75f));
	}

	/// <summary>
	/// Static so other scripts can save without a GameManager; it persists both the total score and
	/// the coin count.
	/// </summary>
	public static void SaveScore()
	{
		PlayerPrefs.SetInt("3DBALLTRAILS", TOTALSCORE);
		PlayerPrefs.SetInt("CoinsHave", COINSSCORE);
		TOTALSCORE=PlayerPrefs.GetInt("3DBALLTRAILS", TOTALSCORE);
	}

	public void PauseCome()
	{
		StaticVariables.Is_GameStart=false;
		Controls_UI.SetActive(false);
		Pause_UI.SetActive(true);
	}

	public void PauseGo()
	{
		StaticVariables.Is_GameStart=true;
		Controls_UI.SetActive(true);
		Pause_UI.SetActive(false);
	}	

	/// <summary>
	/// Starts the loading-page UI moves, then waits 0.3 seconds before showing the loading
	/// background.
	/// </summary>
	public void LoadLoadingPageTo_Menu()
	{
		for(int i=0;i<LoadingPageStuff.Length;i++)
		{
	     	LoadingPageStuff[i].GetComponent<MoveUIBase>().CallStart();
	    }
		Invoke("LoadLevelToMenu",0.3f);
	}

	void LoadLevelToMenu()
	{
		LoadingBG.enabled=true;
		LoadingBG.transform.parent.gameObject.SetActive(true);
		// The tween drives FillAmountValueToMenu from 0 to 1 over 0.5 seconds after a 0.5-second
		// delay. Without Is_LoadedFromGame, no tween runs and the menu never loads from here.
		if(StaticVariables.Is_LoadedFromGame){
			iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"time",0.5f,"easetype",iTween.EaseType.linear,"onupdate","FillAmountValueToMenu","delay",0.5f));		
		}
	}

	void FillAmountValueToMenu(float currentVal)
	{
		// The load starts only at the tween's final value, and the async operation is handed to
		// ProgressBar to follow.
		if(currentVal>=1f)
		{
			ProgressBar.Instance.AsyncOperationObj=Application.LoadLevelAsync("Menu");
			Debug.Log("loadScene: Menu");
		}
	}

	public void CameraForSavePointsOrigin()
	{		
		CameraController.Instance.SlideViewSaved();
	}

	/// <summary>
	/// Achievements come from the stored unlocked-level count and from characters 1 to 4 of the
	/// unlocked-balls string, where '1' marks an unlocked ball. The string needs at least five
	/// characters, or indexing throws.
	/// </summary>
	public void CheckAch_Unlock()
	{
		char[] Totalballs=PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls).ToCharArray();
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)>=2)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(0);
		}
		if(Totalballs[1]=='1')
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(1);
		}
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)>=5)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(3);
		}
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)>=7)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(2);
		}
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)>=9)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(4);
		}
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)>=10)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(5);
		}
		if(Totalballs[2]=='1')
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(6);	
		}
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)>=8)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(7);
		}
		if(Totalballs[3]=='1')
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(8);
		}
		if(Totalballs[4]=='1')
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(9);
		}
	}

	/// <summary>
	/// The share and rate popups replace the level-complete panel and exclude each other.
	/// </summary>
	public void ShowSharePopUp()
	{
		LevelComplete_UI.SetActive(false);
		SharePopup_UI.SetActive(true);
		RatePopup_UI.SetActive(false);
	}

	public void ShowRatePopUp()
	{
		LevelComplete_UI.SetActive(false);
		RatePopup_UI.SetActive(true);
		SharePopup_UI.SetActive(false);
	}

	public void CloseAllShowRatePopUp()
	{
		RatePopup_UI.SetActive(false);
		SharePopup_UI.SetActive(false);
	}

	/// <summary>
	/// Forces level 11 with ball 1; it only takes effect if called before this scene's Awake reads
	/// the selection.
	/// </summary>
	public void TestLevelFunction()
	{
		StaticVariables.my_levelSelected=11;
		StaticVariables.my_ballSelected=1;
	}
}
