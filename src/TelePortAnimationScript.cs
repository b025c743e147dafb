/*
 * Flickers the ghost between a start and an end point for one second each time StartEvent is
 * called, while a noise sound swells and fades. PositionAbfrage picks the pair from teleCounter.
 * Teleport advances teleCounter at the end of each run, so successive events walk the ghost
 * through posA to posE. counter times both the flicker and the volume.
 */
using UnityEngine;

public class TelePortAnimationScript : MonoBehaviour {
	
	public AudioSource boomSound;
	public AudioSource rauschenSound;
	private bool runEvent;
	
	private Vector3 startPos;
	private Vector3 endPos;
	public Transform ghost;
	public Transform posA;
	public Transform posB;
	public Transform posC;
	public Transform posD;
	public Transform posE;
	private float counter;
	private float rauschenVolume;
	private int teleCounter;
	
	
	
	// Use this for initialization
	void Start () {
		runEvent = false;
	}
	
	public void StartEvent(){
		rauschenSound.Play();
		counter = 0;
		runEvent = true;
		PositionAbfrage();
		boomSound.Play();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(runEvent){
			Teleport ();
		}
		// Volume rises by about 0.7 between 0.1 and 0.8 seconds, then falls ten times as fast
		// while it stays above zero.
		if(counter>0.1 && counter <0.8) {
			rauschenVolume += Time.deltaTime *1;
			rauschenSound.volume = rauschenVolume;
			
			} else if( rauschenVolume>0){
				rauschenVolume -= Time.deltaTime *10;
				rauschenSound.volume = rauschenVolume;
				}
	}
	
	void Teleport() {
		counter += 1 * Time.deltaTime;
		if (counter < 0.2f) {
			ghost.position = startPos;
		}else if (counter <0.3f) {
			ghost.position = endPos;
		}else if (counter <0.5f) {
			ghost.position = startPos;
		} else if (counter < 0.6f){
			ghost.position = endPos;
		} else if (counter <0.7f){
			ghost.position = startPos;
		} else if (counter < 1f) {
			ghost.position = endPos;
		} else {
			teleCounter++;
			runEvent =false;
		}
	}
	
	void PositionAbfrage() {
		if (teleCounter == 0) {
			startPos = ghost.position;
			endPos = posA.position;
		} else if (teleCounter == 1){
			startPos = posA.position;
			endPos = posB.position;
		}else if (teleCounter == 2){
			startPos = posB.position;
			endPos = posC.position;
		} else if (teleCounter == 3) {
			startPos = posC.position;
			endPos = posD.position;
		} else if (teleCounter ==4) {
			startPos = posD.position;
			endPos = posE.position;
		} else if (teleCounter == 5) {
			startPos = posE.position;
			// The end point keeps posE's y and z from the previous run; only x is set.
			endPos.x = 1000;
			
		}
	}
}
