/*
 * Sets walkSoundMode to mode inside the trigger and to 0 on leaving.
 */
using UnityEngine;

public class WalkSound : MonoBehaviour {

	public walk myWalk;
	public int mode;
	
	void OnTriggerEnter (){
	
		myWalk.walkSoundMode = mode;
		
	}
	
	void OnTriggerExit (){
		myWalk.walkSoundMode = 0;
	}
	
}
