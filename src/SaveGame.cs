/*
 * Holds progress and settings in static fields, so every SaveGame instance reads and writes the
 * same values, and mirrors them to PlayerPrefs. Each level Save method sets its flag to 33 and
 * writes it, while LoadAll reads every key back and fills in defaults.
 */
using UnityEngine;

public class SaveGame {

	static int levelTwo;
	static int levelBonus;
	static int levelEnd;
	static int invertMouse;
	static int levelBonus_playable;
	static int completed;
	static bool doDay;
	static float sensitivity;

	/// <summary>
	/// Kept only in memory; no method here persists it.
	/// </summary>
	public bool DoDay{
		set{doDay = value;}
		get{return doDay;}
	}

	public int LevelTwo{
		set{levelTwo = value;}
		get{return levelTwo;}
	}
	public int LevelBonus{
		set{levelBonus = value;}
		get{return levelBonus;}
	}
	public int LevelBonus_playable{
		set{levelBonus_playable = value;}
		get{return levelBonus_playable;}
	}
	public int LevelEnd{
		set{levelEnd = value;}
		get{return levelEnd;}
	}
	public int InvertMouse{
		set{invertMouse = value;}
		get{return invertMouse;}
	}
	public int Completed{
		set{completed = value;}
		get{return completed;}
	}
	public float Sensitivity{
		set{sensitivity = value;}
		get{return sensitivity;}
	}

	//set saves
	public void SaveCompleted(){
		// 33 is the value SaveMe compares against to skip rewriting a flag.
		completed = 33; 
		PlayerPrefs.SetInt("completed", completed);
	}
	public void SaveBonus_playable(){
		levelBonus_playable = 33;
		PlayerPrefs.SetInt("level_Bonus_playable", levelBonus_playable);
	}
	public void SaveTwo(){
		levelTwo = 33;
		PlayerPrefs.SetInt("level_Two", levelTwo);
	}
	public void SaveBonus(){
		levelBonus = 33;
		PlayerPrefs.SetInt("level_Bonus", levelBonus);
	}
	public void SaveEnd(){
		levelEnd = 33;
		PlayerPrefs.SetInt("level_End", levelEnd);
	}
	public void SaveSettings(){
		PlayerPrefs.SetInt("invert_Mouse", invertMouse);
		PlayerPrefs.SetFloat("sensitivity", sensitivity);
	}
	//load settings an levels
	public void LoadAll(){
		// PlayerPrefs returns 0 for a missing key, so a fresh install loads every flag as 0.
		completed = PlayerPrefs.GetInt("completed");
		levelTwo = PlayerPrefs.GetInt("level_Two");
		levelBonus = PlayerPrefs.GetInt("level_Bonus");
		levelEnd = PlayerPrefs.GetInt("level_End");
		levelBonus_playable = PlayerPrefs.GetInt("level_Bonus_playable");
		invertMouse = PlayerPrefs.GetInt("invert_Mouse");
		sensitivity = PlayerPrefs.GetFloat("sensitivity");
		// Stored values below 3 are raised to 3, e.g. a missing key's 0 becomes 3.
		if (invertMouse < 3) {
				invertMouse = 3;	
		}
		// Sensitivity under 1, including a missing key's 0, resets to 10.
		if (sensitivity < 1) {
			sensitivity = 10;
		}
	}

}
