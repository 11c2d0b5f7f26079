/*
 * Collects the public methods that UI buttons call, each forwarding to another manager: Play Games
 * sign-in toggle, sharing, more games, the like page, feedback mail, achievements, leaderboard,
 * promo popup, purchases, Facebook login and reward videos. myScript is set in Awake, so it points
 * at the most recently awoken instance.
 */
using UnityEngine;

public class BtnAct_AdsRelated: MonoBehaviour
{
	public static BtnAct_AdsRelated myScript;
	
	void Awake()
	{
		myScript = this;
	}
	
	void Start ()
	{
		
	}

	void Update ()
	{
		
	}
	
	public void Call_Authenticate()
	{
		// A signed-in player is signed out and anyone else starts authentication; the static flag
		// is set before each call, so it shows which branch ran last.
		if(Prime31.PlayGameServices.isSignedIn())
		{	
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.signOut();
		}
		else
		{	
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}
	
	public void Call_Share()
	{
		
		gameConfigs.mee.ShareNativePopup(""+gameConfigs.FBShareURL, gameConfigs.mee.gameName, ""+gameConfigs.mee.FBCaption);
	}	
	
	public void Call_MoreGames()
	{
		
		AdsManager.Instance.ShowMoreGames();
		
		print ("MG Here");
		
	}	
	
	public void Call_Like()
	{
		
		Application.OpenURL("https://www.facebook.com/examplestudio/");
		
		print ("Like Here");
		
	}	
	
	public void Call_FbShare()
	{
		
		FBLoginButton.Obj.extClick("shareOnly");
		
		
		print ("Fb Share Here");
		
	}	
	
	public void Call_Feedback()
	{
		
		gameConfigs.mee.sendGmailFeebBack("Feedback "+ gameConfigs.mee.gameName,"");
		
		print ("Feed Back Here");
		
	}	
	
	public void Call_AchShow()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}
	
	
	public void Call_LbShow()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
	}
	
	
	public void Call_Promo()
	{
		// A saved price string for the SKU at index 8 goes into the message; an empty string,
		// which GetString also returns for a missing key, falls back to the fixed "$5.99" text.
		if(PlayerPrefs.GetString(InAppPurchaseManager.allSkus[8]) != "")
		{
			AdsManager.Instance.ShowPromoPopup("Enter Promo Code to get Coins, worth "+ PlayerPrefs.GetString(InAppPurchaseManager.allSkus[8]));
		}
		else
		{
			AdsManager.Instance.ShowPromoPopup("Enter Promo Code to get Coins, worth "+"$5.99");
		}
		
	}	
	
	
	public void Puchase_Check(int Count)
	{
		// Count indexes allSkus directly, so it must lie within that array.
		GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus[Count]);
		
	}
	
	
	public void Call_FBWithOutId()
	{
		
		FB.Login("public_profile,email", null);
	}
	
	
	public void Call_RewardVideo(int Count)
	{
		// The chosen type is stored on the shared ads script before the video is requested, so it
		// is already in place when that call runs.
		GoogleMobileAdsDemoScript.myScript.SelectedRewardVideoType = Count;
		
		GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
	}
}
