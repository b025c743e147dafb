using UnityEngine;

/// <summary>
/// What the player holds: pickUpItem sets the items, MotorBoot checks the fuel.
/// </summary>
public class Items : MonoBehaviour {
	
	public bool itemDiesel;
	public bool itemOil;
	public bool itemKey;
}
