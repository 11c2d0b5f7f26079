// Stand-in for the ad services (the AdsManager of the ad networks and the rewarded-video demo
// script): no network. It logs what an ad network would be told, and a rewarded video counts
// as watched at once, its reward going to the game.
using UnityEngine;

public enum ReachedPage { InGame, LevelFail, LevelComplete }
public enum RewardType { Unlock, WatchToResume, Coins }
public enum AdSupporter { MoPub, AppLovin, EDI }

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	public static AdSupporter SelectedProvider;
	public float levelFailAdDelay = 1f, levelCompleteAdDelay = 1f;

	void Awake()
	{
		Instance = this;
	}

	public void SetStatus(ReachedPage page, int level) { Debug.Log("Ads: " + page + ", level " + level); }
	public void SetStatusWithDelay(ReachedPage page, float delay, int level) { Debug.Log("Ads: " + page + " in " + delay + " s, level " + level); }
	public void ShowRateDialog(int level) { Debug.Log("Ads: rate dialog, level " + level); }
	public void ShowShareDialog(int level) { Debug.Log("Ads: share dialog, level " + level); }
	public void ShowMoreGames() { Debug.Log("Ads: more games"); }
	public void ShowPromoPopup(string text) { Debug.Log("Ads: promo popup: " + text); }

	public void ShowRewardedVideo(RewardType type)
	{
		Debug.Log("Ads: rewarded video watched for " + type);
		switch (type)
		{
			case RewardType.Unlock:
				BallSelectionManager.Instance.VideoWatchedSuccessfully();
				break;
			case RewardType.WatchToResume:
				GameManager.Instance.ContinueBtnAtSavePoint_Pressed();
				break;
			case RewardType.Coins:
				GameManager.COINSSCORE += 500;
				GameManager.SaveScore();
				if (MenuManager.Instance)
				{
					MenuManager.Instance.CoinsText.text = "" + GameManager.COINSSCORE;
				}
				break;
		}
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript myScript;
	public int SelectedRewardVideoType;

	void Awake()
	{
		myScript = this;
	}

	public void ShowRewardBasedVideo() { Debug.Log("Ads: rewarded video, type " + SelectedRewardVideoType); }
}
