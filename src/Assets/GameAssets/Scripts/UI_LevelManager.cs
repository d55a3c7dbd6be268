/*
 * Sets which level buttons can be pressed and switches scenes by name. Start reads the
 * unlocked-level count from the base class only in the "MainMenu1" scene; each public method loads
 * one named scene or quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelManager : BHV_PlayerPrefs { 
	// Use this for initialization
	void Start () {

		// Outside this scene the named buttons would not be found, and GetComponent on a null
		// result would throw.
		if (Application.loadedLevelName == "MainMenu1") 
		{
			// With 2 unlocked, Button_lv2 is enabled and Button_lv3 disabled.
			if(getUnlockedLevels() >= 2)
			{
				GameObject.Find("Button_lv2").GetComponent<Button>().interactable = true;
			}
			else
			{
				GameObject.Find("Button_lv2").GetComponent<Button>().interactable = false;
			}
			if(getUnlockedLevels() >= 3)
			{
				GameObject.Find("Button_lv3").GetComponent<Button>().interactable = true;
			}
			else
			{
				GameObject.Find("Button_lv3").GetComponent<Button>().interactable = false;
			}
		}
	}

	
	public void loadLevelSelect(){
		Application.LoadLevel ("MainMenu1");
	}
	public void loadLevel1(){
		Application.LoadLevel ("Level1");
	}
	public void loadLevel2(){
		Application.LoadLevel ("Level2");
	}
	public void loadLevel3(){
		Application.LoadLevel ("Level3");
	}
	public void loadInfoLevel1(){
		Application.LoadLevel ("InfoLv1");
	}
	public void loadInfoLevel2(){
		Application.LoadLevel ("InfoLv2");
	}
	public void loadInfoLevel3(){
		Application.LoadLevel ("InfoLv3");
	}
	public void loadMainMenu(){
		Application.LoadLevel ("MainMenu0");
	}
	public void loadInformasi(){
		Application.LoadLevel ("Informasi");
	}
	/// <summary>
	/// Quit does nothing in the Editor.
	/// </summary>
	public void exit(){
		Application.Quit ();
	}
}
