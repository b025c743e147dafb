/*
 * Holds five graphics settings in memory, writes them to PlayerPrefs under fixed keys in SaveAll
 * and reads them back in LoadAll, which falls back to defaults when the stored values look unset.
 */
using UnityEngine;

public class SettingsData : MonoBehaviour
{
	
	private float fogDisable;
	private float detailDen;
	private float detailDist;
	private float ambientLight;
	private float flashlight;
	
	public void SaveAll(){
		PlayerPrefs.SetFloat("ambientLight",ambientLight);
		PlayerPrefs.SetFloat("flashlight", flashlight);
		PlayerPrefs.SetFloat("detailDist",detailDist);
		// Stored under the key fog; the settings scripts treat 1 as fog off and 0 as fog on.
		PlayerPrefs.SetFloat("fog", fogDisable);
		PlayerPrefs.SetFloat("detailDen",detailDen);
		
	}
	
	public void LoadAll() {
		
		fogDisable = PlayerPrefs.GetFloat("fog");
		detailDen = PlayerPrefs.GetFloat("detailDen");
		detailDist = PlayerPrefs.GetFloat("detailDist");
		ambientLight = PlayerPrefs.GetFloat("ambientLight");
		flashlight = PlayerPrefs.GetFloat("flashlight");
		
		
		
		
		
		// PlayerPrefs yields 0 for missing keys, so a zero light value counts as unset; detail
		// density keeps whatever was read.
		if ( ambientLight ==0 || flashlight == 0) {
			
			flashlight = 5;
			ambientLight = 0.15f;
			
			detailDist = 22;
			fogDisable = 1;
		}
		
		
	}
	
	
	public float FogDisable {
		get {return fogDisable;}
		set {fogDisable = value;}
		
	}
	
	public float DetailDen {
		get {return detailDen;}
		set {detailDen = value;}
		
	}
	public float DetailDist {
		get {return detailDist;}
		set {detailDist = value;}
		}
	public float AmbientLight {
		get {return ambientLight;}
		set {ambientLight = value;}
	}
	public float Flashlight {
		get {return flashlight;}
		set {flashlight = value;}
	}
	
}
