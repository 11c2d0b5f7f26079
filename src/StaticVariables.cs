/// <summary>
/// State handed between the Menu and game scenes, and the PlayerPrefs keys of the progress.
/// </summary>
public class StaticVariables
{
	public static bool Is_LevelComplete, Is_LevelFailed, Is_GameStart, Is_ResumedAtSavePoint;
	public static bool Is_LoadedFromGame, Is_LoadedFromMenu, Is_ShowLevels;
	public static int my_levelSelected, my_ballSelected;
	public static string LoadScene;
	public static string prefs_Lvls="LevelsUnlocked";
	public static string TotalUnlocked_Balls="TotalUnlockedBalls";
}
