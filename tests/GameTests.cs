/*
 * Plays the level scene through the base class's helpers. Each fact seeds saved prefs or restarts,
 * enters a level, and passes text commands to Run: "enter Coin", "wait 2", "key L", "swipe 300" or
 * a script method name. It then checks what is shown, label texts, log lines, the time scale,
 * volumes and positions. Ball and camera are looked up afresh on each use, and Near accepts a
 * vector when its per-axis differences add up to less than 0.01.
 */
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	static GameManager Game { get { return GameManager.Instance; } }
	static Rigidbody Body { get { return Find("Ball").GetComponent<Rigidbody>(); } }
	/// <summary>
	/// The camera's position minus the ball's, so the view checks hold wherever the ball is, as
	/// after moving it to z = 20 below.
	/// </summary>
	static Vector3 CameraOffset { get { return At("Main Camera") - At("Ball"); } }

	/// <summary>
	/// The tolerance is on the summed differences: (0, 3.505, -7.004) against (0, 3.5, -7) gives
	/// 0.005 + 0.004 = 0.009, which passes.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		Assert.True(Mathf.Abs(d.x) + Mathf.Abs(d.y) + Mathf.Abs(d.z) < 0.01f, "expected " + expected + ", got " + actual);
	}

	void Unlocked(int levels)
	{
		PlayerPrefs.SetInt("LevelsUnlocked", levels);
		Restart(false);
	}

	[Fact]
	public void LevelStartsWithItsCloneBallMusicAndHelp()
	{
		PlayerPrefs.SetInt("CoinsHave", 7);
		Restart(false);
		IntoLevel(1, 1, true);
		Assert.True(Shown("Level1(Clone)"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Finish"));
		Assert.Equal("Tango", Find("Ball").GetComponent<Renderer>().material.name);
		Assert.Equal("(0.7, 0.7, 0.7)", Find("Ball").transform.localScale.ToString());
		Assert.True(Shown("Controls"));
		foreach (string overlay in new[] { "LevelFail", "LevelComplete", "Pause", "SavePointPopup", "SharePopup", "RatePopup", "HelpPopup", "DragCamPopup", "LoadingPage" }) Assert.False(Shown(overlay), overlay);
		Assert.Equal("7", Label("CoinsCount"));
		Assert.Contains("Ads: InGame, level 1", Log.ToString());

		// One second in, the help popup is up and time is stopped; hiding it brings the
		// drag-camera popup with a kinematic ball and time back at 1.
		Run("wait 1");
		Assert.True(Shown("HelpPopup"));
		Assert.Equal(0f, Time.timeScale);
		Run("GameManager.Hide_Help");
		Assert.True(Shown("DragCamPopup") && Body.isKinematic);
		Assert.Equal(1f, Time.timeScale);
		// 2.1 seconds after the drag popup is hidden, the ball moves freely and both background
		// sounds stand at volume 0.75.
		Run("GameManager.Hide_DragCam", "wait 2.1");
		Assert.False(Shown("DragCamPopup") || Body.isKinematic);
		Assert.Equal(0.75f, Game.PlayArea_BGS.volume);
		Assert.Equal(0.75f, Game.GameStart_BGS.volume);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt()
	{
		IntoLevel(1);
		Run("ButtonClickEvents.PauseBtn_Pressed");
		Assert.True(Shown("Pause") && !Shown("Controls"));
		Assert.Equal(0f, Time.timeScale);
		Run("ButtonClickEvents.ResumeBtn_Pressed");
		Assert.True(!Shown("Pause") && Shown("Controls"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BallPicksUpCoinsBreaksTilesAndGlassAndTurnsTheCamera()
	{
		IntoLevel(1);
		Run("enter Coin", "enter Tile", "enter Glass1");
		Assert.Equal("1", Label("CoinsCount"));
		Assert.Equal(1, GameManager.LEVELCOINS);
		Assert.False(Shown("Coin"));
		Assert.True(Shown("CoinSparkle(Clone)") && Shown("TileBurst(Clone)") && Shown("GlassShards(Clone)"));
		Run("wait 0.6");
		Assert.Equal("(0, 0, 0)", Find("Glass1").transform.localScale.ToString());
		Run("wait 3");
		Assert.False(Shown("GlassShards(Clone)"));

		Near(new Vector3(0, 3.5f, -7), CameraOffset);
		// Entering CamLeft twice still gives only one quarter turn, from behind (0, 3.5, -7) to
		// the side (-7, 3.5, 0); entering CamRight turns it back.
		Run("enter CamLeft", "enter CamLeft", "wait 2");
		Near(new Vector3(-7, 3.5f, 0), CameraOffset);
		Run("enter CamRight", "wait 2");
		Near(new Vector3(0, 3.5f, -7), CameraOffset);
	}

	[Fact]
	public void ContinueAtASavePointPutsTheBallAndViewBack()
	{
		IntoLevel(1);
		// SavePoint is entered after CamLeft and before CamRight and Glass1. After Continue the
		// asserts find the CamLeft view, Glass1 back at full scale and CamRight still tagged.
		Run("enter CamLeft", "enter SavePoint", "enter CamRight", "enter Glass1", "wait 1", "enter Fall");
		Assert.True(Shown("SavePointPopup") && !Shown("Controls"));
		Assert.Equal(0f, Find("Ball").GetComponent<PlayerController>().speed);

		Run("ButtonClickEvents.ContinueBtnAtSavePoint_Pressed");
		Assert.Equal("(0, 0.5, 40)", At("Ball").ToString());
		Assert.True(Body.isKinematic && Shown("Controls") && !Shown("SavePointPopup"));
		Assert.Equal("CamRight", Find("CamRight").tag);
		Run("wait 1.1");
		Assert.False(Body.isKinematic);
		Assert.Equal("(1, 1, 1)", Find("Glass1").transform.localScale.ToString());
		Near(new Vector3(-7, 3.5f, 0), CameraOffset);

		// A second fall, closed without continuing, fails the level and clears the save point
		// flags.
		Run("enter Fall", "ButtonClickEvents.CloseBtnAtSavePoint_Pressed");
		Assert.True(Shown("LevelFail") && !Shown("SavePointPopup"));
		Assert.True(Savepoints.noSavePoints && !Savepoints.savepoint1);
	}

	[Fact]
	public void FallingBeforeASavePointFailsTheLevelOnce()
	{
		Unlocked(2);
		IntoLevel(1);
		// The save point taken in level 1 does not carry into level 2: both falls there end in
		// LevelFail with no save point popup.
		Run("enter SavePoint", "ButtonClickEvents.HomeBtn_Pressed", "wait 2");
		IntoLevel(2);
		Run("enter Fall");
		Run("enter Fall", "wait 1");
		Assert.True(Shown("LevelFail") && !Shown("Controls") && !Shown("SavePointPopup"));
		Assert.Equal(0f, Game.PlayArea_BGS.volume);
		Assert.Equal(0.75f, Game.LevelFailAnim_BGS.volume);
		Assert.Contains("Ads: LevelFail", Log.ToString());
	}

	[Fact]
	public void FinishingScoresAndUnlocksOnlyFromTheNewestLevel()
	{
		Unlocked(3);
		IntoLevel(3);
		// Level 3 is the highest of three unlocked, so finishing it unlocks level 4, scores 1000
		// and unlocks achievement 0 but not 3.
		Run("enter Finish");
		Assert.True(Shown("LevelComplete") && !Shown("Controls"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(1000, PlayerPrefs.GetInt("3DBALLTRAILS"));
		Assert.Contains("Games: score 1000 pushed to the leaderboard", Log.ToString());
		Assert.Contains("Games: achievement 0 unlocked", Log.ToString());
		Assert.DoesNotContain("Games: achievement 3 unlocked", Log.ToString());

		Run("ButtonClickEvents.ReplayBtn_Pressed", "wait 0.1", "enter Finish");
		Assert.Equal(2000, PlayerPrefs.GetInt("3DBALLTRAILS"));
		// After TestLevelFunction, the replay shows Level11, and finishing raises the unlocked
		// count from 4 to 5; with 8 stored, finishing leaves 8.
		Run("GameManager.TestLevelFunction", "ButtonClickEvents.ReplayBtn_Pressed", "enter Finish");
		Assert.True(Shown("Level11(Clone)"));
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));

		PlayerPrefs.SetInt("LevelsUnlocked", 8);
		Run("ButtonClickEvents.ReplayBtn_Pressed", "enter Finish");
		Assert.Equal(8, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void AchievementsFollowTheirThresholds()
	{
		IntoLevel(1);
		PlayerPrefs.SetInt("LevelsUnlocked", 7);
		PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Balls, "10110");
		Run("GameManager.CheckAch_Unlock");
		foreach (int id in new[] { 0, 2, 3, 6, 8 }) Assert.Contains("achievement " + id + " unlocked", Log.ToString());
		foreach (int id in new[] { 1, 4, 5, 7, 9 }) Assert.DoesNotContain("achievement " + id + " unlocked", Log.ToString());
	}

	[Fact]
	public void LeavingTheLevelFollowsTheAdProviderAndTheButtons()
	{
		IntoLevel(1);
		Run("enter Finish", "ButtonClickEvents.NextBtn_Pressed");
		// With the default provider, the first Next shows the rate popup. With
		// AdSupporter.AppLovin, the next Next shows the share popup. With AdSupporter.EDI, the
		// menu loads 1.6 s later at the level list with Level2 unlocked.
		Assert.True(Shown("RatePopup") && !Shown("LevelComplete"));
		AdsManager.SelectedProvider = AdSupporter.AppLovin;
		Run("ButtonClickEvents.NextBtn_Pressed");
		Assert.True(Shown("SharePopup") && !Shown("RatePopup"));
		AdsManager.SelectedProvider = AdSupporter.EDI;
		Run("ButtonClickEvents.NextBtn_Pressed", "wait 1.6");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Shown("LevelSelect") && !Shown("MainMenu"));
		Assert.False(Find("Level2").transform.Find("Lock").gameObject.activeSelf);

		Run("LevelSelectionManager.GotoCarSelection 2", "BallSelectionManager.PlayButtonPressedAtBallSelect", "wait 1.5", "ButtonClickEvents.PauseBtn_Pressed", "ButtonClickEvents.HomeBtn_Pressed", "wait 1.6");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("MainMenu"));

		IntoLevel(2);
		Run("enter Coin", "ButtonClickEvents.ReplayBtn_Pressed");
		Assert.True(Shown("Level2(Clone)") && Shown("Coin"));
	}

	[Fact]
	public void CameraFollowsTheBallAndTurnsByKeysAndSwipes()
	{
		IntoLevel(1);
		Find("Ball").transform.position = new Vector3(0, 0.5f, 20);
		Run("wait 2");
		Near(new Vector3(0, 3.5f, -7), CameraOffset);

		(string command, Vector3 offset)[] turns = { ("key L", new Vector3(-7, 3.5f, 0)), ("key K", new Vector3(0, 3.5f, -7)), ("swipe 300", new Vector3(-7, 3.5f, 0)), ("swipe 150", new Vector3(-7, 3.5f, 0)), ("swipe -300", new Vector3(0, 3.5f, -7)), ("swipe -300", new Vector3(7, 3.5f, 0)) };
		foreach (var turn in turns)
		{
			Run(turn.command, "wait 2");
			Near(turn.offset, CameraOffset);
		}
		// If each K press turns a quarter, as in the table, the offset (7, 3.5, 0) passes through
		// (0, 3.5, 7) and (-7, 3.5, 0) and ends back at (0, 3.5, -7).
		Run("key K", "key K", "key K", "wait 2");
		Near(new Vector3(0, 3.5f, -7), CameraOffset);
	}
}
