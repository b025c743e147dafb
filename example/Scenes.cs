/*
 * Builds each scene as a list of objects whose components and links are set in code. Build starts
 * a fresh list in a static field, one builder fills it through Add, and an unknown level name
 * gives null, which Host.Load reports as an error. Both game levels share Level for the player,
 * settings, lamp, terrain and fog, then add their own objects. The order of the Add calls is the
 * order in which the host later messages the objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The four scenes, built in code and wired as the editor would wire them.
/// </summary>
public static class Scenes {
	
	/// <summary>
	/// Only meaningful during one Build; each call replaces it and leaves the returned list to the
	/// caller.
	/// </summary>
	static List<GameObject> scene;
	
	public static List<GameObject> Build (string level) {
		scene = new List<GameObject>();
		switch (level) {
			case "menu": Menu(); break;
			case "Settings": Settings(); break;
			case "game": Game(); break;
			case "game2": Game2(); break;
			default: return null;
		}
		return scene;
	}
	
	static GameObject Add (string name, float x = 0, float z = 0) {
		GameObject gameObject = new GameObject(name);
		// Every object stands at y 0; x and z place it on the ground.
		gameObject.transform.position = new Vector3(x, 0, z);
		scene.Add(gameObject);
		return gameObject;
	}
	
	static AudioSource Sound (GameObject gameObject, string clip) {
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}
	
	static GUISkin Skin (string name) {
		return new GUISkin { name = name };
	}
	
	static AudioClip[] Clips (string name) {
		// Six clips named name1 to name6, e.g. grass1 to grass6; the log prefix "sound Player:
		// grass" matches any of them.
		return Enumerable.Range(1, 6).Select(i => new AudioClip { name = name + i }).ToArray();
	}
	
	static void Menu () {
		GameObject gameObject = Add("Menu");
		mainMenu menu = gameObject.AddComponent<mainMenu>();
		menu.mySkin = Skin("main");
		menu.secondSkin = Skin("second");
		menu.levelOneSkin = Skin("levelOne");
		menu.levelTwoSkin = Skin("levelTwo");
		menu.levelBonusSkin = Skin("levelBonus");
		menu.klickSound = Sound(gameObject, "click");
		menu.forestTex = new Texture { name = "logo" };
	}
	
	static void Settings () {
		SettingsMenu menu = Add("Settings").AddComponent<SettingsMenu>();
		menu.skin1 = Skin("settings");
		// The Settings scene has its own lamp, terrain and fog, so the menu can show changes on
		// them at once.
		menu.flashlight = Add("Flashlight").AddComponent<Light>();
		menu.terrain = Add("Terrain").AddComponent<Terrain>();
		menu.fogRenderer = Add("Fog").AddComponent<ParticleRenderer>();
		menu.klickSound = Sound(menu.gameObject, "click");
	}
	
	// What both levels share: the player, the lamp, the terrain, the fog and the saved settings.
	static walk Level () {
		GameObject player = Add("Player");
		walk myWalk = player.AddComponent<walk>();
		myWalk.playerMove = player.AddComponent<CharacterMotor>();
		myWalk.playerController = player.AddComponent<CharacterController>();
		// Starts grounded; the CharacterMotor here moves nothing, and the tests steer the player
		// through this controller's velocity.
		myWalk.playerController.isGrounded = true;
		player.AddComponent<Items>();
		myWalk.atmen = Sound(player, "breath");
		myWalk.laufen = player.AddComponent<AudioSource>();
		myWalk.walkingSound = Clips("grass");
		myWalk.walkingWoodSound = Clips("wood");
		myWalk.walkingWaterSound = Clips("water");
		SettingsGameStart settings = Add("Settings").AddComponent<SettingsGameStart>();
		settings.flashlight = Add("Flashlight").AddComponent<Light>();
		// The lamp's Transform, whose localRotation.x the tests read as its sway.
		myWalk.lightTransform = settings.flashlight.transform;
		settings.terrain = Add("Terrain").AddComponent<Terrain>();
		// Three plain objects; the tests expect all of them gone from a level loaded with empty
		// PlayerPrefs.
		settings.fog = new Object[] { Add("Fog1"), Add("Fog2"), Add("Fog3") };
		return myWalk;
	}
	
	static void Game () {
		walk myWalk = Level();
		Items items = myWalk.gameObject.GetComponent<Items>();
		string[] areas = { "Wood", "Water" };
		for (int i = 0; i < areas.Length; i++) {
			WalkSound area = Add(areas[i]).AddComponent<WalkSound>();
			area.myWalk = myWalk;
			// Wood gets mode 1, Water mode 2.
			area.mode = i + 1;
		}
		// 30 units from the player, who starts at the origin.
		AIGhost ghost = Add("Ghost", 0, 30).AddComponent<AIGhost>();
		ghost.player = myWalk.transform;
		string[] names = { "Diesel", "Oil", "Keys", "Doll", "Paper" };
		for (int i = 0; i < names.Length; i++) {
			// Item i sits at x 10·i, z 10, so Doll (itemId 3) is at x 30; the array index is also
			// the itemId.
			GameObject trigger = Add(names[i], 10 * i, 10);
			pickUpItem item = trigger.AddComponent<pickUpItem>();
			item.ghost = ghost;
			item.myItems = items;
			item.itemId = i;
			item.mySkin = Skin("item");
			item.objektRender = trigger.AddComponent<Renderer>();
			// The visible item is a second object, named with "Item" appended, at the same spot as
			// its trigger.
			item.myObjekt = Add(names[i] + "Item", 10 * i, 10);
			item.aufhebenSound = Sound(trigger, "pickup");
			item.schreienPuppe = Sound(trigger, "scream");
		}
		MotorBoot boat = Add("Boat", -20, 0).AddComponent<MotorBoot>();
		boat.aiGhost = ghost;
		boat.myItems = items;
		boat.mySkin = Skin("boat");
		boat.blackTexture = new Texture { name = "black" };
	}
	
	static void Game2 () {
		Level();
		GameObject ghost = Add("Ghost", 0, 30);
		TelePortAnimationScript tele = ghost.AddComponent<TelePortAnimationScript>();
		tele.ghost = ghost.transform;
		tele.boomSound = Sound(ghost, "boom");
		tele.rauschenSound = Sound(ghost, "noise");
		// PosA to PosE stand at x 20, 40, 60, 80 and 100, all at z 40: IndexOf gives 0 for A, so A
		// lands at 20.
		Transform[] points = "ABCDE".Select(c => Add("Pos" + c, 20 * ("ABCDE".IndexOf(c) + 1), 40).transform).ToArray();
		tele.posA = points[0];
		tele.posB = points[1];
		tele.posC = points[2];
		tele.posD = points[3];
		tele.posE = points[4];
		for (int i = 1; i <= 5; i++) {
			// Crystals get no links; their counts live in DiamondTrigger's static fields.
			Add("Crystal" + i).AddComponent<DiamondTrigger>();
		}
		foreach (char c in "ABCDE") {
			GameObject spot = Add("Spot" + c);
			PlaceDiamondA place = spot.AddComponent<PlaceDiamondA>();
			place.myAudio = Sound(spot, "place");
			place.objektRender = spot.AddComponent<Renderer>();
			// The crystal shown on the spot, with its own Renderer.
			place.myDiamond = Add("Spot" + c + "Crystal");
			place.myDiamond.AddComponent<Renderer>();
			place.telescript = tele;
			place.mySkin = Skin("crystal");
		}
	}
}
