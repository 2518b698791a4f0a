/*
 * Shows a timed message when the player enters a trigger, naming which of oil, diesel and a spark
 * plug are still missing; once all three are collected, it fades the screen to black and loads
 * End_Level. The collected flags are static fields in Boot_base, so a script that sets them
 * through its own Boot_base instance changes what this trigger sees. OnTriggerEnter picks the text
 * or sets goNext, Update advances counter as a timer, and OnGUI uses the same counter as the alpha
 * of either the label or a black overlay.
 */
using UnityEngine;

public class Boot_base{
		static bool diesel;
		static bool oil;
		static bool plug;
		static bool key;
	
	

		
	public bool Diesel{
		set{diesel = value;}
		get{return diesel;}
	}
	public bool Oil{
		set{oil = value;}
		get{return oil;}
	}
	public bool Plug{
		set{plug = value;}
		get{return plug;}
	}
	public bool Key{
		set{key = value;}
		get{return key;}
	}
	
	
}

public class Boot_Trigger : MonoBehaviour {
	
	public Transform ghost;
	
	bool isActive;
	float counter;
	bool einblenden;
	public GUISkin mySkin;
	string text;
	Color tempClr;
	public Texture blackTex;
	bool goNext;

	Boot_base bootBase = new Boot_base();

	// Use this for initialization
	void Start () {
		// All four static flags are cleared here, so each load of this scene begins with nothing
		// collected.
		goNext = false;
		bootBase.Oil = false;
		bootBase.Key = false;
		bootBase.Plug = false;
		bootBase.Diesel = false;
		tempClr = mySkin.label.normal.textColor;
		counter = 0.0f;
		einblenden = true;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
		isActive = false;

	}
	
	// Update is called once per frame
	void Update () {
		if(isActive){


			if(goNext){
				// Counter is 0 when goNext is set, so at half speed it passes 1.1 after about 2.2
				// seconds, by which time the overlay in OnGUI has reached full opacity.
				counter = counter + Time.deltaTime * 0.5f;
				ghost.position = new Vector3(-1000,-1000,-1000);
				if(counter > 1.1f){
					Application.LoadLevel("End_Level");
				}

				return;
			}
			// Counter doubles as the label alpha: it rises for three seconds, is set back to 1,
			// then falls for five seconds to -4, after which isActive clears and the trigger can
			// fire again.
			if(einblenden){
				counter = counter + Time.deltaTime;
				if(counter >= 3){
					counter = 1;
					einblenden = false;
				}
				
			}
			else{	
				counter = counter - Time.deltaTime;
				if(counter <= -4){
					counter = 0.0f;
					isActive  = false;
					
					
				}
				
				
			}

			
			


		}//end isActive
	}
	void OnGUI(){

		if(isActive){
			tempClr.a = counter;
			if(!goNext){
				mySkin.label.normal.textColor = tempClr;
				GUI.skin = mySkin;
				GUI.Label(new Rect(0,0,Screen.width,Screen.height * 1.2f), text);
			}
			else{
				GUI.color = tempClr;
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blackTex,ScaleMode.StretchToFill,true);

			}
		}


	}
	void OnTriggerEnter(){
		if(!isActive){
			isActive = true;
			einblenden = true;

			// Key plays no part here; goNext is set only when oil, diesel and plug are all true,
			// the one combination the seven branches leave out.
			if(!bootBase.Oil && bootBase.Diesel && bootBase.Plug ){
				text = "I need Oil";
			}
			else if(bootBase.Oil && !bootBase.Diesel && bootBase.Plug){
				text = "I need Diesel";
			}
			else if(bootBase.Oil && bootBase.Diesel && !bootBase.Plug){
				text = "I need a Spark Plug";
			}
			else if(!bootBase.Oil && !bootBase.Diesel && bootBase.Plug){
				text = "I need Oil and Diesel";
			}
			else if(!bootBase.Oil && bootBase.Diesel && !bootBase.Plug){
				text = "I need Oil and a Spark Plug";
			}
			else if(bootBase.Oil && !bootBase.Diesel && !bootBase.Plug){
				text = "I need Diesel and a Spark Plug";
			}
			else if(!bootBase.Oil && !bootBase.Diesel && !bootBase.Plug){
				text = "I need Oil, Diesel and a Spark Plug";
			}	
			else{
				goNext = true;
			}


		}
	}
}
