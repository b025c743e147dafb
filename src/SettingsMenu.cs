/*
 * Runs the settings scene. OnGUI offers a brightness slider and fog and grass toggles. Update
 * applies them live to the fog renderer, flashlight, terrain and ambient light. GoBack stores them
 * through SettingsData and loads scene 0. Ambient light is never edited directly; it is derived
 * from brightness.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour {
	
	public GUISkin skin1;
	public Light flashlight;
	public Terrain terrain;
	public AudioSource klickSound;
	private string fogText = "Fog Disabled";
	private string grassText = "Grass Disabled";
	private bool enableFog;
	private bool enableGrass;
	private float grassDistance;
	private float brightness;
	private float clr;
	public ParticleRenderer fogRenderer;
	private SettingsData settingsData = new SettingsData();
	
	// Use this for initialization
	void Start () {
		
		settingsData.LoadAll();
		grassDistance = settingsData.DetailDist;
		brightness = settingsData.Flashlight;
		clr = settingsData.AmbientLight;
		SetClr();
		
		if (settingsData.FogDisable == 1){
			enableFog = false;
		}else{
			enableFog = true;
		}
		
		// Grass counts as on whenever a nonzero draw distance was saved.
		if (settingsData.DetailDist == 0){
			enableGrass = false;
		} else {
			enableGrass = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			GoBack();
		}
		SetClr();
		fogRenderer.enabled = enableFog;
		flashlight.intensity = brightness;
		if(enableGrass){
			// Grass has only two states, so the distance becomes 22 or 0 whatever value was
			// stored.
			grassDistance = 22;
		} else {
			grassDistance = 0;
		}
		terrain.detailObjectDistance = grassDistance;
		flashlight.intensity = brightness;
		RenderSettings.ambientLight = new Color(clr,clr,clr);
		
		if (enableFog) {
		fogText = "Fog Enabled";
		} else {
		fogText = "Fog Disabled";
		}
		if(enableGrass){
			grassText ="Grass Enabled";
		}else {
			grassText = "Grass Disabled";
		}
		
	}
	
	void OnGUI () {
		GUI.skin = skin1;
		
		if (GUI.Button( new Rect(0, Screen.height -40, 120,40), "Back")) {
			GoBack();
			klickSound.Play();
		}
		
		GUI.Label (new Rect (Screen.width/2-100,Screen.height - 250, 200,30), "Brightness");
		brightness = GUI.HorizontalSlider( new Rect(Screen.width * 0.5f -100, Screen.height-220,200,50), brightness, 4, 8);
		
		if (GUI.Button( new Rect(Screen.width * 0.5f -100, Screen.height-80, 200, 40), fogText)) {
			enableFog = !enableFog;
			klickSound.Play();
		
		}
		
		if (GUI.Button( new Rect(Screen.width *0.5f -100, Screen.height-160,200,40),grassText)) {
			enableGrass = !enableGrass;
			klickSound.Play();
		}
		
	}
	void SetClr() {
		// Maps brightness linearly to an ambient grey: 5 gives 0.1, and the slider ends 4 and 8
		// give 0.05 and 0.25.
		clr = ((brightness-5) / 5) * 0.25f +0.1f;
	}
	
	
	void GoBack() {
		settingsData.Flashlight = brightness;
		// Recomputed so the saved ambient value matches the final slider position.
		SetClr();
		settingsData.AmbientLight = clr;
		settingsData.DetailDist = grassDistance;
		if(enableFog){
			settingsData.FogDisable = 0;
		} else {
			settingsData.FogDisable = 1;
		}
		settingsData.SaveAll();
		Application.LoadLevel(0);
	}
}
