/*
 * Handles a one-time interaction: when the player is in the trigger, holds Use and the object is
 * on screen, it plays two sounds, hides the object and sets fields on geistKI. A label then fades
 * in over three seconds, zeroes geistKI.modeCounter, fades out over one second from alpha 1, and
 * the object destroys itself.
 */
using UnityEngine;

public class Puppe : MonoBehaviour {

	float counter;
	Color tempClr;
	public GUISkin mySkin;
	public AudioSource myAudio;
	public AudioSource waldSnd;
	bool isActive;
	bool drawText;
	bool einblenden;
	public GeistKI geistKI;
	public Transform myObject;

	// Use this for initialization
	void Start () {
		tempClr = GUI.color;
		einblenden = true;
		drawText = false;
		counter = 0f;
		isActive = false;
		// Font size scales with screen height, e.g. 1080 pixels gives 54.
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	// Update is called once per frame
	void Update () {
		if (drawText){
			if (einblenden){
				counter += Time.deltaTime;
				if (counter >= 3){
					//starts Ghost event
					geistKI.modeCounter = 0f;
					// Restarting at 1 makes the fade-out take exactly one second.
					counter = 1f;
					einblenden = false;
				}
			}else{
				counter -= Time.deltaTime;
				if (counter <= 0){
					counter = 0;
					Destroy(gameObject);
				}
			}
		}else{
			// This branch runs only before drawText is set, so the pickup cannot repeat.
			if (isActive && Input.GetButton("Use")){
				if (myObject.GetComponent<Renderer>().isVisible){
					//start Sound
					myAudio.Play();
					drawText = true;
					//start Ghost
					geistKI.GoToBonus = true;
					waldSnd.Play();
					myObject.GetComponent<Renderer>().enabled = false;
					geistKI.Mode = 0;
					geistKI.RageState = 550;
				}
				
			}
		}
	}
	void OnGUI(){
		if (counter > 0){
			tempClr.a = counter;
			mySkin.label.normal.textColor = tempClr;
			GUI.skin = mySkin;
			GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height * 1.2f), "???");
		}
	}
	void OnTriggerEnter () {
		isActive = true;
	}

	void OnTriggerExit () {
		isActive = false;
	}

}
