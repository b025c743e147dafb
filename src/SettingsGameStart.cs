/*
 * Applies the saved settings when a game scene starts (ambient grey, flashlight intensity and
 * grass distance) and destroys every fog entry when fog is turned off.
 */
using UnityEngine;

public class SettingsGameStart : MonoBehaviour {

public Object[]	fog = new Object[3];
public Light flashlight;
public Terrain terrain;
	private SettingsData settingsData = new SettingsData();
	// Use this for initialization
	void Start () {
		
		settingsData.LoadAll();
		float ambilight = settingsData.AmbientLight;
		RenderSettings.ambientLight = new Color(ambilight,ambilight,ambilight);
		flashlight.intensity = settingsData.Flashlight;
		terrain.detailObjectDistance = settingsData.DetailDist;
		
		if(settingsData.FogDisable == 1){
			int i = fog.Length;
			while( i >0){
				i-=1;
				Destroy(fog[i]);
			}	
		}
		
	}
}
