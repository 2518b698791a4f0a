/*
 * Lets the player pick up a star fragment: while in the trigger with the fragment shown and on
 * screen, it plays a sound, hides it, increments door.AllStars and shows a label with the live
 * count out of five. The label rises for three seconds, then falls from 1 to 0, after which the
 * object is destroyed.
 */
using UnityEngine;

public class starFragment : MonoBehaviour {

	public starDoor door;
	public Transform fragment;
	
	bool isActive;
	bool drawText;
	bool einblenden;
	public AudioSource myAudio;
	public GUISkin mySkin;
	Color tempClr;
	float counter;


	// Use this for initialization
	void Start () {
		isActive = false;
		drawText = false;
		fragment.GetComponent<Renderer>().enabled = true;
		einblenden = true;
		counter = 0f;
		tempClr = GUI.color;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	// Update is called once per frame
	void Update () {
		if (drawText){
			if (einblenden){
				counter += Time.deltaTime;
				if (counter >= 3){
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
		}
		// Requiring the renderer to be enabled makes the pickup happen once, since it is disabled
		// right after.
		if (isActive && fragment.GetComponent<Renderer>().enabled && fragment.GetComponent<Renderer>().isVisible){
			myAudio.Play();
			drawText = true;
			fragment.GetComponent<Renderer>().enabled = false;
			door.AllStars++;
		}
	}
	void OnGUI(){
		if (counter > 0){
			tempClr.r = 1f;
			tempClr.g = 1f;
			tempClr.b = 1f;
			tempClr.a = counter;
			mySkin.label.normal.textColor = tempClr;
			GUI.skin = mySkin;
			GUI.Label (new Rect(0f, 0f, Screen.width, Screen.height), "["+door.AllStars+"/5] STAR FRAGMENT");
		}
	}
	void OnTriggerEnter () {
		isActive = true;
	}

	void OnTriggerExit () {
		isActive = false;
	}

}
