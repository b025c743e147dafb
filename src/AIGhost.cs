using UnityEngine;

/// <summary>
/// The ghost of level 1: hunts the player at walking pace while counterMode, which each pickup
/// raises, is above 0, and stays where it is after; once the player escapes it moves away instead.
/// </summary>
public class AIGhost : MonoBehaviour {
	
	public Transform player;
	public float counterMode;
	private bool escapeMode;
	
	public void StartEscapeMode () {
		escapeMode = true;
	}
	
	void Update () {
		if (escapeMode) {
			transform.position = Vector3.MoveTowards(transform.position, player.position, -3f * Time.deltaTime);
		} else if (counterMode > 0) {
			transform.position = Vector3.MoveTowards(transform.position, player.position, 3f * Time.deltaTime);
			// Falls by 100 a second, so 150 for an item is a short hunt and 1200 for the doll a long one.
			counterMode -= 100 * Time.deltaTime;
		}
	}
}
