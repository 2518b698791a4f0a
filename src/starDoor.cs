/*
 * Tracks collected star fragments (allStars, raised by starFragment) against those placed on this
 * base, showing one star model per placed star. Reaching five runs a staged sequence through
 * placedStars: a one-second wait, the opening sound, then both doors sliding apart. OnGUI draws a
 * counter icon top-left.
 */
using UnityEngine;

public class starDoor : MonoBehaviour {

	public Transform st1;
	public Transform st2;
	public Transform st3;
	public Transform st4;
	public Transform st5;
	public Transform sBase;
	public Transform doorL;
	public Transform doorR;
	
	bool isActive;
	public Texture2D s0;
	public Texture2D s1;
	public Texture2D s2;
	public Texture2D s3;
	public Texture2D s4;
	public Texture2D s5;
	public Texture2D sTemp;
	
	public AudioSource myAudio;
	public AudioSource audioOpen;
	public float lPos;
	public float rPos;
	public float doorPos;
	public int allStars;
	public int placedStars;
	public int AllStars{
		set {allStars = value;}
		get {return allStars;}
	}
	
	// Use this for initialization
	void Start () {
		isActive = false;
		placedStars = 0;
		allStars = 0;
		doorPos = -1f;
		lPos = doorL.localPosition.z;
		rPos = doorR.localPosition.z;
		st1.GetComponent<Renderer>().enabled = false;
		st2.GetComponent<Renderer>().enabled = false;
		st3.GetComponent<Renderer>().enabled = false;
		st4.GetComponent<Renderer>().enabled = false;
		st5.GetComponent<Renderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// State 5: doorPos climbs from -1 to 0, a one-second delay before opening.
		if (placedStars == 5){
			doorPos += 1f * Time.deltaTime;
			if (doorPos > 0){
				doorPos = 0;
				placedStars = 6;
			}
		}else if (placedStars == 6){
			// State 6 lasts one frame so the opening sound starts once.
			placedStars = 7;
			audioOpen.Play();
		}else if (placedStars == 7){
			// State 7: over four seconds doorPos goes 0 to 1, moving the left door +1 and the
			// right -1 along z from their start positions; state 8 stops movement.
			doorPos += 0.25f * Time.deltaTime;
			if (doorPos > 1f){
				placedStars = 8;
				doorPos = 1f;
			}
			doorL.localPosition = new Vector3(doorL.localPosition.x, doorL.localPosition.y, lPos + doorPos);
			doorR.localPosition = new Vector3(doorR.localPosition.x, doorR.localPosition.y, rPos - doorPos);
		}
		if (isActive && sBase.GetComponent<Renderer>().isVisible && allStars > placedStars){
			myAudio.Play();
			// placedStars jumps straight to allStars, so stars collected together appear in one
			// step.
			placedStars = allStars;
			if (placedStars >= 1){
				st1.GetComponent<Renderer>().enabled = true;
			}
			if (placedStars >= 2){
				st2.GetComponent<Renderer>().enabled = true;
			}
			if (placedStars >= 3){
				st3.GetComponent<Renderer>().enabled = true;
			}
			if (placedStars >= 4){
				st4.GetComponent<Renderer>().enabled = true;
			}
			if (placedStars >= 5){
				st5.GetComponent<Renderer>().enabled = true;
			}
		}
	}
	void OnGUI(){
		// Counts above 5 keep the last chosen icon.
		switch (allStars){
		case 0:
			sTemp = s0;
			break;
		case 1:
			sTemp = s1;
			break;
		case 2:
			sTemp = s2;
			break;
		case 3:
			sTemp = s3;
			break;
		case 4:
			sTemp = s4;
			break;
		case 5:
			sTemp = s5;
			break;
		}
		// Size and offset both scale with width: 1920 pixels gives a 115.2-pixel icon at (19.2,
		// 19.2).
		GUI.DrawTexture(new Rect(Screen.width * 0.01f,Screen.width * 0.01f, Screen.width * 0.06f, Screen.width * 0.06f), sTemp, ScaleMode.ScaleToFit, true);
	}
	
	void OnTriggerEnter () {
		isActive = true;
	}
	
	void OnTriggerExit () {
		isActive = false;
	}
}
