/*
 * Drives a Facebook login or share button. A tap (OnMouseDown) or extClick schedules AfterClick
 * 0.5 s later. When logged out, AfterClick sets flags on FBMainMenu for the follow-up action and
 * raises LoginEvent. When logged in, it shares, sends an invite or raises LoginEvent itself.
 * LoggedInEventHandler is subscribed only while the object is enabled; it relabels LoginText and
 * can hide the button after login.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class FBLoginButton : MonoBehaviour {

	public delegate void Login();

	/// <summary>
	/// Static, so one subscriber list is shared by every button instance.
	/// </summary>
	public static event Login LoginEvent;
	public TextMesh LoginText;
	public GameObject[] RefBtn;
	public bool IsAskForLives;
	public bool IsShare;
	public bool IsBeatShare;
	public bool IsFactShare;
	public bool ShouldBeActive;

	public bool InviteFbShare; 
	public  bool InviteOnly; 

	public bool ShowFriendsOnLoggedIn; 

	public static FBLoginButton Obj;
	
	void Awake(){
		Obj = this;
	}
	
	// Use this for initialization
	void Start () {
		LoggedInEventHandler (FB.IsLoggedIn);

	}

	void openLvlselection (){
		if(PlusButtonsAPIExample.mee){
			PlusButtonsAPIExample.mee.HideButtons();
		}
	}


	/// <summary>
	/// Only "shareOnly" and "FBConnect_Login" do anything; any other value, including the default,
	/// is ignored. IsShare is set first because AfterClick reads it when the delay ends.
	/// </summary>
	public void extClick (string action = "aa"){

		if (action == "shareOnly"){
			IsShare = true;
			Invoke ("AfterClick",0.5f);
		}
		else if(action == "FBConnect_Login")
		{
			IsShare = false;				
			Invoke ("AfterClick",0.5f);
		}

	}


	void AfterClick(){

		// Leaves at once while the popup is open, so clicks made then do nothing.
		if(FBMainMenu.IsFBPopupOpened)
		{
			return;
		}
		
		Debug.Log(" fb : "+FB.IsLoggedIn);
		{

			// The flags are left on FBMainMenu so the matching action can follow the login that
			// LoginEvent requests.
			if (!FB.IsLoggedIn) {
				if (IsShare) {
					FBMainMenu.IsShareOnLoggedIn = true;
				}
				if (IsAskForLives){
					FBMainMenu.OpenPopupOnLoggedIn = true;
				}
				
				if(ShowFriendsOnLoggedIn)
				{
					FBMainMenu.ShoouldShowScores = true;
				}
				
				if (LoginEvent != null){
					LoginEvent();
				}
			} 
			else 
			{
				if (IsAskForLives) {
					if(FBMainMenu.IsFBPopupOpened){
						return;
					}
				}
				else if (IsShare) 
				{
					// A plain share posts level completion unless the beat or fact flag is set, in
					// which case nothing is posted here.
					if(!InviteFbShare)
					{
						if(!IsBeatShare && !IsFactShare)
						{
							FBMainMenu.Instance.ShareLevelComplete();
						}
					
						Debug.Log ("sharing..");
					}
					else
					{
						Debug.Log ("invitesharing..");
						
						FBMainMenu.Instance.InviteShare();
					}
				}
				else
				{
					// A logged-in button with neither lives nor share mode raises LoginEvent
					// unless InviteOnly is set.
					if(!InviteOnly)
					{
						LoginEvent();
					}
		}
			}

		}


	}

	void OnMouseDown () {
		// The punch lasts 0.5 s, the same as the delay, so the action runs after the animation.
		if (!gameConfigs.IsSubscribePopupOpened) {
			iTween.PunchScale(this.gameObject, iTween.Hash("x", 0.2, "y", 0.2, "time", 0.5));
			Invoke("AfterClick", 0.5f);
		}
	}


	void OnEnable () {
		// The handler is removed on both disable and destroy, so the static event never calls a
		// button that is inactive or gone.
		FBMainMenu.LoggedInEvent += LoggedInEventHandler;	
	}
	
	void OnDisable () {
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	
	void OnDestroy () {
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}

	private void LoggedInEventHandler (bool isLoggedIn) {
		
		// Without a text mesh the handler returns early, so such a button is never hidden either.
		if (!LoginText)
			return;
		
		if (isLoggedIn) {
			if (IsAskForLives) {
				LoginText.text = "Get Lives";
			} else if (IsShare) {
				LoginText.text = "Share It";
			}
			
			else LoginText.text = "Disconnect";
			
			// After login, an active button not marked ShouldBeActive hides itself, except in the
			// "Menu" scene when RefBtn has entries.
			if(this.gameObject.activeInHierarchy && !ShouldBeActive)
			{
				if(RefBtn.Length > 0 && Application.loadedLevelName == "Menu")
				{
					
				}	
				else
					this.gameObject.SetActive(false);
			}
		}
		else {
			// When logged out, share buttons keep their text and lives buttons show "Get Lives".
			if (!IsShare)
				LoginText.text = "Connect";
			if (IsAskForLives) {
				LoginText.text = "Get Lives";
			}
		}
	}
}
