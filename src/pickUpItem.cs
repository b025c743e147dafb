/*
 * Lets the player take an item inside a trigger by pressing Use while its renderer is visible. It
 * destroys the item object, records it in Items, raises the ghost's counterMode by an amount set
 * per item and plays a pickup sound. A label then fades in over two seconds and out again, showing
 * an empty box that is ticked after 0.8 seconds. counter is both the timer and the label alpha.
 */
using UnityEngine;

public class pickUpItem : MonoBehaviour {

	public AIGhost ghost;
	public Items myItems;
	public int itemId;
	public GameObject myObjekt;
	public GUISkin mySkin;
	private string endtext;
	public Renderer objektRender;
	private bool isOnTrigger;
	public AudioSource schreienPuppe;
	public AudioSource aufhebenSound;
	private string pickUpText;
	private bool firstTime;
	private bool einblenden;
	private bool bugFix;
	private float counter;
	private Color myColor;
	private bool destroyed;
	
	// Use this for initialization
	void Start () {
		// bugFix gates the pickup so it can run only once.
		bugFix =true;
		einblenden = true;
		firstTime=true;
		destroyed =false;
		myColor = GUI.color;
		counter = 0;
	}
	
	void OnTriggerEnter(){
		isOnTrigger = true;
		
	}
	
	
	 void OnTriggerExit () {
		isOnTrigger= false;
	}
	
	void IdAssign() {
		// Ids 0 to 4 are handled; any other id leaves pickUpText unset and changes no item or
		// counterMode.
		switch (itemId) {
			case 0:
				pickUpText ="Diesel";
				myItems.itemDiesel = true;
				ghost.counterMode += 150;
				break;
			case 1:
				pickUpText = "Oil";
				myItems.itemOil = true;
				ghost.counterMode += 150;
				break;
			case 2:
				pickUpText = "Keys";
				ghost.counterMode += 150;
				myItems.itemKey = true;
				break;
			case 3:
				pickUpText = "Bad Idea";
				schreienPuppe.Play();
				ghost.counterMode +=1200;
				break;
			case 4:
				pickUpText = "Useless Paper";
				ghost.counterMode+=50;
				break;
					
			
		}		
	}
	
	
	
	void Update () {
		// Once the item is taken the label's fade runs to its end, inside the trigger or not.
		if( (isOnTrigger || destroyed) && firstTime){
			if(bugFix)
			 {
				if(Input.GetButton("Use") && objektRender.isVisible)
				{
					bugFix= false;
					aufhebenSound.Play();
					destroyed=true;
					IdAssign();
					Destroy(myObjekt);
				}
				
			 }
			
			if (destroyed) {
				if(einblenden) {
					
					if(counter < 0.8f) {
						endtext="(  ) "+pickUpText;
					}else {
						endtext = "(X) "+pickUpText;
					}
					counter += 1 * Time.deltaTime;
					if(counter>2){
						einblenden = false;
					}
				} else {
					endtext = "(X) "+ pickUpText;
					counter -= 1* Time.deltaTime;
					if (counter <0) {
						// Clearing firstTime stops all further Update work for this pickup.
						firstTime=false;
					}
				}
			}
		}
	}
	
	void OnGUI () {
		if(counter >0){	
		GUI.skin = mySkin;
		myColor.a = counter;
		GUI.color = myColor;
		GUI.Label( new Rect(0, Screen.height/3, Screen.width, Screen.height/2), endtext);
		}
	}
	
}
