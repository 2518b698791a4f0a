/*
 * Places one carried candle on this spot. When the player is in the trigger, the base is on screen
 * and DiamondBase.DiamondCounter is above zero, it lights the spot, plays a sound and decrements
 * both counters. It then shows a fading count label and destroys its own object.
 */
using UnityEngine;

public class DiamondPlace : MonoBehaviour {
	public Light myLight;
	public ParticleEmitter myErmitter;
	public AudioSource myAudio;
	private Color myColor;
	public Transform myDiamond, diamondBasis;
	private bool isActive, einblenden, drawText;
	private float counter;
	private DiamondBase diamondBase = new DiamondBase();
	public GUISkin mySkin;
	private SaveGame saveGame = new SaveGame();

	// Use this for initialization
	void Start () {
		myDiamond.GetComponent<Renderer>().enabled = false;
		isActive = false;
		einblenden = true;
		drawText = false;
		myColor = GUI.color;
		counter = 0;
		myErmitter.enabled = false;
		myLight.enabled = false;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	// Update is called once per frame
	void Update () {
		// The label alpha rises for three seconds, then counter restarts at 1 and falls to 0 over
		// one second before the object is destroyed.
		if(drawText)
		{
			if(einblenden)
			{
				counter += Time.deltaTime;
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
		else if(isActive && diamondBasis.GetComponent<Renderer>().isVisible && diamondBase.DiamondCounter > 0)
		{
			drawText = true;
			myAudio.Play();
			myErmitter.enabled = true;
			myLight.enabled = true;
			myDiamond.GetComponent<Renderer>().enabled = true;
			// DiamondEnde watches MaxDiamond; starting from the 5 set in its Start, five
			// placements bring it to 0 and start the ending.
			diamondBase.DiamondCounter -= 1;
			diamondBase.MaxDiamond -= 1;
		}
	}

	void OnGUI() {
		if(counter > 0)
		{
			myColor.a = counter;
			mySkin.label.normal.textColor = myColor;
			GUI.skin = mySkin;
			if(saveGame.LevelBonus == 33)
			{
				GUI.Label(new Rect(0,0,Screen.width, Screen.height*1.2f), "["+(diamondBase.DiamondCounter)+"/"+diamondBase.MaxDiamond+"] Candle");
			}
			else
			{
				GUI.Label(new Rect(0,0,Screen.width, Screen.height*1.2f), "["+(diamondBase.DiamondCounter)+"/"+diamondBase.MaxDiamond+"] Candle");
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
