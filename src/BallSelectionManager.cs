/*
 * Runs the ball selection screen. The player steps through five balls with next and previous, and
 * each step swaps the ball's material and name, replays a spawn effect, and shows either the play
 * button or the ways to unlock that ball. Unlock state is a PlayerPrefs string with one character
 * per ball, where '1' means unlocked, and TempBall mirrors it. Every unlock path (coins, rewarded
 * videos, connect success) sets a character, writes the string back and calls CheckBallCount to
 * refresh the buttons. Balls 2 to 5 each have a remaining-video counter in PlayerPrefs that
 * unlocks the ball at zero.
 */
using UnityEngine;
using UnityEngine.UI;


public class BallSelectionManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake so other scripts reach the screen through the class; the last instance to wake
    /// wins.
    /// </summary>
    public static BallSelectionManager Instance;
    /// <summary>
    /// Ball currently shown, 1 to 5. It is static, so it outlives the instance, and Start resets it
    /// to 1.
    /// </summary>
    public static int PlayerNumber;
    public Image Btn_Next;
    public Image Btn_Prev;
    public GameObject my_playerBall;
    public GameObject Effect;
    public GameObject Btn_Buy;
    public GameObject Btn_3Video;
    public GameObject Btn_5Video;
    public GameObject Btn_7Video;
    public GameObject Btn_10Video;

    public Material[] mat_Ball;
    public Image NextToGamePlay_Btn;
    public Text BallName;
    /// <summary>
    /// Indexed by PlayerNumber - 1, so the order must match mat_Ball, BallCost and the unlock
    /// string.
    /// </summary>
    string[] BallNames = new string[]{ "Tango", "Magneto", "Velventine", "Galaxia", "Nova" };
    public int[] BallCost;
    /// <summary>
    /// Working copy of the unlock string, where index i holds ball i + 1. Writes go to this array
    /// first, then back to PlayerPrefs as a new string.
    /// </summary>
    public char[] TempBall;
    public GameObject ShareFbPopup;
    public bool Is_OnlyOnce;

    public static int unlockedBalls = 0;
    public static string videosKey_three = "videosWatchedThree";
    public static string videosKey_five = "videosWatchedF";
    public static string videosKey_seven = "videosWatchedS";
    public static string videosKey_ten = "videosWatchedT";
    /// <summary>
    /// Ball number passed in from a video button and read by VideoWatchedSuccessfully to pick which
    /// counter to decrement.
    /// </summary>
    public static int currentSelectedBall = 1;

    public static int selectedVideoSecBall = 0;
    public static int selectedVideoThirdBall = 0;
    public static int selectedVideoFourthBall = 0;
    public static int selectedVideoFifthBall = 0;

    /// <summary>
    /// Remaining-video counter keys for balls 2 to 5, so ball n uses videosKey[n - 2].
    /// CheckUpgradeVideoHashKey seeds them with 5, 10, 15 and 20.
    /// </summary>
    public static string[] videosKey = new string[]{"VideoForUpgrade1", "VideoForUpgrade2",
        "VideoForUpgrade3","VideoForUpgrade4"};
    /// <summary>
    /// Labels for the four counters, in the same order as videosKey.
    /// </summary>
    public Text[] Text_UpgradeVideoCount;

    void Awake()
    {
        Instance = this;

        // Only a first run seeds the string, marking just the first ball unlocked; later runs keep
        // whatever was saved.
        if (!PlayerPrefs.HasKey(StaticVariables.TotalUnlocked_Balls))
        {
            PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, "10000");
        }
    }
    void Start()
    {
        iTween.ScaleFrom(my_playerBall, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.01f, "easeType", iTween.EaseType.spring));

        // Read here rather than in Awake, so the seed written in Awake is already present.
        TempBall = PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls).ToCharArray();
        PlayerNumber = 1;
        BallName.text = BallNames[0];
        // Start shows ball 1 without calling CheckBallCount, so the unlock buttons keep the
        // scene's initial state until the first next or previous press.
        Btn_Prev.gameObject.SetActive(false);
        ShareFbPopup.SetActive(false);
        CheckUpgradeVideoHashKey();
    }

    /// <summary>
    /// Clamped at 5, so a press on the last ball does nothing, not even the effect. CheckBallCount
    /// updates buttons and material before the price and video labels are refreshed for the new
    /// PlayerNumber.
    /// </summary>
    public void NextBall()
    {
        if (PlayerNumber < 5)
        {
            PlayerNumber++;

            CheckBallCount(PlayerNumber);
            CheckForVideoAvailablity();
            ShowEffect();
        }
    }
    /// <summary>
    /// Mirror of NextBall, clamped at 1.
    /// </summary>
    public void PrevBall()
    {
        if (PlayerNumber > 1)
        {
            PlayerNumber--;
            CheckBallCount(PlayerNumber);
            CheckForVideoAvailablity();
            ShowEffect();
        }
    }

    /// <summary>
    /// Rereads the saved string. If any character is '1', it shows play and hides every unlock
    /// button, so the result depends only on whether some ball is unlocked, not on which ball is
    /// displayed.
    /// </summary>
    public void CheckBallLocks()
    {
       
        Debug.Log("check chesukundi");
        TempBall = PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls).ToCharArray();
        for (int i = 0; i < TempBall.Length; i++)
        {
            if (TempBall[i] == '1')
            {
                NextToGamePlay_Btn.gameObject.SetActive(true);
                Btn_3Video.gameObject.SetActive(false);
                Btn_5Video.gameObject.SetActive(false);
                Btn_7Video.gameObject.SetActive(false);
                Btn_10Video.gameObject.SetActive(false);
                Btn_Buy.gameObject.SetActive(false);

                Debug.Log("unlocked");
            }
        }
    }
    /// <summary>
    /// Spawns a fresh effect on each call, 1.2 units below the ball and 8 units back on z. iTween
    /// then grows the ball from scale zero to its current scale over half a second.
    /// </summary>
    public void ShowEffect()
    {
        GameObject go = Instantiate(Effect);
        go.transform.position = new Vector3(my_playerBall.transform.position.x,
            my_playerBall.transform.position.y - 1.2f, my_playerBall.transform.position.z - 8f);
        iTween.ScaleFrom(my_playerBall, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easeType", iTween.EaseType.spring));
    }
    /// <summary>
    /// The parameter shadows the static field of the same name. An unlocked ball gets only the play
    /// button; a locked ball gets buy plus the one video button for its tier, e.g. ball 4 shows
    /// Btn_7Video. A locked ball 1 matches no case and leaves the buttons as they were.
    /// </summary>
    public void CheckBallCount(int PlayerNumber)
    {
        if (TempBall[PlayerNumber - 1] == '1')
        {
            NextToGamePlay_Btn.gameObject.SetActive(true);
            Btn_3Video.gameObject.SetActive(false);
            Btn_5Video.gameObject.SetActive(false);
            Btn_7Video.gameObject.SetActive(false);
            Btn_10Video.gameObject.SetActive(false);
            Btn_Buy.gameObject.SetActive(false);
        }
        else
        {
            switch (PlayerNumber)
            {
                case 2:
                    NextToGamePlay_Btn.gameObject.SetActive(false);
                    Btn_3Video.gameObject.SetActive(true);
                    Btn_5Video.gameObject.SetActive(false);
                    Btn_7Video.gameObject.SetActive(false);
                    Btn_10Video.gameObject.SetActive(false);
                    Btn_Buy.gameObject.SetActive(true);
                    break;
                case 3:
                    NextToGamePlay_Btn.gameObject.SetActive(false);
                    Btn_3Video.gameObject.SetActive(false);
                    Btn_5Video.gameObject.SetActive(true);
                    Btn_7Video.gameObject.SetActive(false);
                    Btn_10Video.gameObject.SetActive(false);
                    Btn_Buy.gameObject.SetActive(true);
                    break;
                case 4:
                    NextToGamePlay_Btn.gameObject.SetActive(false);
                    Btn_3Video.gameObject.SetActive(false);
                    Btn_5Video.gameObject.SetActive(false);
                    Btn_7Video.gameObject.SetActive(true);
                    Btn_10Video.gameObject.SetActive(false);
                    Btn_Buy.gameObject.SetActive(true);
                    break;
                case 5:
                    NextToGamePlay_Btn.gameObject.SetActive(false);
                    Btn_3Video.gameObject.SetActive(false);
                    Btn_5Video.gameObject.SetActive(false);
                    Btn_7Video.gameObject.SetActive(false);
                    Btn_10Video.gameObject.SetActive(true);
                    Btn_Buy.gameObject.SetActive(true);
                    break;
            }
        }

        // The arrows hide at the ends of the range: at 5 only previous remains, and at 1 only
        // next.
        if (PlayerNumber == 5)
        {
            Btn_Next.gameObject.SetActive(false);
        }
        else
        {
            Btn_Next.gameObject.SetActive(true);
        }
        if (PlayerNumber == 1)
        {
            Btn_Prev.gameObject.SetActive(false);
        }
        else if (PlayerNumber > 1)
        {
            Btn_Prev.gameObject.SetActive(true);
        }

        SetBallDetails(PlayerNumber);
    }

    /// <summary>
    /// Both lookups use PlayerNumber - 1, so ball 1 takes mat_Ball[0] and BallNames[0].
    /// </summary>
    public void SetBallDetails(int PlayerNumber)
    {
        Balls_Mat_Enable(PlayerNumber - 1);
        BallName.text = BallNames[PlayerNumber - 1];
    }

    /// <summary>
    /// While Is_OnlyOnce is true, this reschedules itself every half second through Invoke by name.
    /// Once it is false, the next call returns and the chain stops.
    /// </summary>
    public void CheckFConnect()
    {
        if(!Is_OnlyOnce)
        {
            return;
        }      
        Invoke("CheckFConnect", .5f);
    }
    public void Balls_Mat_Enable(int myMat)
    {
        my_playerBall.GetComponent<Renderer>().material = mat_Ball[myMat];
    }

    public void ChangeBallTexs()
    {
        Balls_Mat_Enable(0);
    }

    /// <summary>
    /// Stores the chosen ball and the TrailGame scene in StaticVariables before asking MenuManager
    /// for the loading page. Is_LoadedFromMenu is set after that call.
    /// </summary>
    public void NextButtonPressedAtBallSelect()
    {
        StaticVariables.my_ballSelected = PlayerNumber;
        Debug.Log("selected ball ::" + PlayerNumber);
        StaticVariables.LoadScene = "TrailGame";
        MenuManager.Instance.LoadLoadingPageTo_Game();
        StaticVariables.Is_LoadedFromMenu = true;


    }

    public void CloseSharePopup()
    {
        ShareFbPopup.SetActive(false);
    }
    /// <summary>
    /// Adds a flat 500 coins, refreshes the menu counter and saves through GameManager, then closes
    /// the popup.
    /// </summary>
    public void ShareBtnPressedAtFb()
    {
        GameManager.COINSSCORE += 500;
        Debug.Log("sharedCOINS::" + GameManager.COINSSCORE);
        MenuManager.Instance.CoinsText.text = "" + GameManager.COINSSCORE;
        GameManager.SaveScore();
        ShareFbPopup.SetActive(false);
    }

    /// <summary>
    /// Unlocks whichever ball is currently displayed, persists the string and refreshes the
    /// buttons.
    /// </summary>
    public void OnBFBConnectSuccess()
    {
        TempBall[PlayerNumber - 1] = '1';
        PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, new string(TempBall));
        PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, new string(TempBall));
        CheckBallCount(PlayerNumber);
    }


    /// <summary>
    /// Does nothing for an owned ball. Coins come from the CoinsHave key, and
    /// GameManager.COINSSCORE is overwritten from it after payment; e.g. a cost of 300 with 500
    /// saved leaves 200. With too few coins the store opens instead, with Is_BalSelPage set first.
    /// </summary>
    public void CheckBallBuy()
    {
        if (TempBall[PlayerNumber - 1] != '1')
        {

            if (BallCost[PlayerNumber - 1] <= PlayerPrefs.GetInt("CoinsHave"))
            {
                PlayerPrefs.SetInt("CoinsHave", PlayerPrefs.GetInt("CoinsHave") - BallCost[PlayerNumber - 1]);
                GameManager.COINSSCORE = PlayerPrefs.GetInt("CoinsHave");
                MenuManager.Instance.CoinsText.text = "" + GameManager.COINSSCORE;
                TempBall[PlayerNumber - 1] = '1';
                PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, new string(TempBall));
                CheckBallCount(PlayerNumber);
            }
            else
            {
                print(" Less Money Show Packs Here");
                MenuManager.Is_BalSelPage = true;
                MenuManager.Instance.StorePopUp_Come();
            }
        }
    }

    /// <summary>
    /// Called on every step so the buy label and video counts follow the newly shown ball.
    /// </summary>
    void CheckForVideoAvailablity()
    {
        SetVideoCount();
        SetBuyPrice();
    }

    /// <summary>
    /// The price label reads BallCost[PlayerNumber - 1]; for ball 1 it is left unchanged. Each
    /// child Text lookup is checked first, so a button without a label is skipped.
    /// </summary>
    void SetBuyPrice()
    {
        if (PlayerNumber == 2)
        {
            if (Btn_Buy.GetComponentInChildren<Text>())
            {
                Btn_Buy.GetComponentInChildren<Text>().text = "Buy: " + BallCost[1];
            }
        }
        else if (PlayerNumber == 3)
        {
            if (Btn_Buy.GetComponentInChildren<Text>())
            {
                Btn_Buy.GetComponentInChildren<Text>().text = "Buy: " + BallCost[2];
            }
        }
        else if (PlayerNumber == 4)
        {
            if (Btn_Buy.GetComponentInChildren<Text>())
            {
                Btn_Buy.GetComponentInChildren<Text>().text = "Buy: " + BallCost[3];
            }
        }
        else if (PlayerNumber == 5)
        {
            if (Btn_Buy.GetComponentInChildren<Text>())
            {
                Btn_Buy.GetComponentInChildren<Text>().text = "Buy: " + BallCost[4];
            }
        }
    }

    /// <summary>
    /// Records the ball before the ad starts, since VideoWatchedSuccessfully dispatches on this
    /// value.
    /// </summary>
    public void WatchRewardedVideo(int index)
    {
        currentSelectedBall = index;
        AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
    }

    /// <summary>
    /// Values other than 2 to 5 fall through with no effect.
    /// </summary>
    public void VideoWatchedSuccessfully()
    {
        switch (currentSelectedBall)
        {
            case 2:
                watchSuccessSecBall();
                break;
            case 3:
                watchSuccessThirdBall();
                break;
            case 4:
                watchSuccessFourthBall();
                break;
            case 5:
                watchSuccessFifthBall();
                break;
        }

    }

    /// <summary>
    /// The argument is ignored; the counter always belongs to ball 2.
    /// </summary>
    public void WatchVideoSecBall(int selectedVideoSecBall)
    {
        watchSuccessSecBall();
    }

    /// <summary>
    /// One watched video decrements the ball 2 counter, refreshes the labels, and unlocks
    /// TempBall[1] once the count reaches zero. Later calls keep lowering the count and set the
    /// same character again. Buttons refresh for the ball on screen, which may not be ball 2.
    /// Returns the remaining count as text.
    /// </summary>
    public string watchSuccessSecBall()
    {
        Debug.Log("watchSuccessSecBall::");
        int videosWatched = PlayerPrefs.GetInt(videosKey[0], 3);
        videosWatched -= 1;
        PlayerPrefs.SetInt(videosKey[0], videosWatched);
        SetVideoCount();
        Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey[0], 5));
        if (PlayerPrefs.GetInt(videosKey[0], 5) <= 0)
        {

            TempBall[1] = '1';
            PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, new string(TempBall));
            CheckBallCount(PlayerNumber);
        }
        return "" + PlayerPrefs.GetInt(videosKey[0], 5);
    }

    public void WatchVideoThirdBall(int selectedVideoThirdBall)
    {
        watchSuccessThirdBall();
    }

    /// <summary>
    /// Same steps as watchSuccessSecBall for ball 3, using videosKey[1] and TempBall[2].
    /// </summary>
    public string watchSuccessThirdBall()
    {
        Debug.Log("watchSuccessThirdBall::");
        int videosWatched = PlayerPrefs.GetInt(videosKey[1], 10);
        videosWatched -= 1;
        PlayerPrefs.SetInt(videosKey[1], videosWatched);
        SetVideoCount();
        Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey[1], 10));
        if (PlayerPrefs.GetInt(videosKey[1], 10) <= 0)
        {

            TempBall[2] = '1';
            PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, new string(TempBall));
            CheckBallCount(PlayerNumber);
        }
        return "" + PlayerPrefs.GetInt(videosKey[1], 10);
    }

    public void WatchVideoFourthBall(int selectedVideoFourthBall)
    {
        watchSuccessFourthBall();
    }

    /// <summary>
    /// Same steps for ball 4, with videosKey[2] and TempBall[3].
    /// </summary>
    public string watchSuccessFourthBall()
    {
        Debug.Log("watchSuccessFourthBall::");
        int videosWatched = PlayerPrefs.GetInt(videosKey[2], 15);
        videosWatched -= 1;
        PlayerPrefs.SetInt(videosKey[2], videosWatched);
        SetVideoCount();
        Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey[2], 15));
        if (PlayerPrefs.GetInt(videosKey[2], 15) <= 0)
        {

            TempBall[3] = '1';
            PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, new string(TempBall));

            CheckBallCount(PlayerNumber);
        }
        return "" + PlayerPrefs.GetInt(videosKey[2], 15);
    }

    public void WatchVideoFifthBall(int selectedVideoFifthBall)
    {
        watchSuccessFifthBall();
    }

    /// <summary>
    /// Same steps for ball 5, with videosKey[3] and TempBall[4].
    /// </summary>
    public string watchSuccessFifthBall()
    {
        Debug.Log("watchSuccessFifthBall::");
        int videosWatched = PlayerPrefs.GetInt(videosKey[3], 20);
        videosWatched -= 1;
        PlayerPrefs.SetInt(videosKey[3], videosWatched);
        SetVideoCount();
        Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey[3], 20));
        if (PlayerPrefs.GetInt(videosKey[3], 20) <= 0)
        {

            TempBall[4] = '1';
            PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, new string(TempBall));

            CheckBallCount(PlayerNumber);
        }
        return "" + PlayerPrefs.GetInt(videosKey[3], 20);
    }

    /// <summary>
    /// Same hand-off as NextButtonPressedAtBallSelect, but it targets the GameBall scene.
    /// </summary>
    public void PlayButtonPressedAtBallSelect()
    {
        StaticVariables.my_ballSelected = PlayerNumber;
        Debug.Log("selected bike ::" + PlayerNumber);
        StaticVariables.LoadScene = "GameBall";
        
           
        MenuManager.Instance.LoadLoadingPageTo_Game();
        StaticVariables.Is_LoadedFromMenu = true;
    }

    /// <summary>
    /// Seeds each counter only when it is missing, so progress survives restarts. It must run
    /// before SetVideoCount reads the keys, which otherwise read as 0.
    /// </summary>
    void CheckUpgradeVideoHashKey()
    {
        if (!PlayerPrefs.HasKey(videosKey[0]))
        {
            PlayerPrefs.SetInt(videosKey[0], 5);
        }
        if (!PlayerPrefs.HasKey(videosKey[1]))
        {
            PlayerPrefs.SetInt(videosKey[1], 10);
        }
        if (!PlayerPrefs.HasKey(videosKey[2]))
        {
            PlayerPrefs.SetInt(videosKey[2], 15);
        }
        if (!PlayerPrefs.HasKey(videosKey[3]))
        {
            PlayerPrefs.SetInt(videosKey[3], 20);
        }
        SetVideoCount();
    }

    public void SetVideoCount()
    {
        // A counter at zero or below keeps its previous label text, since only positive counts are
        // written.
        if (PlayerPrefs.GetInt(videosKey[0]) > 0)
        {
            Text_UpgradeVideoCount[0].text = "Watch " + PlayerPrefs.GetInt(videosKey[0]) + " Videos \n to Unlock Ball";
        }
        if (PlayerPrefs.GetInt(videosKey[1]) > 0)
        {
            Text_UpgradeVideoCount[1].text = "Watch " + PlayerPrefs.GetInt(videosKey[1]) + " Videos \n to Unlock Ball";
        }
        if (PlayerPrefs.GetInt(videosKey[2]) > 0)
        {
            Text_UpgradeVideoCount[2].text = "Watch " + PlayerPrefs.GetInt(videosKey[2]) + " Videos \n to Unlock Ball";
        }
        if (PlayerPrefs.GetInt(videosKey[3]) > 0)
        {
            Text_UpgradeVideoCount[3].text = "Watch " + PlayerPrefs.GetInt(videosKey[3]) + " Videos \n to Unlock Ball";
        }
    }

    // Video Success

    public string WatchSuccess()
    {
        // Uses the counter for the displayed ball, so PlayerNumber must be 2 to 5; e.g. ball 3
        // uses videosKey[1]. It reads without a default, so a missing key counts as 0, becomes -1
        // and unlocks at once.
        print("PlayerCount  :" + (PlayerNumber - 2));

        int videosWatched = PlayerPrefs.GetInt(videosKey[PlayerNumber - 2]);
        videosWatched -= 1;

        PlayerPrefs.SetInt(videosKey[PlayerNumber - 2], videosWatched);
        SetVideoCount();

        Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey[PlayerNumber - 2]));

        if (PlayerPrefs.GetInt(videosKey[PlayerNumber - 2]) <= 0)
        {

            // The unlock string is read fresh from PlayerPrefs here rather than from TempBall, and
            // the result is written straight back and kept as TempBall.
            char[] totalBalls = PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls).ToCharArray();

            // The index is PlayerNumber - 1 here, not - 2, so ball 3 sets character 2.
            totalBalls[PlayerNumber - 1] = '1';

            PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, new string(totalBalls));
            // TempBall is replaced so later checks see the unlock without rereading PlayerPrefs.
            TempBall = totalBalls;
            PlayerPrefs.SetInt("StaticVariables.my_ballSelected", PlayerNumber);
            CheckBallCount(PlayerNumber);
        }

        return "" + PlayerPrefs.GetInt(videosKey[PlayerNumber - 2]);
    }

}
