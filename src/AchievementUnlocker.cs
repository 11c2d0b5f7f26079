using UnityEngine;

public class AchievementUnlocker : MonoBehaviour
{
	public static AchievementUnlocker myScript;
	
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
	
	public void CheckAch_Unlock()
	{
		char[] ach = PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes).ToCharArray();
		
		
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 2)
		{
			#if UNITY_ANDROID
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_1,true);
			#else
			Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_1, true);
			#endif
			
		}
		
			
		if(ach[1] == '1')
		{
			
			#if UNITY_ANDROID
				Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_2,true);
			#else
				Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_2, true);
			#endif
			
			if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 8)
			{
				#if UNITY_ANDROID
				Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_4,true);
				#else
				Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_4, true);
				#endif
				
			}
		}
		
		
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 5)
		{	
			#if UNITY_ANDROID
				Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_3,true);
			#else
				Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_3, true);
			#endif
		}
	
	
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 11)
		{	
			#if UNITY_ANDROID
				Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_5,true);
			#else
				Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_5, true);
			#endif
		}
	
	
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 15)
		{	
			#if UNITY_ANDROID
				Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_6,true);
			#else
				Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_6, true);
			#endif
		}
	
		if(ach[2] == '1')
		{
			#if UNITY_ANDROID
				Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_7,true);
			#else
				Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_7, true);
			#endif
		}
	
		if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) >= 20)
		{
			
			#if UNITY_ANDROID
				Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_8,true);
			#else
				Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_8, true);
			#endif
			
			if(ach[3] == '1')
			{
				#if UNITY_ANDROID
					Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_9,true);
				#else
					Prime31.GameCenterBinding.unlockAchievement(GSConfig.ACH_9, true);
				#endif
			
			}
		
		}
	}
}
