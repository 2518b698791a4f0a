/*
 * Handles picking up the item chosen by id. While the player is inside the trigger and presses Use
 * with the model on screen, it plays a sound, hides the model and sets the matching Boot_base
 * flag. It then shows a fading checklist label and destroys its own object.
 */
using UnityEngine;

public class Boot_Aufheben : MonoBehaviour {
	public AudioSource myAudio;
	private Boot_base bootBase = new Boot_base();
	private bool isActive;
	private float counter;
	private bool einblenden;
	public GUISkin mySkin;
	private string text;
	private Color tempClr;
	private bool drawText;
	public Transform myObject;
	public int id;

	void Start () {
		myObject.GetComponent<Renderer>().enabled = true;
	
		// An id outside 0 to 3 leaves text unset here and later sets no Boot_base flag.
		switch(id)
		{
			case 0: text = "[  ] Diesel"; break;
			case 1: text = "[  ] Keys"; break;
			case 2: text = "[  ] Oil"; break;
			case 3: text = "[  ] Spark Plug"; break;
		}

		tempClr = mySkin.label.normal.textColor;
		counter = 0;
		einblenden = true;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
		isActive = false;
	}

	void Update () {
		// Once the item is picked up, counter drives the label alpha: it rises for three seconds
		// and ticks the box after the first one, then restarts at 1 and falls to 0 over one
		// second.
		if(drawText)
		{
			if(einblenden)
			{
				counter += Time.deltaTime;
				if(counter > 1)
				{
					switch(id)
					{
						case 0: text = "[X] Diesel"; break;
						case 1: text = "[X] Keys"; break;
						case 2: text = "[X] Oil"; break;
						case 3: text = "[X] Spark Plug"; break;
					}
				}
				if(counter >= 3)
				{
					counter = 1;
					einblenden = false;
				}
			}
			else
			{
				counter -= Time.deltaTime;
				if(counter <= 0)
				{
					counter = 0;
					Destroy(this.gameObject);
				}
			}
		}
		else if(isActive && Input.GetButton("Use") && myObject.GetComponent<Renderer>().isVisible)
		{
			myAudio.Play();
			drawText = true;
			myObject.GetComponent<Renderer>().enabled = false;
			switch(id)
			{
				case 0: bootBase.Diesel = true; break;
				case 1: bootBase.Key = true; break;
				case 2: bootBase.Oil = true; break;
				case 3: bootBase.Plug = true; break;
			}
		}
	}

	void OnGUI() {
		if(counter > 0)
		{
			tempClr.a = counter;
			mySkin.label.normal.textColor = tempClr;
			GUI.skin = mySkin;
			GUI.Label(new Rect(0,0,Screen.width, Screen.height*1.2f), text);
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
