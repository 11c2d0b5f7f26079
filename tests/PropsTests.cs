/*
 * Drives the game through Play's command runner on a fresh process state and checks, at set times,
 * where the props of levels 1 to 10 and the main menu's animated pieces stand. It also checks that
 * the "Services" object stays single across a return to the menu, and that the ad, sign-in and
 * Facebook buttons print their expected console lines and flags. Tests share the captured Log and
 * PlayerPrefs, which Restart wipes unless told to keep them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PropsTests : Play
{
	static Vector3 Local(string name) { return Find(name).transform.localPosition; }
	static Vector3 Angles(string name) { return Find(name).transform.localEulerAngles; }

	/// <summary>
	/// Goes back to the menu, waits out the 1.6 s scene change, then enters the level with the
	/// first ball, past level 1's help.
	/// </summary>
	static void HomeThenInto(int level)
	{
		Run("ButtonClickEvents.HomeBtn_Pressed", "wait 1.6");
		IntoLevel(level);
	}

	[Fact]
	public void LevelPropsMoveTheirObjects()
	{
		// Unlocks levels through the saved pref, then restarts keeping prefs; Restart(true) would
		// wipe this value.
		PlayerPrefs.SetInt("LevelsUnlocked", 11);
		Restart(false);
		IntoLevel(1);
		Assert.True(Local("AsteroidRight0").x < 0 && Local("AsteroidLeft0").x > 0);
		// Places the second asteroid pair just inside -100 and 100, so after one second each is
		// expected at the opposite sign.
		Find("AsteroidRight1").transform.localPosition = new Vector3(-99.995f, 0, 0);
		Find("AsteroidLeft1").transform.localPosition = new Vector3(99.995f, 0, 0);
		// Shows the help popup again so that the Hand can be checked: at -110 first, and at 0 one
		// second later.
		GameManager.Instance.HelpPopup_UI.SetActive(true);
		Run("wait 1");
		Assert.Equal(100f, Local("AsteroidRight1").x, 1f);
		Assert.Equal(-100f, Local("AsteroidLeft1").x, 1f);
		Assert.Equal(-110f, Local("Hand").x, 0.01f);
		Run("wait 1");
		Assert.Equal(0f, Local("Hand").x, 0.01f);

		// Each level from here is 1.2 s old when IntoLevel returns.
		HomeThenInto(2);
		// At 4.9 s the right arrow is shown, at 5.1 s the left, and at 5.6 s the right again.
		Run("wait 3.7");
		Assert.True(Shown("ArrowRight") && !Shown("ArrowLeft"));
		Run("wait 0.2");
		Assert.True(!Shown("ArrowRight") && Shown("ArrowLeft"));
		Run("wait 0.5");
		Assert.True(Shown("ArrowRight") && !Shown("ArrowLeft"));

		HomeThenInto(3);
		// At 4.2 s the fan is at y 5 and its wheel has turned; at 6.2 s it is at y 1.7 and the
		// wheel stays still for the next second.
		Run("wait 3");
		Assert.Equal(5f, At("FanBody").y);
		Assert.NotEqual(0f, Angles("FanWheel").y);
		Run("wait 2");
		Assert.Equal(1.7f, At("FanBody").y);
		float wheel = Angles("FanWheel").y;
		Run("wait 1");
		Assert.Equal(wheel, Angles("FanWheel").y);

		HomeThenInto(4);
		// The hammer head is at 85° at 5.3 s and back at 0° at 6.0 s.
		Run("wait 4.1");
		Assert.Equal(85f, Angles("HammerHead").x, 0.01f);
		Run("wait 0.7");
		Assert.Equal(0f, Angles("HammerHead").x, 0.01f);

		HomeThenInto(5);
		// At 2.7 s the three lift steps sit at 0, -35 and -60; at 5.7 s their order is reversed.
		Run("wait 1.5");
		Assert.Equal(new[] { 0f, -35f, -60f }, new[] { Local("LiftStep0").x, Local("LiftStep1").x, Local("LiftStep2").x });
		Run("wait 3");
		Assert.Equal(new[] { -60f, -35f, 0f }, new[] { Local("LiftStep0").x, Local("LiftStep1").x, Local("LiftStep2").x });

		(int level, int axis, float target)[] spheres = { (6, 2, -14), (7, 0, -8), (8, 2, -22), (9, 2, 25) };
		// Each entry holds a level, an index into (x, y, z), and the expected local coordinate on
		// that axis.
		foreach (var s in spheres)
		{
			HomeThenInto(s.level);
			Run("wait 2");
			Assert.NotEqual(0f, Angles("Sphere0").z);
			// The first move ends 9 s into the level, and the next starts at 9.1 s.
			Run("wait 5.88");
			// 1.2 + 2 + 5.88 puts this read at 9.08 s, inside the 0.1 s gap.
			Vector3 at = Local("Sphere0");
			Assert.Equal(s.target, new[] { at.x, at.y, at.z }[s.axis], 0.5f);
		}

		HomeThenInto(10);
		// At 2.04 s the step is near 80°, and at 4.04 s near 100°.
		Run("wait 0.84");
		Assert.Equal(80f, Angles("HorizonStep0").x, 1f);
		Run("wait 2");
		Assert.Equal(100f, Angles("HorizonStep0").x, 1f);
	}

	[Fact]
	public void MenuPropsAnimateAndTheServicesStayOnce()
	{
		// Times count from the start in the constructor: 0.54, 1.04, 1.54 and 2.54 s.
		Run("wait 0.54");
		Assert.Equal(0.7f, Find("MGIcon").transform.localScale.x, 0.05f);
		Assert.Equal("Frame1", Find("AnimatedSprite").GetComponent<SpriteRenderer>().sprite.name);
		Run("wait 0.5");
		Assert.Equal(1f, Find("MGIcon").transform.localScale.x, 0.05f);
		Assert.Equal(1.82f, At("Spark1").x, 0.01f);
		Assert.Equal(4.13f, At("Spark2").x, 0.01f);
		Run("wait 0.5");
		Assert.Equal(-2.42f, At("Spark1").y, 0.01f);
		Run("wait 1");
		Assert.Equal("Frame0", Find("AnimatedSprite").GetComponent<SpriteRenderer>().sprite.name);

		// Keeps the instance so that, after the round trip, it can be shown that the same object
		// survives and no second "Services" exists.
		AdsManager services = AdsManager.Instance;
		IntoLevel(1);
		Run("ButtonClickEvents.HomeBtn_Pressed", "wait 1.6");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Single(Engine.Objects, o => o.name == "Services");
		Assert.Same(services, AdsManager.Instance);
	}

	[Fact]
	public void AdsRelatedButtonsReachTheirServices()
	{
		// Authenticating twice toggles it: the first call signs in and sets the flag, the second
		// signs out and clears it.
		Run("BtnAct_AdsRelated.Call_Authenticate");
		Assert.True(Prime31.PlayGameServices.isSignedIn() && GameConfigs2015.ShowAchievementsOnSignIn);
		Run("BtnAct_AdsRelated.Call_Authenticate");
		Assert.False(Prime31.PlayGameServices.isSignedIn() || GameConfigs2015.ShowAchievementsOnSignIn);

		// Gives the sku at index 8 a stored price, which the promo line is expected to show.
		PlayerPrefs.SetString(InAppPurchaseManager.allSkus[8], "$2.99");
		Run("BtnAct_AdsRelated.Call_Share", "BtnAct_AdsRelated.Call_MoreGames", "BtnAct_AdsRelated.Call_Like", "BtnAct_AdsRelated.Call_Feedback", "BtnAct_AdsRelated.Call_AchShow", "BtnAct_AdsRelated.Call_LbShow", "BtnAct_AdsRelated.Call_Promo", "BtnAct_AdsRelated.Puchase_Check 3", "BtnAct_AdsRelated.Call_RewardVideo 2");
		Assert.Equal(2, GoogleMobileAdsDemoScript.myScript.SelectedRewardVideoType);
		Run("BtnAct_AdsRelated.Call_FBWithOutId", "BtnAct_AdsRelated.Call_FbShare", "wait 0.6");
		Assert.True(FB.IsLoggedIn);
		string[] lines = { "Share sheet: Ball Game - Roll the ball to the finish https://example.com/ballgame", "Ads: more games", "OpenURL https://www.facebook.com/examplestudio/", "Mail: Feedback Ball Game", "Games: achievements shown", "Games: leaderboard shown", "Ads: promo popup: Enter Promo Code to get Coins, worth $2.99", "Billing: purchase of coins_1000 did not go through", "Ads: rewarded video, type 2", "FB: logged in with public_profile,email", "FB: level complete shared" };
		// Each line only has to appear somewhere in the output; their order isn't checked.
		foreach (string line in lines) Assert.Contains(line, Log.ToString());
	}

	[Fact]
	public void FacebookButtonLogsInAndOutAndItsLabelFollows()
	{
		FBLoginButton button = Find("FBLoginButton").GetComponent<FBLoginButton>();
		Assert.Equal("Connect", button.LoginText.text);
		Run("click FBLoginButton", "wait 0.6");
		Assert.True(FB.IsLoggedIn && Shown("FBLoginButton"));
		Assert.Equal("Disconnect", button.LoginText.text);
		Run("FBLoginButton.extClick FBConnect_Login", "wait 0.6");
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("Connect", button.LoginText.text);

		// With lives asked for and no referenced buttons, logging in sets the popup flag, changes
		// the label, and leaves the button no longer found.
		button.IsAskForLives = true;
		button.RefBtn = new GameObject[0];
		Run("FBLoginButton.extClick FBConnect_Login", "wait 0.6");
		Assert.True(FB.IsLoggedIn && FBMainMenu.OpenPopupOnLoggedIn);
		Assert.Equal("Get Lives", button.LoginText.text);
		Assert.False(Shown("FBLoginButton"));
	}
}
