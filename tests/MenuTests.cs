/*
 * Checks the main menu and the settings screens by clicking points on the 800 by 600 screen and
 * reading the drawn GUI lines, the loaded level and the saved PlayerPrefs. Tests run one after
 * another, because the engine's classes keep their state in static fields and PlayerPrefs writes
 * one file in the working folder. TestBase gives every test the empty starting state and two
 * helpers shared with LevelTests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs and an empty log; the engine's state is static.
public class TestBase {
	/// <summary>
	/// xUnit builds a new test class instance for each test, so this runs before each one.
	/// </summary>
	public TestBase () {
		PlayerPrefs.DeleteAll();
		Debug.log.Clear();
	}
	
	protected static int Count (string message) {
		// Matches by prefix, so "sound Player: grass" counts grass1 to grass6.
		return Debug.log.Count(line => line.StartsWith(message));
	}
	
	protected static void Take (Host host, string item) {
		host.Command("enter " + item);
		// Use stays held for the 6 frames of "wait 0.1".
		host.Command("hold Use");
		host.Command("wait 0.1");
		host.Command("release Use");
		host.Command("exit " + item);
	}
}

public class MenuTests : TestBase {
	
	[Fact]
	public void MainMenuFadesInAndLoadsLevelsSettingsCreditsAndQuits () {
		Host host = new Host("menu");
		// The alpha prints below zero at first; the fade-in reaches 1.00 after 2.1 seconds in all.
		Assert.Contains("Button \"Start\" -", host.Command("wait 0.5"));
		Assert.Contains("Button \"Start\" 1.00", host.Command("wait 1.6"));
		// The first click opens the level choice, the second picks the first level.
		host.Command("click 400 270");
		host.Command("click 275 280");
		Assert.False(Screen.showCursor);
		host.Command("wait 0.9");
		// Still the menu after 54 frames; the level loads within the next 12.
		Assert.Equal("menu", host.level);
		host.Command("wait 0.2");
		Assert.Equal("game", host.level);
		
		host = new Host("menu");
		host.Command("click 400 270");
		// The right-hand choice starts level two.
		host.Command("click 525 280");
		host.Command("wait 1.1");
		Assert.Equal("game2", host.level);
		
		host = new Host("menu");
		host.Command("click 400 360");
		host.Command("wait 1.1");
		Assert.Equal("Settings", host.level);
		
		host = new Host("menu");
		// Credits, then back, then quit.
		host.Command("click 700 570");
		Assert.Contains("Label \"Created by\"", host.Command("wait 0.1"));
		host.Command("click 400 390");
		Assert.Contains("Button \"Start\"", host.Command("wait 0.1"));
		host.Command("click 400 450");
		Assert.True(host.quit);
		
		host = new Host("menu");
		// Escape quits from the menu.
		host.Command("key Escape");
		Assert.True(host.quit);
	}
	
	[Fact]
	public void SettingsShowDefaultsPreviewLiveAndSaveOnBack () {
		Host host = new Host("Settings");
		string screen = host.Command("wait 0.1");
		// Slider at 5 when PlayerPrefs is empty.
		Assert.Contains("Slider \"5\"", screen);
		Assert.Contains("Button \"Fog Disabled\"", screen);
		Assert.Contains("Button \"Grass Enabled\"", screen);
		// Slider, then the fog and grass toggles; each change shows at once in the scene.
		host.Command("click 450 400");
		host.Command("click 400 540");
		host.Command("click 400 460");
		screen = host.Command("wait 0.1");
		Assert.Contains("Slider \"7\"", screen);
		Assert.Contains("Button \"Fog Enabled\"", screen);
		Assert.Contains("Button \"Grass Disabled\"", screen);
		Assert.Equal(7, host.Find("Flashlight").GetComponent<Light>().intensity);
		Assert.Equal(0.2f, RenderSettings.ambientLight.r, 3);
		Assert.True(host.Find("Fog").GetComponent<ParticleRenderer>().enabled);
		Assert.Equal(0, host.Find("Terrain").GetComponent<Terrain>().detailObjectDistance);
		host.Command("click 60 580");
		// Back loads the menu in the same frame as the click and saves the values.
		Assert.Equal("menu", host.level);
		Assert.Equal(7, PlayerPrefs.GetFloat("flashlight"));
		Assert.Equal(0, PlayerPrefs.GetFloat("fog"));
		Assert.Equal(0, PlayerPrefs.GetFloat("detailDist"));
	}
	
	[Fact]
	public void LevelAppliesSavedSettingsFromTheLastStart () {
		Host host = new Host("game");
		host.Command("wait 0.1");
		// With empty PlayerPrefs a level uses ambient 0.15, detail distance 22 and no fog objects.
		Assert.Equal(0.15f, RenderSettings.ambientLight.r, 3);
		Assert.Equal(22, host.Find("Terrain").GetComponent<Terrain>().detailObjectDistance);
		Assert.DoesNotContain(host.scene, gameObject => gameObject.name.StartsWith("Fog"));
		
		host = new Host("Settings");
		host.Command("click 450 400");
		host.Command("click 400 540");
		// Escape leaves Settings; the game2 checks show the values were saved on the way out.
		host.Command("key Escape");
		host = new Host("game2");
		host.Command("wait 0.1");
		Assert.Equal(0.2f, RenderSettings.ambientLight.r, 3);
		Assert.Equal(7, host.Find("Flashlight").GetComponent<Light>().intensity);
		Assert.Equal(3, host.scene.Count(gameObject => gameObject.name.StartsWith("Fog")));
	}
	
	[Fact]
	public void MouseSettingsOpenWithSavedValuesAndSaveOnlyOnSave () {
		Host host = new Host("menu");
		// Opens the mouse settings, which start from the saved values.
		host.Command("click 400 540");
		string screen = host.Command("wait 0.1");
		Assert.Contains("Button \"Invert Mouse (OFF)\"", screen);
		Assert.Contains("Label \"Mouse Sensitivity 10\"", screen);
		host.Command("click 400 240");
		// Invert toggled, then the sensitivity slider set to 19.
		host.Command("click 459 330");
		screen = host.Command("wait 0.1");
		Assert.Contains("Button \"Invert Mouse (ON)\"", screen);
		Assert.Contains("Label \"Mouse Sensitivity 19\"", screen);
		// The next start still shows ON and 19, so this button saves.
		host.Command("click 450 390");
		Assert.Contains("Button \"Start\"", host.Command("wait 0.1"));
		
		host = new Host("menu");
		host.Command("click 400 540");
		screen = host.Command("wait 0.1");
		Assert.Contains("Button \"Invert Mouse (ON)\"", screen);
		Assert.Contains("Label \"Mouse Sensitivity 19\"", screen);
		host.Command("click 400 240");
		host.Command("click 341 330");
		// The next start still shows ON and 19, so this way out saves nothing.
		host.Command("click 300 390");
		
		host = new Host("menu");
		host.Command("click 400 540");
		screen = host.Command("wait 0.1");
		Assert.Contains("Button \"Invert Mouse (ON)\"", screen);
		Assert.Contains("Label \"Mouse Sensitivity 19\"", screen);
	}
}
