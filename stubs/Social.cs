// Stand-in for the social services (Facebook SDK's FB, FacebookHandler, FBMainMenu, Google+'s
// PlusButtonsAPIExample, gameConfigs' native share sheet and mail): no network. Logging in only
// sets a flag; shares and mails log what the phone would be given.
using System;
using UnityEngine;

public static class FB
{
	public static bool IsLoggedIn;

	public static void Login(string permissions, Action<bool> callback)
	{
		// Login succeeds at once here, with no dialog, and the callback gets true. The Facebook
		// SDK asks the user and answers later.
		IsLoggedIn = true;
		Debug.Log("FB: logged in with " + permissions);
		callback?.Invoke(true);
	}
}

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Share() { Debug.Log("FB: share"); }
}

public class FBMainMenu : MonoBehaviour
{
	public static FBMainMenu Instance;
	public static bool IsFBPopupOpened, IsShareOnLoggedIn, OpenPopupOnLoggedIn, ShoouldShowScores;
	public static event Action<bool> LoggedInEvent;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		FBLoginButton.LoginEvent += LogInOrOut;
	}

	void OnDisable()
	{
		FBLoginButton.LoginEvent -= LogInOrOut;
	}

	void LogInOrOut()
	{
		if (FB.IsLoggedIn)
		{
			FB.IsLoggedIn = false;
			Debug.Log("FB: logged out");
		}
		else FB.Login("public_profile", null);
		LoggedInEvent?.Invoke(FB.IsLoggedIn);
	}

	public void ShareLevelComplete() { Debug.Log("FB: level complete shared"); }
	public void InviteShare() { Debug.Log("FB: invite shared"); }
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	public void HideButtons() { }
}

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string FBShareURL = "https://example.com/ballgame";
	public static bool IsSubscribePopupOpened;
	public string gameName = "Ball Game", FBCaption = "Roll the ball to the finish";

	void Awake()
	{
		mee = this;
	}

	public void ShareNativePopup(string url, string title, string caption) { Debug.Log("Share sheet: " + title + " - " + caption + " " + url); }
	public void sendGmailFeebBack(string subject, string body) { Debug.Log("Mail: " + subject + " " + body); }
}
