/*
 * Runs a trigger zone that checks the collected fuel items on entry. With oil and diesel it sends
 * the ghost into escape mode, fades a black texture in and loads the game2 scene after two
 * seconds. Otherwise it fades a message naming the missing items in over two seconds and back out.
 * Update advances counter, which doubles as the GUI alpha that OnGUI draws with.
 */
using UnityEngine;

public class MotorBoot : MonoBehaviour {
	
	public AIGhost aiGhost;
	public Items myItems;
	public GUISkin mySkin;
	private float counter;
	private Color myColor;
	private string ausgabe;
	private bool myEvent;
	public Texture blackTexture;
	private bool winGame;
	private bool youWin;
	private bool einblenden;
	
	// Use this for initialization
	void Start () {
		myColor = GUI.color;
		einblenden = true;
		counter = 0;
		myEvent = false;
		youWin = false;
	}
	
	
	void Update () {
		
		if (winGame) {
			aiGhost.StartEscapeMode();
			counter += Time.deltaTime;
			if( counter > 2){
				Application.LoadLevel("game2");
			}
			
			// Alpha follows elapsed time, so the overlay reaches full opacity at one second, a
			// second before the scene switches.
			myColor.a = counter;
			
		} else if (!youWin){
			
			if (myEvent) {
				if (einblenden) {
				counter += 1 * Time.deltaTime;
					if (counter > 2) {
						if (winGame){
							youWin = true;
							myEvent = false;
						} else {
							einblenden = false;
						}
					}
				}
				else {
				counter -= 1 * Time.deltaTime;
					if (counter < 0) {
						myEvent = false;
						einblenden = true;
						}
					}
			myColor.a = counter;
			}
		}
	}
	
	void OnTriggerEnter() {
		// The item check runs before myEvent is set, so ausgabe or winGame is already set when
		// OnGUI first draws.
		ItemPruefen();
		myEvent = true;
	}
	
	void ItemPruefen(){
		if (myItems.itemOil && myItems.itemDiesel) {
			winGame = true;
		} else if (myItems.itemOil && !myItems.itemDiesel) {
			ausgabe = "I need Diesel";
		} else if (!myItems.itemOil && myItems.itemDiesel) {
			ausgabe = "I need OIL";
		} else if (!myItems.itemOil && !myItems.itemDiesel) {
		 ausgabe = "I need Oil and Diesel";
		}
	}
	
	void OnGUI () {
		if (myEvent && !winGame) {
			GUI.skin = mySkin;
			GUI.color = myColor;
			GUI.Label( new Rect(0,0,Screen.width,Screen.height), ausgabe);
		}
		if(winGame) {
			GUI.skin = mySkin;
			GUI.color = myColor;
			GUI.DrawTexture( new Rect(0,0,Screen.width,Screen.height),blackTexture, ScaleMode.StretchToFill, true);
						
		}
		
	}
	
}
