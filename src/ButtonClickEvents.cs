/*
 * Handles UI buttons in the menu and game scenes, each forwarding to a singleton. MenuManager
 * covers menu panels, GameManager covers in-game panels and scene loading, AdsManager covers
 * rewarded videos, and Purchaser covers in-app products, alongside the Facebook and Play Games
 * handlers. Pause and resume bracket GameManager's pause panel with Time.timeScale, and Home
 * resets it to 1 before loading the menu. Click sounds load a clip from Resources by name and play
 * it at the main camera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ButtonClickEvents : MonoBehaviour
{


    public static ButtonClickEvents Instance;
    void Awake()
    {
        Instance = this;
    }
    public void Btn_Sound()
    {
        // Loads the clip on each press. PlayClipAtPoint spawns a temporary audio source at the
        // camera, which Unity removes when the clip ends.
        AudioSource.PlayClipAtPoint(Resources.Load("BUTTON") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
    }
    public void MenuBtn_Sound()
    {
        AudioSource.PlayClipAtPoint(Resources.Load("MENUBUTTON") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
    }
    public void PlayBtn_Pressed()
    {
        MenuManager.Instance.Menuu_Go();
        MenuManager.Instance.LvlSel_Come();
    }
    public void Moregames_Pressed()
    {
        AdsManager.Instance.ShowMoreGames();
    }

    public void HomeBtn_Pressed()
    {
        // Time.timeScale persists across scene loads, so it is reset first; otherwise a press from
        // the paused state would leave the menu frozen.
        Time.timeScale = 1;
        GameManager.Instance.CancelResumeForLife_M();
        GameManager.Instance.LoadLoadingPageTo_Menu();
        StaticVariables.Is_LoadedFromGame = true;

        GameManager.Instance.AllMayam();
    }
    public void PauseBtn_Pressed()
    {
        GameManager.Instance.PauseCome();
        // The panel is shown before time stops.
        Time.timeScale = 0;
    }
    public void ResumeBtn_Pressed()
    {
        Time.timeScale = 1;
        GameManager.Instance.PauseGo();
    }
    public void ReplayBtn_Pressed()
    {
        GameManager.Instance.AllMayam();
        GameManager.Instance.CancelResumeForLife_M();
        // Reloads the game scene directly, without the loading page.
        Application.LoadLevel("TrailGame");
    }

    public void CloseBtnAtSavePoint_Pressed()
    {
        GameManager.Instance.AllMayam();

        // The flag is set before LevelFail_M runs, so anything it reads sees the level as failed.
        StaticVariables.Is_LevelFailed = true;

        GameManager.Instance.LevelFail_M();
        GameManager.Instance.SavePoint_UI.SetActive(false);

        GameManager.Instance.CancelResumeForLife_M();
        Debug.Log("SP<><>LevelFail");
    }

    public void ContinueBtnAtSavePoint_Pressed()
    {
        // Uses Unity's object check, so the button does nothing when no ads manager exists.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);
        }
    }

    public void NextBtn_Pressed()
    {
        print("next pressed");
        // What follows a completed level depends on the ad provider: MoPub shows the rate popup,
        // AppLovin the share popup, and EDI goes straight back to the menu. Other values do
        // nothing.
        switch (AdsManager.SelectedProvider)
        {
            case AdSupporter.MoPub:
                GameManager.Instance.ShowRatePopUp();
                break;
            case AdSupporter.AppLovin:
                GameManager.Instance.ShowSharePopUp();
                break;
            case AdSupporter.EDI:
                CloseAtShareRate();
                break;
        }

    }
    public void CloseAtShareRate()
    {
        // The flags are set around the loading call for the menu scene to read.
        StaticVariables.Is_ShowLevels = true;
        GameManager.Instance.LevelComplete_UI.SetActive(false);
        GameManager.Instance.CloseAllShowRatePopUp();
        GameManager.Instance.LoadLoadingPageTo_Menu();
        StaticVariables.Is_LoadedFromGame = true;
        GameManager.Instance.CancelResumeForLife_M();
    }


    public void LvlsNumberIcon_Pressed()
    {
        MenuManager.Instance.LvlSel_Go();
        // The flag is set before BallSelect_Come, as CheckBallBuy does before opening the store.
        MenuManager.Is_BalSelPage = true;
        MenuManager.Instance.BallSelect_Come();
    }

    public void WatchVidGetCoins_Pressed()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);

        print("500Vidpressed");
    }

    public void CloseBtnAtUnlockBall_Pressed()
    {
        MenuManager.Instance.UnlockBalls_Go();
    }


    public void UnlockBallBtn_Pressed()
    {
        Purchaser.Instance.BuyProductID(1);
        print("BallBuy");
    }

    public void UnlockLevelsBtn_Pressed()
    {
        // Only this purchase checks for a missing Purchaser.
        if (Purchaser.Instance)
        {
            Purchaser.Instance.BuyProductID(0);
        }
        print("levlesBuy");
    }

    public void UnlockLevelsBalls_Pressed()
    {
        Purchaser.Instance.BuyProductID(2);
        print("levlesBuy");
    }

    public void Share_Pressed()
    {
        FacebookHandler.Instance.Share();
    }

    public void Achieve_Pressed()
    {
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }

    public void LeaderBoard_Pressed()
    {
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
    }
}
