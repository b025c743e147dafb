using UnityEngine;

public class walk : MonoBehaviour {
	
public CharacterMotor playerMove;
public CharacterController playerController;
/// <summary>
/// Any value other than 0, 1 or 2 leaves laufen.clip unchanged, so the clip already set on laufen
/// plays again.
/// </summary>
public int walkSoundMode; //0=grass, 1=wood, 2=water
public AudioSource atmen;
public AudioSource laufen;
/// <summary>
/// Each array is picked with Random.Range(0, Length), whose integer upper bound is exclusive, so
/// every slot can be chosen.
/// </summary>
public AudioClip[] walkingSound = new AudioClip[6];
public AudioClip[] walkingWaterSound = new AudioClip[6];
public AudioClip[] walkingWoodSound = new AudioClip[6];
/// <summary>
/// waitTime counts seconds since the last step sound and is compared against timeToStep.
/// </summary>
private float waitTime;
private float timeToStep;
/// <summary>
/// erschoepfung rises 0.5 per second while running and falls 0.3 per second otherwise; running is
/// refused once it reaches 10.
/// </summary>
private float erschoepfung;
private bool moveLightDown;
private bool isRunning;
public Quaternion myRotation;
public Transform lightTransform;
private bool isLampMove;

	void Start () {
	
	walkSoundMode = 0;		
	// Start stores the light's initial rotation; LampMove then edits only its x component and
	// writes it back each frame.
	myRotation = lightTransform.localRotation;
	isRunning = false;
	moveLightDown = true;
	isLampMove = false;
	}
	
	void Update () {
	
	//Lampe und so
	
	LampMove();
	
	//Ganz leises Atem-Geraeusch, wenn man rennt;
	atmen.volume = (erschoepfung - 7f)/20f;
	
		// Running needs Run held, speed above 0.3 and erschoepfung below 10; starting from 0 that
		// allows 20 seconds of running.
		if(Input.GetButton("Run")) {
			
			if(playerController.velocity.magnitude > 0.3) {
				if(erschoepfung < 10f) {
					isRunning = true;
					timeToStep = 0.4f;
					erschoepfung += (0.5f *Time.deltaTime);
					playerMove.movement.maxForwardSpeed = 5f;
					playerMove.movement.maxSidewaysSpeed = 4f;
					playerMove.movement.maxBackwardsSpeed = 4f;
				}
				else {
					// When exhausted, holding Run while moving gives walking limits, but
					// erschoepfung only recovers when Run is released or the player stops.
					isRunning = false;
					timeToStep = 0.6f;
					playerMove.movement.maxForwardSpeed = 3f;
					playerMove.movement.maxSidewaysSpeed = 2.5f;
					playerMove.movement.maxBackwardsSpeed = 2.5f;
				}
			}
			else {
				// Standing still with Run held recovers erschoepfung but keeps whatever speed
				// limits and timeToStep were last set.
				isRunning = false;
				if(erschoepfung > 0f) {
					erschoepfung -= (0.3f *Time.deltaTime);
				}
			}
		
		} 
		else {
			isRunning = false;
			if(erschoepfung > 0f) {
				erschoepfung -= (0.3f *Time.deltaTime);
			}
			playerMove.movement.maxForwardSpeed = 3f;
			playerMove.movement.maxSidewaysSpeed = 2.5f;
			playerMove.movement.maxBackwardsSpeed = 2.5f;
			timeToStep = 0.6f;
		}
		
		if(playerController.isGrounded) {
			if(playerController.velocity.magnitude > 0.3) {
			
					// A step sound plays once waitTime passes timeToStep, giving a step about
					// every 0.4 s running or 0.6 s walking, plus one frame.
					if(waitTime > timeToStep) {
					waitTime = 0f;
						//walkSoundMode = 0 --> auf Gras, walkSoundMode = 1 --> auf Holz, walkSoundMode = 2 --> auf Wasser
						//Gras
						if(walkSoundMode == 0) {
						laufen.clip = walkingSound[Random.Range(0,walkingSound.Length)];
						}
						//Holz
						else if (walkSoundMode == 1) {
						laufen.clip = walkingWoodSound[Random.Range(0,walkingWoodSound.Length)];
						}
						//Wasser
						else if (walkSoundMode == 2) {
						laufen.clip = walkingWaterSound[Random.Range(0,walkingWaterSound.Length)];
						}
						
						laufen.Play();
					}
					else {
					waitTime += (1f * Time.deltaTime);
					} 
			}
		}
		// A jump plays a step sound at once and resets waitTime, so the next step waits a full
		// interval.
		if (playerController.isGrounded && Input.GetButtonDown("Jump")) {
		waitTime = 0f;
		//walkSoundMode = 0 --> auf Gras, walkSoundMode = 1 --> auf Holz, walkSoundMode = 2 --> auf Wasser
						//Gras
						if(walkSoundMode == 0) {
						laufen.clip = walkingSound[Random.Range(0,walkingSound.Length)];
						}
						//Holz
						else if (walkSoundMode == 1) {
						laufen.clip = walkingWoodSound[Random.Range(0,walkingWoodSound.Length)];
						}
						//Wasser
						else if (walkSoundMode == 2) {
						laufen.clip = walkingWaterSound[Random.Range(0,walkingWaterSound.Length)];
						}
						
						laufen.Play();
		}
	}
	
	void LampMove () {
	//Bewegung der Lampe nachbilden
			if(isRunning) {
				isLampMove = true;
				// While running, x climbs at 2 per second to 0.37, then swings between about 0.38
				// and 0.48 at 0.26 per second, flipping moveLightDown at each end.
				if(myRotation.x < 0.37f)
				myRotation.x += (2f * Time.deltaTime);
				else if (moveLightDown && myRotation.x < 0.48f)
				myRotation.x += (0.26f * Time.deltaTime);
				else
				moveLightDown = false;
				
				if (!moveLightDown && myRotation.x > 0.38f)
				myRotation.x -= (0.26f * Time.deltaTime);
				else
				moveLightDown = true; 
			}
			else if (!playerController.isGrounded) {
				isLampMove = true;
				// In the air x only tilts up to 0.38 at 1 per second.
				if(myRotation.x < 0.38f)
				myRotation.x += (1f * Time.deltaTime);
				
			}
			else {
				if(isLampMove) {
					// On the ground x moves toward this object's localRotation.x at 2 per second
					// and snaps when within one frame's step; within 0.01 of it, x is left as it
					// is.
					if(myRotation.x > (transform.localRotation.x + 0.01f)) {
						if((myRotation.x - transform.localRotation.x) <= (2f * Time.deltaTime)) {
						myRotation.x = transform.localRotation.x;
						
						isLampMove = false;
						}
						else
						myRotation.x -= (2f * Time.deltaTime);
					}
					else if (myRotation.x < (transform.localRotation.x - 0.01f)) {
						if((transform.localRotation.x - myRotation.x) <= (2f * Time.deltaTime)) {
						myRotation.x = transform.localRotation.x;
						
						isLampMove = false;
						}
						else
						myRotation.x += (2f * Time.deltaTime);
					}
					
				}
				else
				myRotation.x = transform.localRotation.x;
				
			}
	lightTransform.localRotation = myRotation;
	}
}
