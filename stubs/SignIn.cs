// Stand-in for the sign-in and leaderboard services (PlayGameServicesHandler, Prime31's
// PlayGameServices, GameConfigs2015): no network; one signed-in flag, and log lines for what the
// service would be given.
using System;
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void PushScoreToLeaderBoard(long score, Action<bool> callback) { Debug.Log("Games: score " + score + " pushed to the leaderboard"); }
	public void UnlockAchievement(int id) { Debug.Log("Games: achievement " + id + " unlocked"); }
	public void ShowAcheivements() { Debug.Log("Games: achievements shown"); }
	public void ShowLeaderBoard(string id) { Debug.Log("Games: leaderboard shown"); }
}

public static class GameConfigs2015
{
	public static bool ShowAchievementsOnSignIn;
}

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;

		public static bool isSignedIn() { return signedIn; }

		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("Games: signed in");
		}

		public static void signOut()
		{
			signedIn = false;
			Debug.Log("Games: signed out");
		}
	}
}
