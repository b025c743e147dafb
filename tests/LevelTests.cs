/*
 * Plays the two game levels through typed commands and checks results in three places: components
 * read directly, GUI lines returned by Command, and log lines counted with Count, where each
 * AudioSource.Play logs "sound <object>: <clip>". Timings are frames at 60 a second, so "wait 1.3"
 * is 78 frames. DiamondTrigger keeps its counts in static fields, which is why Level2 resets them
 * before building the level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : TestBase {
	
	static float LampX (Host host) {
		// The lamp's tilt; the player's walk script holds this same Transform.
		return host.Find("Flashlight").transform.localRotation.x;
	}
	
	[Fact]
	public void WalkingStepsSprintsTiresSwaysTheLampAndJumps () {
		Host host = new Host("game");
		CharacterMotor motor = host.Find("Player").GetComponent<CharacterMotor>();
		// Reaches CharacterController.velocity, the first component with that member.
		host.Command("set Player velocity 0 0 3");
		host.Command("wait 1.3");
		Assert.Equal(2, Count("sound Player: grass"));
		host.Command("hold Run");
		host.Command("wait 1.3");
		// Three more steps in the same 78 frames once Run is held.
		Assert.Equal(5, Count("sound Player: grass"));
		Assert.Equal(5, motor.movement.maxForwardSpeed);
		Assert.True(LampX(host) > 0.37f);
		// After 1140 more frames of running, the speeds drop back, breathing becomes audible and
		// the lamp stops swaying.
		host.Command("wait 19");
		Assert.Equal(3, motor.movement.maxForwardSpeed);
		Assert.Equal(2.5f, motor.movement.maxSidewaysSpeed);
		Assert.True(host.Find("Player").GetComponent<walk>().atmen.volume > 0.1f);
		Assert.Equal(0, LampX(host));
		
		host.Command("set Player velocity 0 0 0");
		host.Command("hold Jump");
		// Cleared so the count below covers only the jump's single frame.
		Debug.log.Clear();
		host.Command("wait 0.017");
		host.Command("release Jump");
		// Standing still, the one grass sound comes from the jump.
		Assert.Equal(1, Count("sound Player: grass"));
		
		host.Command("set Player velocity 0 0 3");
		// OnTriggerEnter on WalkSound mode 1 switches the steps to wood until exit.
		host.Command("enter Wood");
		host.Command("wait 1.3");
		Assert.Equal(2, Count("sound Player: wood"));
		host.Command("exit Wood");
		host.Command("enter Water");
		host.Command("wait 1.3");
		Assert.Equal(2, Count("sound Player: water"));
		host.Command("exit Water");
		host.Command("wait 1.3");
		Assert.Equal(3, Count("sound Player: grass"));
	}
	
	[Fact]
	public void PickupTakesTheItemOnlyInsideWhileVisibleAndFadesItsLabel () {
		Host host = new Host("game");
		AIGhost ghost = host.Find("Ghost").GetComponent<AIGhost>();
		host.Command("enter Diesel");
		host.Command("hold Use");
		// While Use is held inside the trigger, the label shows the item unchecked, and the pickup
		// happens within these 30 frames.
		Assert.Contains("Label \"(  ) Diesel\"", host.Command("wait 0.5"));
		host.Command("release Use");
		host.Command("exit Diesel");
		Assert.DoesNotContain(host.scene, gameObject => gameObject.name == "DieselItem");
		Assert.Equal(1, Count("sound Diesel: pickup"));
		Assert.True(host.Find("Player").GetComponent<Items>().itemDiesel);
		// 150 for the item, less at most 50 for 30 frames at 100 a second.
		Assert.True(ghost.counterMode > 90);
		Assert.Contains("Label \"(X) Diesel\"", host.Command("wait 0.5"));
		Assert.Contains("Label \"(X) Diesel\" 0.5", host.Command("wait 2.5"));
		Assert.DoesNotContain("Diesel", host.Command("wait 1"));
		
		Take(host, "Doll");
		Assert.Equal(1, Count("sound Doll: scream"));
		Assert.True(ghost.counterMode > 1100);
		// Oil is left before Use is pressed and Keys is not visible, so neither is taken.
		host.Command("enter Oil");
		host.Command("exit Oil");
		host.Command("hold Use");
		host.Command("set Keys isVisible false");
		host.Command("enter Keys");
		host.Command("wait 0.1");
		Assert.Contains(host.scene, gameObject => gameObject.name == "OilItem");
		Assert.Contains(host.scene, gameObject => gameObject.name == "KeysItem");
	}
	
	[Fact]
	public void BoatNamesTheMissingFuelOrFadesOutAndLoadsLevelTwo () {
		Host host = new Host("game");
		host.Command("enter Boat");
		// Full alpha at first; the message is gone about four seconds after entering.
		Assert.Contains("Label \"I need Oil and Diesel\" 1.00", host.Command("wait 1"));
		Assert.DoesNotContain("I need", host.Command("wait 3.1"));
		Take(host, "Oil");
		host.Command("enter Boat");
		Assert.Contains("Label \"I need Diesel\"", host.Command("wait 1"));
		host.Command("wait 3.2");
		Take(host, "Diesel");
		host.Command("enter Boat");
		// The black fade is still drawn in the frame before the level changes.
		Assert.Contains("Texture \"black\" 1.", host.Command("wait 1.9"));
		Assert.Equal("game", host.level);
		host.Command("wait 0.2");
		Assert.Equal("game2", host.level);
	}
	
	[Fact]
	public void GhostHuntsWhileItsCounterLastsAndFleesOnceTheBoatLeaves () {
		Host host = new Host("game");
		Transform ghost = host.Find("Ghost").transform;
		Take(host, "Diesel");
		host.Command("wait 1.5");
		// The hunt lasts 1.5 seconds, since 150 falls by 100 a second; at 3 a second that takes
		// 4.5 from z 30, giving 25.5, where the ghost then stays.
		Assert.Equal(25.5f, ghost.position.z, 1);
		host.Command("wait 1");
		Assert.Equal(25.5f, ghost.position.z, 1);
		Take(host, "Oil");
		host.Command("wait 2");
		float hunted = ghost.position.z;
		host.Command("enter Boat");
		host.Command("wait 1");
		// One second of escape at 3 a second moves it about 3 units away from the player.
		Assert.InRange(ghost.position.z - hunted, 2.9f, 3f);
	}
	
	static List<string> TeleportRuns (Host host) {
		List<string> runs = new List<string>();
		for (int frame = 0; frame < 70; frame++) {
			host.Frame();
			string position = host.Find("Ghost").transform.position.ToString();
			// Keeps a position only when it differs from the last one, so a flicker shows as
			// alternating entries.
			if (runs.LastOrDefault() != position) {
				runs.Add(position);
			}
		}
		return runs;
	}
	
	static Host Level2 () {
		// Created only to reach the static setters, resetting counts that earlier tests changed.
		new DiamondTrigger { DiamondCounter = 0, DiamondCounterMax = 5 };
		return new Host("game2");
	}
	
	[Fact]
	public void CrystalsArePickedUpOnceAndPlacedOncePerSpot () {
		Host host = Level2();
		host.Command("enter SpotA");
		host.Command("wait 0.5");
		host.Command("exit SpotA");
		Assert.Equal(0, Count("sound SpotA"));
		host.Command("enter Crystal1");
		// The second enter counts nothing, so three crystals are carried.
		host.Command("enter Crystal1");
		host.Command("enter Crystal2");
		host.Command("enter Crystal3");
		host.Command("wait 0.1");
		Assert.DoesNotContain(host.scene, gameObject => gameObject.name == "Crystal1");
		host.Command("enter SpotA");
		// Three carried of five; the alpha shows the label still fading in.
		Assert.Contains("Label \"(3/5) Mysterious Crystal\" 0.50", host.Command("wait 0.5"));
		Assert.Equal(1, Count("sound SpotA: place"));
		Assert.True(host.Find("SpotACrystal").renderer.enabled);
		Assert.False(host.Find("SpotBCrystal").renderer.enabled);
		// One crystal placed: two carried, four still to place.
		Assert.Contains("Label \"(2/4) Mysterious Crystal\"", host.Command("wait 1"));
		host.Command("exit SpotA");
		host.Command("enter SpotA");
		// Entering again places nothing more, and within 2.6 seconds the spot object is gone.
		host.Command("wait 2.6");
		Assert.Equal(1, Count("sound SpotA: place"));
		Assert.DoesNotContain(host.scene, gameObject => gameObject.name == "SpotA");
	}
	
	[Fact]
	public void EachPlacementFlickersTheGhostOnToTheNextPoint () {
		Host host = Level2();
		host.Command("enter Crystal1");
		host.Command("enter Crystal2");
		host.Command("enter SpotA");
		string start = host.Find("Ghost").transform.position.ToString();
		string a = host.Find("PosA").transform.position.ToString();
		string b = host.Find("PosB").transform.position.ToString();
		// Three flickers between the start and PosA within 70 frames, with one boom and the noise
		// volume at 0 or below.
		Assert.Equal(new[] { start, a, start, a, start, a }, TeleportRuns(host));
		Assert.Equal(1, Count("sound Ghost: boom"));
		Assert.True(host.Find("Ghost").GetComponent<TelePortAnimationScript>().rauschenSound.volume <= 0);
		host.Command("enter SpotB");
		// The next placement flickers between PosA and PosB.
		Assert.Equal(new[] { a, b, a, b, a, b }, TeleportRuns(host));
	}
}
