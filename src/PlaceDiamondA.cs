/*
 * Places a crystal when the player is in the trigger, the target renderer is visible and crystals
 * remain. It counts one down, shows the diamond, plays a sound and starts the teleport animation.
 * It then fades a progress label in and out and destroys its own object. counter is both the fade
 * timer and the label alpha.
 */
using UnityEngine;

public class PlaceDiamondA : MonoBehaviour {
	
	private DiamondTrigger diamondtrigger = new DiamondTrigger();
	public AudioSource myAudio;
	public Renderer objektRender;
	public GameObject myDiamond;
	public TelePortAnimationScript telescript;
	private float counter;
	private bool firstTime = true;
	private bool isOnTrigger;
	private bool isEventMode = false;
	private static string endText;
	private bool changeText = true;
	private bool einblenden = true;
	private Color myColor;
	public GUISkin mySkin;
	
	void Start () {
 		myColor = GUI.color;
		myDiamond.renderer.enabled = false;
		firstTime = true;
		isOnTrigger = false;
		isEventMode = false;
		changeText = true;
		einblenden = true;
	}
	
	void OnTriggerEnter () {
		isOnTrigger = true;
	}
	
	void OnTriggerExit () {
		isOnTrigger = false;
	}
	
	void Update () {
	
		if (isOnTrigger && firstTime && objektRender.isVisible && diamondtrigger.DiamondCounter > 0) {
			endText ="(" + diamondtrigger.DiamondCounter +"/"+ diamondtrigger.DiamondCounterMax + ") Mysterious Crystal";
			// Both values drop, so a label such as (3/5) built above becomes (2/4) when the text
			// is rebuilt after one second.
			diamondtrigger.DiamondCounterMax-=1;
			diamondtrigger.DiamondCounter-=1;
			isEventMode = true;
			firstTime = false;
			myAudio.Play();
			telescript.StartEvent();
			myDiamond.renderer.enabled = true;
		}
		
		if(isEventMode){
			if(changeText){
				if(1<counter){
				changeText = false;
				endText ="(" + diamondtrigger.DiamondCounter +"/"+ diamondtrigger.DiamondCounterMax + ") Mysterious Crystal";
				}
			}
			
			if(einblenden){
				if(counter < 2){
					counter += Time.deltaTime;
				}else {
					einblenden = false;
					}
				}
			else {
				if(counter>0){
					counter -= Time.deltaTime;
					}
				else {
					// Destroying the whole object also ends the OnGUI drawing.
					Destroy(transform.gameObject);
				}
			}
		} 
	}
	
	void OnGUI () {
		if(isEventMode){
		GUI.skin = mySkin;
		myColor.a = counter;
		GUI.color = myColor;
		GUI.Label( new Rect(0, Screen.height/3, Screen.width, Screen.height/2), endText);
		}
	}
}
