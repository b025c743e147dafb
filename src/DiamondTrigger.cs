using UnityEngine;

/// <summary>
/// A crystal lying in level 2: entering its trigger picks it up once. The counts are static, as
/// MyConfig keeps its settings, so every instance reads the same numbers.
/// </summary>
public class DiamondTrigger : MonoBehaviour {
	
	// Crystals carried, and crystals still to place: one for each teleport point A to E.
	private static int diamondCounter = 0;
	private static int diamondCounterMax = 5;
	private bool pickedUp;
	
	public int DiamondCounter {
		get { return diamondCounter; }
		set { diamondCounter = value; }
	}
	public int DiamondCounterMax {
		get { return diamondCounterMax; }
		set { diamondCounterMax = value; }
	}
	
	void OnTriggerEnter () {
		if (!pickedUp) {
			pickedUp = true;
			diamondCounter += 1;
			Destroy(gameObject);
		}
	}
}
