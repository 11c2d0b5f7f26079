/*
 * Drives the menu scene through the base class's helpers. Facts seed saved values with Saved,
 * which writes a string pref and restarts, or set static fields directly. They then run button and
 * manager methods by name, with waits, and check the panels shown, label texts, list positions,
 * stored prefs and log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	void Saved(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		Restart(false);
	}

	[Fact]
	public void LevelPickerLabelsLocksAndScrollsToTheNewestRow()
	{
		// With five unlocked, the eleven entries read "Level 1" to "Level 11", levels 6 to 11 show
		// their lock, and after 1.5 s the list sits at y = -1960.
		Saved("LevelsUnlocked", "5");
		Run("ButtonClickEvents.PlayBtn_Pressed", "wait 1.5");

		for (int i = 1; i <= 11; i++)
		{
			Assert.Equal("Level " + i, Label("Level" + i));
			Assert.Equal(i > 5, Find("Level" + i).transform.Find("Lock").gameObject.activeSelf);
		}
		Assert.Equal(-1960f, Find("Levels").transform.localPosition.y);
	}

	[Fact]
	public void HighLightPicksTheRowOnlyWithTheListOpen()
	{
		Transform levels = LevelSelectionManager.Instance.Levelsobj.transform;
		(int unlocked, float y)[] rows = { (3, -1020), (6, -1960), (7, -2920), (12, -3870), (13, -4820), (18, -5770), (20, -6400), (21, -6400) };
		foreach (var row in rows)
		{
			LevelSelectionManager.UnlockedLvlNumbr = row.unlocked;
			Run("ButtonClickEvents.PlayBtn_Pressed", "wait 1.3");
			Assert.Equal(row.y, levels.localPosition.y);
		}
		// After LvlSel_Go is called directly, HighLight with 3 leaves the list at -6400 instead of
		// moving it to -1020.
		MenuManager.Instance.LvlSel_Go();
		LevelSelectionManager.UnlockedLvlNumbr = 3;
		Run("LevelSelectionManager.HighLight", "wait 1.3");
		Assert.Equal(-6400f, levels.localPosition.y);
	}

	[Fact]
	public void OnlyAnUnlockedLevelOpensBallSelect()
	{
		// Level 2 is locked here, so asking for it keeps ball select closed and my_levelSelected
		// at 0.
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 2");
		Assert.False(Shown("BallSelect"));
		Assert.Equal(0, StaticVariables.my_levelSelected);

		Run("LevelSelectionManager.GotoCarSelection 1");
		Assert.True(Shown("BallSelect"));
		Assert.Equal(1, StaticVariables.my_levelSelected);
	}

	[Fact]
	public void BallPickerWalksTheFiveBalls()
	{
		string[] names = { "Tango", "Magneto", "Velventine", "Galaxia", "Nova" };
		// One video label per ball, none for the first. For the ball on show, exactly one of these
		// is shown, and it is that ball's own; its price grows by 500 per ball, so ball 3 reads
		// "Buy: 1000".
		string[] videos = { null, "Video3", "Video5", "Video7", "Video10" };
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 1");
		for (int ball = 1; ball <= 5; ball++)
		{
			if (ball > 1) Run("BallSelectionManager.NextBall", "wait 0.6");
			Assert.Equal(names[ball - 1], Label("BallName"));
			Assert.Equal(names[ball - 1], Find("Ball").GetComponent<Renderer>().material.name);
			Assert.Equal(ball > 1, Shown("Prev"));
			Assert.Equal(ball < 5, Shown("Next"));
			Assert.Equal(ball == 1, Shown("Play"));
			Assert.Equal(ball > 1, Shown("Buy"));
			if (ball > 1) Assert.Equal("Buy: " + (ball - 1) * 500, Label("Buy"));
			Assert.Equal(ball > 1, videos.Count(v => v != null && Shown(v)) == 1 && Shown(videos[ball - 1]));
		}
		Assert.Equal(new Vector3(1, 1, 1).ToString(), Find("Ball").transform.localScale.ToString());
		// Four NextBall steps leave four BallEffect clones, and NextBall at Nova or PrevBall past
		// Tango stays on the end ball.
		Assert.Equal(4, Engine.Objects.Count(o => o.name == "BallEffect(Clone)"));
		Run("BallSelectionManager.NextBall");
		Assert.Equal("Nova", Label("BallName"));

		for (int i = 0; i < 5; i++) Run("BallSelectionManager.PrevBall");
		Assert.Equal("Tango", Label("BallName"));
		Assert.False(Shown("Prev"));
		Assert.True(Shown("Play"));
	}

	[Fact]
	public void BuyingABallSpendsCoinsOrOpensTheStore()
	{
		Saved("CoinsHave", "1500");
		Assert.Equal("1500", Label("CoinsText"));
		// 1500 coins buy ball 2 for 500, leaving 1000; checking the buy again on the owned ball
		// costs nothing.
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 1", "BallSelectionManager.NextBall", "BallSelectionManager.CheckBallBuy");
		Assert.Equal("1000", Label("CoinsText"));
		Assert.True(Shown("Play"));
		Run("BallSelectionManager.CheckBallBuy");
		Assert.Equal(1000, PlayerPrefs.GetInt("CoinsHave"));

		// Ball 3 costs the remaining 1000, leaving 0 coins and the ball string "11100".
		Run("BallSelectionManager.NextBall", "BallSelectionManager.CheckBallBuy");
		Assert.Equal(0, GameManager.COINSSCORE);
		Assert.Equal("11100", PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls));

		// Ball 4 at 0 coins opens the store from the ball page and keeps the string unchanged.
		Run("BallSelectionManager.NextBall", "BallSelectionManager.CheckBallBuy");
		Assert.True(Shown("Store"));
		Assert.True(MenuManager.Is_BalSelPage);
		Assert.Equal("11100", PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls));
	}

	[Fact]
	public void VideosCountDownAndUnlockTheBallForGood()
	{
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 1", "BallSelectionManager.NextBall");
		// Each video for ball 2 lowers the count in its label, from 4 down to 1; the fifth unlocks
		// the ball and logs the rewarded video.
		for (int left = 4; left >= 1; left--)
		{
			Run("BallSelectionManager.WatchRewardedVideo 2");
			Assert.Equal("Watch " + left + " Videos \n to Unlock Ball", Label("Video3"));
			Assert.False(Shown("Play"));
		}
		Run("BallSelectionManager.WatchRewardedVideo 2");
		Assert.True(Shown("Play"));
		Assert.Contains("Ads: rewarded video watched for Unlock", Log.ToString());

		// After a restart, ball 2 stays bought ("11000"), VideoForUpgrade1 is 0 and
		// VideoForUpgrade2 is still 10; set to 1, WatchSuccess on ball 3 unlocks it.
		Restart(false);
		Assert.Equal("11000", PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls));
		Assert.Equal(0, PlayerPrefs.GetInt("VideoForUpgrade1"));
		Assert.Equal(10, PlayerPrefs.GetInt("VideoForUpgrade2"));

		PlayerPrefs.SetInt("VideoForUpgrade2", 1);
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 1", "BallSelectionManager.NextBall", "BallSelectionManager.NextBall", "BallSelectionManager.WatchSuccess");
		Assert.True(Shown("Play"));
		Assert.Equal("11100", PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls));
	}

	[Fact]
	public void CoinsEarnedInTheMenuAreShownKeptAndSpent()
	{
		// A coin video and the share each add 500. The total of 1000 survives a restart, and
		// buying ball 2 takes it back to 500.
		Run("ButtonClickEvents.WatchVidGetCoins_Pressed");
		Assert.Equal("500", Label("CoinsText"));
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 1");
		BallSelectionManager.Instance.ShareFbPopup.SetActive(true);
		Run("BallSelectionManager.ShareBtnPressedAtFb");
		Assert.Equal("1000", Label("CoinsText"));
		Assert.False(Shown("ShareFbPopup"));

		Restart(false);
		Assert.Equal("1000", Label("CoinsText"));
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 1", "BallSelectionManager.NextBall", "BallSelectionManager.CheckBallBuy");
		Assert.Equal("500", Label("CoinsText"));
	}

	[Fact]
	public void PlayButtonLoadsTheChosenLevelWithTheChosenBall()
	{
		PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, "11100");
		Saved("LevelsUnlocked", "2");
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 2", "BallSelectionManager.NextBall", "BallSelectionManager.NextBall");
		// 0.4 s after Play the loading screen is up, but the menu scene is still loaded. A second
		// later the game scene runs level 2 with the third ball, Velventine.
		Run("BallSelectionManager.PlayButtonPressedAtBallSelect", "wait 0.4");
		Assert.True(Shown("LoadingBG"));
		Assert.Equal("Menu", Application.loadedLevelName);

		Run("wait 1");
		Assert.Equal("GameBall", Application.loadedLevelName);
		Assert.Equal(3, StaticVariables.my_ballSelected);
		Assert.True(Shown("Level2(Clone)"));
		Assert.Equal("Velventine", Find("Ball").GetComponent<Renderer>().material.name);
	}

	[Fact]
	public void MenuButtonsReachTheirPanelsAndServices()
	{
		Run("ButtonClickEvents.PlayBtn_Pressed");
		Assert.False(Shown("MainMenu"));
		Assert.True(Shown("LevelSelect") && MenuManager.Is_LevelSelPage);
		Run("ButtonClickEvents.LvlsNumberIcon_Pressed", "ButtonClickEvents.CloseBtnAtUnlockBall_Pressed");
		Assert.False(Shown("LevelSelect"));
		Assert.True(Shown("BallSelect"));
		Assert.False(Shown("UnlockBallsPopup"));

		Run("ButtonClickEvents.UnlockBallBtn_Pressed", "ButtonClickEvents.UnlockLevelsBtn_Pressed", "ButtonClickEvents.UnlockLevelsBalls_Pressed");
		// Splitting on the phrase gives one more piece than it occurs, so 3 means each of the
		// three unlock buttons failed once, and nothing was unlocked.
		Assert.Equal(3, Log.ToString().Split("did not go through").Length - 1);
		Assert.Equal("10000", PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Balls));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));

		Run("ButtonClickEvents.Share_Pressed", "ButtonClickEvents.Achieve_Pressed", "ButtonClickEvents.LeaderBoard_Pressed", "ButtonClickEvents.Moregames_Pressed", "ButtonClickEvents.Btn_Sound", "ButtonClickEvents.MenuBtn_Sound");
		// Each service and sound button leaves its own log line; both sounds play at (0, 1, -10).
		foreach (string line in new[] { "FB: share", "Games: achievements shown", "Games: leaderboard shown", "Ads: more games", "PlayClipAtPoint BUTTON at (0, 1, -10)", "PlayClipAtPoint MENUBUTTON at (0, 1, -10)" })
		{
			Assert.Contains(line, Log.ToString());
		}
	}
}
