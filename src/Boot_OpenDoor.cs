/*
 * Plays the door animation and clipB when the player presses Use inside the trigger and Boot_base
 * reports Key; without the key only clipA plays.
 */
using UnityEngine;

public class Boot_OpenDoor : MonoBehaviour {
	public AudioSource audioSource;
	public AudioClip clipA, clipB;
	private bool isActive, isOpen;
	public Animation animation1;
	private Boot_base bootBase = new Boot_base();

	void Start () {
		isActive = false;
		isOpen = false;
		audioSource.clip = clipA;
	}
	
	void Update () {
		if(isActive && !isOpen && Input.GetButton("Use"))
		{
			// Clearing isActive makes a held button count only once; the player must leave and
			// re-enter the trigger to try again.
			isActive = false;
			if(bootBase.Key)
			{
				audioSource.clip = clipB;
				isOpen = true;
				audioSource.Play();
				animation1.Play();
			}
			else
			{
				audioSource.Play();
			}
		}
	}

	void OnTriggerEnter()
	{
		isActive = true;
	}
	
	void OnTriggerExit()
	{
		isActive = false;
	}
}
