/*
 * Once anything enters this trigger, parks the ghost far away each frame, fades a full-screen
 * black texture in over about one second, then loads End_Level.
 */
using UnityEngine;

public class GoBootLevel : MonoBehaviour {

	public Transform ghost;
	float counter;
	bool isActive;
	public Texture blackTex;
	Color myClr;

	void Start () {
		GUI.color = myClr;
		myClr.a = 0;
		isActive = false;
		counter = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (isActive){
			ghost.position = new Vector3(-1000f, -1000f, -1000f);
			counter += Time.deltaTime;
			if (counter > 1f){
				Application.LoadLevel("End_Level");
			}
		}
	}

	void OnGUI(){
		if (isActive){
			// Alpha tracks elapsed seconds, so the overlay reaches full opacity as the level load
			// begins.
			myClr.a = counter;
			GUI.color = myClr;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTex, ScaleMode.StretchToFill, true);
		}
	}

	 void OnTriggerEnter () {
			isActive = true;
	}

}
