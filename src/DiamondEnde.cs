/*
 * Plays the ending once DiamondBase.MaxDiamond drops below 1. It moves ghost far away and advances
 * endCounter each frame, reading it as a timeline. Along that timeline it shows a skinned model
 * facing the player with particles, breathing, a scream and texture flicker, then fades the screen
 * to black and loads the winGame scene.
 */
using UnityEngine;

public class DiamondEnde : MonoBehaviour {
	private bool einblenden;
	private float counter;
	public GUISkin mySkin;
	private SaveGame saveGame = new SaveGame();
	private Color myColor;
	public Transform ghost, geistOpfern, playerPos;
	public SkinnedMeshRenderer meshrenderer;
	public Animation endAnimation;
	public float endCounter;
	private DiamondBase diamondBase = new DiamondBase();
	public AudioSource schrei, atmen;
	private bool geschreit;
	public Texture blackTex;
	public ParticleEmitter endExplosion;
	public ParticleEmitter[] emitters = new ParticleEmitter[5];
	public AudioSource geistRauschen;
	private float rauschenCounter;
	private int rauschenID;
	public Texture[] geistTexturen = new Texture[4];

	void Start () {
		geschreit = false;
		meshrenderer.enabled = false;
		endExplosion.emit = false;
		emitters[0].emit = false;
		emitters[1].emit = false;
		emitters[2].emit = false;
		emitters[3].emit = false;
		emitters[4].emit = false;
		myColor = GUI.color;
		diamondBase.DiamondCounter = 0;
		diamondBase.MaxDiamond = 5;
		einblenden = true;
		counter = -4.0f;
		// Starting at -2 leaves two seconds between the last placement and the model appearing.
		endCounter = -2.0f;
		rauschenCounter = 1f;
		rauschenID = 0;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	void Update () {
		// DiamondBase's counters are shared by all instances, so this sees the candles placed by
		// every DiamondPlace.
		if(diamondBase.MaxDiamond < 1)
		{
			// SaveCompleted is called every frame until Completed reads 33.
			if(saveGame.Completed != 33)
			{
				saveGame.SaveCompleted();
			}
			ghost.position = new Vector3(-1000,-1000,-1000);
			endCounter += Time.deltaTime;
			if(endCounter > 18)
			{
				Application.LoadLevel("winGame");
			}
			if(endCounter < 14)
			{
				// The renderer check makes this setup run only once, because the model is hidden
				// again only after ten seconds.
				if(endCounter > 0 && endCounter < 2 && !meshrenderer.enabled)
				{
					geistOpfern.LookAt(new Vector3(playerPos.position.x,geistOpfern.position.y,playerPos.position.z));
					endAnimation.Play ();
					meshrenderer.enabled = true;
					atmen.Play();
					emitters[0].emit = true;
					emitters[1].emit = true;
					emitters[2].emit = true;
					emitters[3].emit = true;
					emitters[4].emit = true;
				}
				// Flicker windows are 0 to 2, 5 to 5.5 and 9 to 10 seconds; && binds tighter than
				// ||, so the first pair groups together.
				if(endCounter > 0 && endCounter < 2 || (endCounter > 5 && endCounter < 5.5f) || (endCounter > 9 && endCounter < 10))
				{
					Rauschen();
				}
				else
				{
					RauschenStop();
				}
				if(endCounter > 10)
				{
					RauschenStop();
					endExplosion.emit = false;
					meshrenderer.enabled = false;
				}
				else if(endCounter > 9)
				{
					// Between nine and ten seconds the scream plays once, the breathing stops and
					// the explosion replaces the other five emitters.
					if(!geschreit)
					{
						schrei.Play();
						geschreit = true;
					}
					atmen.Stop();
					endExplosion.emit = true;
					emitters[0].emit = false;
					emitters[1].emit = false;
					emitters[2].emit = false;
					emitters[3].emit = false;
					emitters[4].emit = false;
				}
			}
		}
	}

	void OnGUI() {
		if(counter > 0)
		{
			myColor.a = counter;
			mySkin.label.normal.textColor = myColor;
			GUI.skin = mySkin;
			GUI.Label(new Rect(0,0,Screen.width, Screen.height), "Nothing happens...");
		}
		if(endCounter > 15)
		{
				// Alpha runs from 0 at fifteen seconds to 1 at eighteen; for example, 16.5 gives
				// 0.5.
				myColor.a = (endCounter-15)/3;
				GUI.color = myColor;
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackTex, ScaleMode.StretchToFill, true, 0);
		}
	}

	void RauschenStop()
	{
		meshrenderer.material.mainTexture = geistTexturen[0];
		if(geistRauschen.isPlaying)
		{
			geistRauschen.Stop ();
		}
		rauschenCounter = 1;
		rauschenID = 0;
	}

	void Rauschen()
	{
		if(!geistRauschen.isPlaying)
		{
			geistRauschen.Play ();
		}
		// At 12 per second the texture changes about twelve times a second, cycling ids 1, 2, 3,
		// 0. RauschenStop leaves the counter at 1, so the next call switches at once.
		rauschenCounter += 12*Time.deltaTime;
		if(rauschenCounter >= 1)
		{
			rauschenCounter = 0;
			if(rauschenID < 3)
			{
				rauschenID++;
			}
			else
			{
				rauschenID = 0;
			}
			meshrenderer.material.mainTexture = geistTexturen[rauschenID];
		}
	}
}
