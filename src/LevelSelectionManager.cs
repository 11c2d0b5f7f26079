/*
 * Builds the level-selection list at startup from the children of Levelsobj, giving each a label
 * and collecting its lock overlay. The stored unlocked-level count, which defaults to 1, then
 * decides which locks hide and how far the list scrolls. Buttons call GotoCarSelection, which only
 * passes unlocked levels on to ball selection.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelectionManager : MonoBehaviour
{

	public static LevelSelectionManager Instance;
	public GameObject Levelsobj;
	public static int lvlNumber; 	
	public List<GameObject> Allevels;
	public List<GameObject> Lockobj;
    public static int UnlockedLvlNumbr;
	/// <summary>
	/// Not read here; GotoCarSelection's parameter of the same name hides it.
	/// </summary>
	int     LevelNo=1;
	void Awake()
	{
		Instance=this;
	}
	void Start ()
	{
		// The labels take the child's name from character 5 on, so a child named "Level12" shows
		// "Level 12".
		foreach(Transform lvlsinfo in Levelsobj.transform)
		{
			Allevels.Add(lvlsinfo.gameObject);
			if(lvlsinfo.transform.Find("Levelnumber") && lvlsinfo.transform.Find("Levelnumber").GetComponentInChildren<Text>())
			{
				lvlsinfo.transform.Find("Levelnumber").GetComponentInChildren<Text>().text="Level "+lvlsinfo.name.Substring(5);
			}
			if(lvlsinfo.transform.Find("Lock"))
			{
				Lockobj.Add(lvlsinfo.transform.Find("Lock").gameObject);
			}
		}
				
		// The first run stores 1, so level 1 is always open.
		if(!PlayerPrefs.HasKey(StaticVariables.prefs_Lvls))
		{
			PlayerPrefs.SetInt(StaticVariables.prefs_Lvls,1);
		}
		UnlockedLvlNumbr = PlayerPrefs.GetInt(StaticVariables.prefs_Lvls);
		CheckLocksLevels();
	}	
		
		
	/// <summary>
	/// Lock i hides when i is below the stored count, so with a stored count of 3, locks 0 to 2
	/// hide and the rest show. The lock order is the order of Levelsobj's children.
	/// </summary>
	public void CheckLocksLevels()
	{
		for (int i=0;i<Lockobj.Count;i++)
		{
			if(i<=PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)-1)
			{
                Lockobj[i].gameObject.SetActive(false);
                
            }
			else if (i > PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)-1)
			{
                Lockobj[i].gameObject.SetActive(true);
            }
		}
		print("Unlocklvls "+PlayerPrefs.GetInt(StaticVariables.prefs_Lvls));
        HighLight();
	}
	
	//Should be call on button
	public void GotoCarSelection(int LevelNo)
	{
		// Locked levels are ignored silently, and only unlocked ones open ball selection.
		if(LevelNo<=PlayerPrefs.GetInt(StaticVariables.prefs_Lvls))
		{
			StaticVariables.my_levelSelected=LevelNo;
			MenuManager.Instance.BallSelect_Come ();
			Debug.Log("selected level::"+StaticVariables.my_levelSelected);
		}
	}

    /// <summary>
    /// Scrolls the list to show the row of the highest unlocked level, three levels per row. For
    /// example, 5 moves to y -1960. Counts above 20 leave the list where it is. It uses
    /// UnlockedLvlNumbr as read in Start.
    /// </summary>
    public void HighLight()
    {
	   if(MenuManager.Is_LevelSelPage)
        {	
            if(UnlockedLvlNumbr<=3)
            {                           
                iTween.MoveTo(Levelsobj.gameObject, iTween.Hash("x",0, "y", -1020, "time", 1, "islocal", true, "delay", 0.2f, "easetype", iTween.EaseType.linear));   
            }
            else if (UnlockedLvlNumbr >=4 && UnlockedLvlNumbr <= 6 )
            {
	            iTween.MoveTo(Levelsobj.gameObject, iTween.Hash("x",0, "y", -1960, "time", 1, "islocal", true, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            }
            else if (UnlockedLvlNumbr >=7 && UnlockedLvlNumbr <= 9 )
            {
                iTween.MoveTo(Levelsobj.gameObject, iTween.Hash("x",0, "y", -2920, "time", 1, "islocal", true, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            }
            else if (UnlockedLvlNumbr >=10 && UnlockedLvlNumbr <= 12 )
            {
                iTween.MoveTo(Levelsobj.gameObject, iTween.Hash("x",0, "y", -3870, "time", 1, "islocal", true, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            }
            else if (UnlockedLvlNumbr >=13 && UnlockedLvlNumbr <= 15 )
            {
                iTween.MoveTo(Levelsobj.gameObject, iTween.Hash("x",0, "y", -4820, "time", 1, "islocal", true, "delay", 0.21f, "easetype", iTween.EaseType.linear));
            }
            else if (UnlockedLvlNumbr >=16 && UnlockedLvlNumbr <= 18 )
            {
                iTween.MoveTo(Levelsobj.gameObject, iTween.Hash("x",0, "y", -5770, "time", 1, "islocal", true, "delay", 0.21f, "easetype", iTween.EaseType.linear));
            }
            else if (UnlockedLvlNumbr >=19 && UnlockedLvlNumbr <= 20 )
            {
                iTween.MoveTo(Levelsobj.gameObject, iTween.Hash("x",0, "y", -6400, "time", 1, "islocal", true, "delay", 0.21f, "easetype", iTween.EaseType.linear));
            }                  
        }
    }
}
