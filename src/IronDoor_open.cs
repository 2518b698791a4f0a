/*
 * Lets the player try a door while standing in its trigger and holding Use: if bootBase.Key is set
 * it switches to the second clip, plays both door animations and stays open, otherwise it plays
 * the first clip.
 */
using UnityEngine;

public class IronDoor_open : MonoBehaviour {

	public AudioSource audioSource;
	public AudioClip clipA;
	public AudioClip clipB;
	public Animation animation1;
	public Animation animation2;
	bool isActive;
	bool isOpen;
	Boot_base bootBase = new Boot_base();
	// Use this for initialization
	void Start () {
		bootBase.Key = false;
		isActive = false;
		isOpen = false;
		audioSource.clip = clipA;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (isActive && !isOpen && Input.GetButton("Use")){
			// Clearing the flag allows one attempt per trigger entry, so the player must leave and
			// re-enter to try again.
			isActive = false;
			if (bootBase.Key){
				audioSource.clip = clipB;
				isOpen = true;
				audioSource.Play();
				animation1.Play();
				animation2.Play();
			}else{
				audioSource.Play();
			}
		}
			
	}

	void OnTriggerEnter () {
		isActive = true;
	}
	
	void OnTriggerExit () {
		isActive = false;
	}
	
}
