/*
 * Runs the main menu as a state machine on windowMode: 0 is the main page, 1 mouse settings, 2
 * credits, 3 a one-second wait before loading a scene and 4 the level choice. OnGUI draws the
 * current page and switches modes on button presses. Update fades the menu in and, in mode 3,
 * loads the Settings, game or game2 scene chosen by goSettings and isLoadOne. Mouse settings pass
 * through MyConfig, whose stored values are loaded at start.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {

public GUISkin mySkin;
public GUISkin secondSkin;
public GUISkin levelOneSkin;
public GUISkin levelTwoSkin;
public GUISkin levelBonusSkin;
private Color myColor;
public AudioSource klickSound;
public Texture forestTex;

private float counter;
private float startCounter;
private int windowMode;
private MyConfig myConfig = new MyConfig();

private string isMouseInvert_str;
private bool isMouseInvert;
private float mouseSensitivity;
private bool isLoadOne = true;
private bool isLoadBonus;
private bool goSettings;
	
	void Start () {
		goSettings = false;
		isLoadBonus = false;
 		Screen.lockCursor= false;
		myConfig.LoadMySettings();
		Screen.showCursor= true;
 		myColor = GUI.color;
		// Starting at -1 keeps alpha at or below zero for the first second, so the menu fades in
		// only during the next second.
		startCounter = -1;
		counter = 0;
		windowMode = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
 			 {
    			Application.Quit();
 			 }
		
		if (startCounter < 1f) {
			startCounter += 1 * Time.deltaTime;
			myColor.a = startCounter;
		}else {
			myColor.a = 1f;
		}
		
		if (windowMode == 3) {
			counter +=1 * Time.deltaTime;
			// The scene loads once a second has passed in mode 3; goSettings takes priority over
			// the level choice.
			if(counter >1){
				if(goSettings){
					Application.LoadLevel("Settings");
				}else if(isLoadOne) {
					Application.LoadLevel("game");
				} else {
					Application.LoadLevel("game2");
				}
			}
		}
		
	}
	void ReadMySetting () {
		mouseSensitivity = myConfig.MouseSpeed;
		isMouseInvert = myConfig.IsMouseInvert_bool;
		// Toggling twice leaves isMouseInvert as read but sets the button label to match it.
		ChangeMouseInvert();
		ChangeMouseInvert();
	}
	
	void SaveMySetting() {
		myConfig.IsMouseInvert_bool = isMouseInvert;
		myConfig.MouseSpeed= mouseSensitivity;
		myConfig.SaveMySettings();
	}
	
	/// <summary>
	/// Flips the flag and keeps the button text in step with it.
	/// </summary>
	void ChangeMouseInvert () {
		if(isMouseInvert){
			isMouseInvert = false;
			isMouseInvert_str = "Invert Mouse (OFF)";
		}else{
			isMouseInvert = true;
			isMouseInvert_str = "Invert Mouse (ON)";
		}
		
	}
	
	
	void OnGUI () {
		GUI.color = myColor;
		GUI.skin = mySkin;
		switch (windowMode) {
			case 0:
			
				if (GUI.Button(new Rect(Screen.width-120, Screen.height-50,120,50), "Credits")) {
					windowMode =2;
					klickSound.Play();
				}
			
				GUI.DrawTexture(new Rect(Screen.width/2-100,Screen.height * 0.2f,200,50), forestTex);
	
				if (GUI.Button (new Rect((Screen.width/12)*5, Screen.height * 0.4f, Screen.width/6,60), "Start")) {
					// Start only opens the level choice; loading begins from mode 4.
					windowMode = 4;
					klickSound.Play();
				}
			
				if (GUI.Button (new Rect((Screen.width/12)*5, Screen.height * 0.55f, Screen.width/6,60), "Settings")) {
					klickSound.Play();
					windowMode =3;
					// Settings goes straight to the wait; goSettings makes Update load the
					// Settings scene instead of a level.
					goSettings = true;
				}
				if (GUI.Button (new Rect((Screen.width/12)*5, Screen.height * 0.7f, Screen.width/6,60), "Exit")) {
					klickSound.Play();
					Application.Quit();
				}
				if (GUI.Button (new Rect((Screen.width/12)*5, Screen.height * 0.85f, Screen.width/6,60), "Mouse")) {
					// Copies the stored settings into the page first, so Back drops edits on the
					// next opening and Save writes them.
					ReadMySetting();
					windowMode = 1;
					klickSound.Play();
				}
				
			break;
			
		case 1:
			// Settings Menu
				GUI.skin = secondSkin;
			
			if(GUI.Button(new Rect( Screen.width/2-100, (Screen.height/36) *14,200, 40),isMouseInvert_str)){
				ChangeMouseInvert();
				klickSound.Play();
			}
				GUI.Label(new Rect( Screen.width/2-100, (Screen.height/36) *18,200, 20), "Mouse Sensitivity "+mouseSensitivity);
				mouseSensitivity =  GUI.HorizontalSlider(new Rect(Screen.width/2-60, (Screen.height/36) *18+30,120,50), mouseSensitivity, 1,20);
			// Drops the fraction so sensitivity stays whole; for example, 7.6 becomes 7.
			if(mouseSensitivity%1 != 0){
				mouseSensitivity -= mouseSensitivity%1;
			}
			
				GUI.skin = mySkin;
				
			
			if(GUI.Button(new Rect( (Screen.width/6) *2, Screen.height/2+75,Screen.width/6, 40), "Back")){
				windowMode=0;
				klickSound.Play();
			}
			if(GUI.Button(new Rect( (Screen.width/6) *3, Screen.height/2+75,Screen.width/6, 40), "Save")){
				windowMode=0;
				SaveMySetting();
				klickSound.Play();
			}
			
			break;
			
		case 2:
			//Credits
		
			GUI.Label( new Rect(0, (Screen.height/36)*12, Screen.width, Screen.height/2), "Created by");
			GUI.Label( new Rect(0, (Screen.height/36)*14, Screen.width, Screen.height/2), "Sam Example, Germany");
			GUI.Label( new Rect(0, (Screen.height/36)*16, Screen.width, Screen.height/2), "contact@studio.example");
			GUI.Label( new Rect(0, (Screen.height/36)*18, Screen.width, Screen.height/2), "www.studio.example");
			
			if(GUI.Button(new Rect( (Screen.width/12) *5, Screen.height/36*23,Screen.width/6, 40), "Back")){
				windowMode=0;
				klickSound.Play();
			}
			break;
		
		// Mode 3 draws nothing; Update handles the wait and the load.
		case 3:
			//Lade
			break;
			
		case 4:
			GUI.skin = levelOneSkin;
			
			// The button has no text; levelOneSkin supplies its look.
			if(GUI.Button( new Rect(Screen.width/2-225, Screen.height/36*23 - 145, 200, 120), "")){
				windowMode = 3;
				isLoadOne = true;
				klickSound.Play();
				Screen.showCursor = false;
			}
			
			GUI.skin = levelTwoSkin;
			
			if(GUI.Button( new Rect(Screen.width/2+25, Screen.height/36*23 - 145, 200, 120), "")){
				windowMode = 3;
				isLoadOne = false;
				klickSound.Play();
				Screen.showCursor = false;
			}
			GUI.skin = mySkin;
			if(GUI.Button(new Rect( Screen.width/12*5, Screen.height/36*23, Screen.width/6, 40), "Back")){
				windowMode = 0;
				klickSound.Play();
			}
			
			break;
	}
		
		
	}
}
