/*
 * Keeps mouse sensitivity and the invert flag in static fields shared by every instance, and saves
 * or loads them through PlayerPrefs, storing the flag as 0 or 1.
 */
using UnityEngine;

public class MyConfig : MonoBehaviour {
	
	private static float mouseSpeed;
	private static bool isMouseInvert;
	
	
	public float MouseSpeed{
		get{ return mouseSpeed;}
		set{mouseSpeed = value;}
	}
	public bool IsMouseInvert_bool {
		get { return isMouseInvert;}
		set{isMouseInvert = value;}
	}
	
	public void SaveMySettings(){
		PlayerPrefs.SetFloat("mouseSensitivty", mouseSpeed);
		 if(!isMouseInvert){
			PlayerPrefs.SetInt("isMouseInvert", 0);
		}else{
			PlayerPrefs.SetInt("isMouseInvert", 1);
		}
	}
	
	public void LoadMySettings(){
		mouseSpeed = PlayerPrefs.GetFloat("mouseSensitivty");
		if(PlayerPrefs.GetInt("isMouseInvert") == 0){
			isMouseInvert = false;
		} else {
			isMouseInvert = true;
		}
		ifNull();
	}
	public void ifNull(){
		// A sensitivity of 0, which PlayerPrefs returns when nothing is stored, resets both
		// settings to defaults.
		if(mouseSpeed == 0){
			mouseSpeed = 10;
			isMouseInvert = false;
		}
	}
}
