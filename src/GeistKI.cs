/*
 * Drives a ghost that hunts the player through four modes. Mode 0 waits hidden far away, 1 appears
 * at a random offset around the player with flicker, 2 stands or walks toward the player, and 3
 * flickers and hops closer or returns to 0. Each mode runs its setup once when mode differs from
 * modeCheck. rageState grows over time, shortening waits and offsets and raising hop counts and
 * walk speed. Within 2.5 units the player dies, the screen fades to black and GameOver loads.
 */
using UnityEngine;

public class GeistKI : MonoBehaviour {
	public bool exitPressed;
	public float exitCounter;
	private float blackTexCounter;
	public Texture blackTex;
	private bool doRauschen, doRauschenCheck;
	public AudioSource teleportSound;
	private bool isDead;
	public Walk walk;
	public int mode, modeCheck;
	public Camera cam;
	public Transform playerPos;
	public float modeCounter, rageState, rageCounter = 1.0f;
	public MENUAD ads;
	private bool goToBonus;
	private Color guiColor;
	private float manchmalRauschenCounter;
	private int manchmalRauschenMode;
	private int doWalk, jumpCounter;
	private bool mode3Ported;
	public Joystick joy1, joy2;
	public FirstPersonControl fpc;
	public AudioClip shockClip, endClip;
	public AudioSource shockSnd;
	private float shockCounter;
	public AudioSource atmen;
	public float distance;
	public AudioSource ghostVisibleSound, schrillSound;
	private float ghostSndCounter, tempVolume;
	private int rauschenTexID;
	public Texture[] rauschenTex = new Texture[3];
	private float rauschenCounter;
	private int rauschenID;
	public AudioSource geistRauschen;
	public Texture[] geistTexturen = new Texture[4];
	public int Mode
	{
		set{ mode = value; }
	}
	
	public int RageState
	{
		set{ rageState = value; }
	}
	
	public int ModeCounter
	{
		set{ modeCounter = value; }
	}

	public bool GoToBonus
	{
		set{ goToBonus = value; }
	}
	
	void Update () {
		// The first Backspace or Escape shows an ad; 1.5 seconds later the Menu scene loads.
		if(Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
		{
			if(!exitPressed){ads.ShowTheAd();}
			exitPressed = true;
		}
		if(exitPressed)
		{	
			exitCounter += Time.deltaTime;
			if(exitCounter >= 1.5f)
			{
				Application.LoadLevel("Menu");
			}
		}
		GetDistance();
		DeadCheckAndDo();
		LookAtGhostSound();
		if(!isDead)
		{
			// With the default rageCounter of 1, rageState gains one point per second, so each
			// rage tier of 100 below is about 100 seconds of play.
			rageState += rageCounter * Time.deltaTime;
			ShockSound();
			switch(mode)
			{
				case 0: Mode0(); break;
				case 1: Mode1(); break;
				case 2: Mode2(); break;
				case 3: Mode3(); break;
			}
		}
		else
		{
			// blackTexCounter starts at -1.5 and gains 0.5 per second, so the black overlay begins
			// three seconds after death and GameOver loads at 1.7, 6.4 seconds in.
			blackTexCounter += Time.deltaTime * 0.5f;
			if(blackTexCounter >= 1.7f)
			{
				ads.ShowTheAd();
				Application.LoadLevel("GameOver");
			}
		}
		ManchmalRauschen();
		// doRauschenCheck remembers the last state, so RauschenStop runs only once when the random
		// static ends; Start sets it true, so the first frame also resets the texture.
		if(doRauschen)
		{
			Rauschen();
			doRauschenCheck = true;
		}
		else if(doRauschen != doRauschenCheck)
		{
			RauschenStop();
			doRauschenCheck = false;
		}
		LookToPlayer();
	}

	void OnGUI() {
		if(tempVolume > 0)
		{
			guiColor.a = tempVolume;
			GUI.color = guiColor;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), rauschenTex[rauschenTexID], ScaleMode.StretchToFill, true, 0);
			rauschenTexID++;
			if(rauschenTexID == 3){rauschenTexID = 0;}
		}
		if(blackTexCounter > 0)
		{
			guiColor.a = blackTexCounter;
			GUI.color = guiColor;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackTex, ScaleMode.StretchToFill, true, 0);
		}
	}

	void ManchmalRauschen()
	{
		// A four-step cycle: quiet for 1 to 5 seconds, then a burst of static lasting a random 0.1
		// to 2 seconds, then back to step 1.
		switch(manchmalRauschenMode)
		{
			case 1: doRauschen = false; manchmalRauschenCounter = Random.Range(1f,5f); manchmalRauschenMode = 2; break;
			case 2: 
				manchmalRauschenCounter -= Time.deltaTime;
				if(manchmalRauschenCounter < 0)
				{
					manchmalRauschenMode = 3;
				}
				break;
			case 3: manchmalRauschenCounter = Random.Range(0.1f,2f); manchmalRauschenMode = 4; break;
			case 4:
				doRauschen = true;
				manchmalRauschenCounter -= Time.deltaTime;
				if(manchmalRauschenCounter < 0)
				{
					manchmalRauschenMode = 1;
				}
				break;
		}
	}

	void Start () {
		exitPressed = false;
		exitCounter = 0;
		goToBonus = false;
		blackTexCounter = -1.5f;
		manchmalRauschenMode = 1;
		doRauschen = false;
		doRauschenCheck = true;
		shockCounter = 60;
		guiColor = GUI.color;
		guiColor.a = 0.01f;
		GUI.color = guiColor;
		tempVolume = 0;
		doWalk = 0;
		mode = 0;
		modeCheck = -1;
		jumpCounter = -33;
		ghostSndCounter = 0;
		isDead = false;
		fpc.enabled = true;
		joy1.enabled = true;
		joy2.enabled = true;
	}

	void Mode0()
	{
		if(mode != modeCheck)
		{
			jumpCounter = -33;
			modeCheck = mode;
			float m;
			if(rageState < 100){
				m = 55.0f;
			}else if(rageState < 200){
				m = 50.0f;
			}else if(rageState < 300){
				m = 45.0f;
			}else if(rageState < 400){
				m = 40.0f;
			}else if(rageState < 500){
				m = 30.0f;
			}else{
				m = 20.0f;
			}
			// The upper bound falls with rage; for example, at rageState 250 the wait is 10 to 45
			// seconds.
			modeCounter = Random.Range(10.0f,m);
			//Teleport
			gameObject.transform.position = new Vector3(-5000,-5000,-5000);
		}
		modeCounter -= Time.deltaTime;
		if(modeCounter < 0)
		{
			mode = 1;
		}
	}

	void Mode1()
	{
		if(modeCheck != mode)
		{
			modeCheck = mode;
			//Position berechnen
			modeCounter = 0;
			float r_x, r_z;
			// Each axis gets its own offset from the player in a band that narrows with rage, for
			// example 6 to 20 units at rageState 250. Below, each sign is flipped with even odds.
			if(rageState < 100){
				r_x = Random.Range(15.0f,28.0f);
				r_z = Random.Range(15.0f,28.0f);
			}else if(rageState < 200){
				r_x = Random.Range(7.0f,24.0f);
				r_z = Random.Range(7.0f,24.0f);
			}else if(rageState < 300){
				r_x = Random.Range(6.0f,20.0f);
				r_z = Random.Range(6.0f,20.0f);
			}else if(rageState < 400){
				r_x = Random.Range(5.0f,16.0f);
				r_z = Random.Range(5.0f,16.0f);
			}else if(rageState < 500){
				r_x = Random.Range(4.0f,11.0f);
				r_z = Random.Range(4.0f,11.0f);
			}else{
				r_x = Random.Range(2.0f,7.0f);
				r_z = Random.Range(2.0f,7.0f);
			}
			if(Random.Range(0,2) == 1)
			{
				r_x = -r_x;
			}
			if(Random.Range(0,2) == 1)
			{
				r_z = -r_z;
			}
			//Teleport
			Teleport(new Vector3(r_x+playerPos.position.x,0,r_z+playerPos.position.z));
		}
		modeCounter += Time.deltaTime;
		if(modeCounter > 0.5f)
		{
			RauschenStop();
			mode = 2;
		}
		else
		{
			Rauschen();
		}
	}

	void Mode2()
	{
		if(modeCheck != mode)
		{
			modeCheck = mode;
			GehenStop();
			// Standing time shrinks with rage; a walking ghost (doWalk 2, chosen in Teleport) gets
			// three extra seconds.
			if(rageState < 100)
			{	
				modeCounter = Random.Range(0.5f, 12.0f);
			}
			else if(rageState < 200)
			{
				modeCounter = Random.Range(0.5f, 8.0f);
			}
			else if(rageState < 300)
			{
				modeCounter = Random.Range(0.5f, 7.0f);
			}
			else if(rageState < 400)
			{
				modeCounter = Random.Range(0.4f, 5.0f);
			}
			else
			{
				modeCounter = Random.Range(0.3f, 2.0f);
			}
			if(doWalk == 2)
			{
				modeCounter += 3;
			}
			// Hop counts use the int Random.Range, whose top is exclusive: 0 or 1 below 100 rage,
			// 0 to 4 just below 400, and 4 or 5 from 400 on.
			if(jumpCounter == -33)
			{
				if(rageState < 100)
				{	
					jumpCounter = Random.Range(0, 2);
				}
				else if(rageState < 200)
				{
					jumpCounter = Random.Range(0, 3);
				}
				else if(rageState < 300)
				{
					jumpCounter = Random.Range(0, 4);
				}
				else if(rageState < 400)
				{
					jumpCounter = Random.Range(0, 5);
				}
				else
				{
					jumpCounter = Random.Range(4, 6);
				}
			}
		}
		Gehen();
		modeCounter -= Time.deltaTime;
		if(modeCounter < 0)
		{
			mode = 3;
		}
	}

	void Mode3()
	{
		Gehen();
		if(modeCheck != mode)
		{
			modeCounter = 0;
			modeCheck = mode;
			mode3Ported = false;
		}
		modeCounter += Time.deltaTime;
		Rauschen();
		// At 0.3 seconds the ghost hops once if hops remain; otherwise it returns to mode 0 at
		// once, without reaching the 0.6 second branch.
		if(!mode3Ported && modeCounter > 0.3f)
		{
			mode3Ported = true;
			if(jumpCounter > 0)
			{
				GetTelePos();
			}
			else
			{
				mode = 0;
			}
		}
		// A jumpCounter of 2 gives two hops: it drops 2 to 1 and then 1 to 0 here, and the next
		// mode 3 finds 0 and returns to mode 0.
		if(modeCounter > 0.6f)
		{
			RauschenStop();
			if(jumpCounter > 0)
			{
				mode = 2;
			}
			else
			{
				mode = 0;
			}
			jumpCounter--;
		}
	}

	void DisableControl()
	{
		if(!walk.IsDead)
		{
			fpc.enabled = false;
			joy1.enabled = false;
			joy2.enabled = false;
			walk.IsDead = true;
		}
	}
	
	void ShockSound()
	{
		shockCounter += Time.deltaTime;
		// While the ghost is visible but over 8 units away, the timer is held at 55. The shock
		// clip plays only when the timer passes 70 within 8 units. Shocks are therefore at least
		// 70 seconds apart, and the first can come about 10 seconds after Start.
		if(shockCounter > 55 && distance > 8 && GetComponent<Renderer>().isVisible)
		{
			shockCounter = 55;
		}
		if((shockCounter > 70 && distance < 8) && GetComponent<Renderer>().isVisible)
		{
			shockCounter = 0;
			shockSnd.clip = shockClip;
			shockSnd.Play();
		}
	}

	void DeadCheckAndDo()
	{
		// Inside 2.5 units the death sequence starts once; after that, every frame turns the
		// player's view toward the ghost.
		if(distance < 2.5f && !isDead)
		{
			isDead = true;
			GehenStop();
			RauschenStop();
			shockSnd.clip = endClip;
			shockSnd.Play();
			ghostVisibleSound.Stop();
			schrillSound.Stop();
			atmen.Stop();
		}
		if(isDead)
		{
			LookToGhost();
		}
	}

	void GetDistance()
	{
		distance = Vector3.Distance(new Vector3(this.transform.position.x, playerPos.position.y, this.transform.position.z), playerPos.position);
	}

	void LookToPlayer()
	{
		gameObject.transform.LookAt(new Vector3(playerPos.position.x,gameObject.transform.position.y,playerPos.position.z));
	}

	void LookToGhost()
	{
		cam.transform.localRotation = Quaternion.identity;
		DisableControl();
		Quaternion newRotation = Quaternion.LookRotation(new Vector3(this.transform.position.x,this.transform.position.y+2.5f,this.transform.position.z) - playerPos.transform.position);
		newRotation.x = 0;
		newRotation.z = 0;
		playerPos.transform.rotation = Quaternion.Slerp(cam.transform.rotation, newRotation, 4 * Time.deltaTime);
	}

	void Gehen()
	{
		if(doWalk == 2)
		{
			// Walk speed grows with rage; for example, rageState 250 gives 2.7 units per second
			// and an animation speed of 1.08. The ghost moves along its facing, which LookToPlayer
			// keeps aimed at the player.
			float delta = 1.2f+rageState*0.006f;
			gameObject.GetComponent<Animation>()["santa_walk"].speed = delta*0.4f;
			gameObject.GetComponent<Animation>().CrossFade("santa_walk");
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime * delta);
			SetY(gameObject.transform.position);
		}
	}

	void GehenStop()
	{
		gameObject.GetComponent<Animation>()["santa_rest"].speed = 0.6f;
		gameObject.GetComponent<Animation>().Play("santa_rest");
	}

	void GetTelePos()
	{
		// Hops follow the facing toward the player. From 10 units away the ghost moves 2.5 to 6
		// forward and up to 3 sideways. Within 4 units it lands 1.6 ahead with at most 0.8
		// sideways, inside the 2.5 kill radius.
		if(distance > 4)
		{
			float d = Random.Range(0,distance*0.6f) - distance*0.3f;
			gameObject.transform.Translate(Vector3.forward * Random.Range(distance*0.25f,distance*0.6f));
			gameObject.transform.Translate(Vector3.left * d);
		}
		else
		{
			float d = Random.Range(0,distance*0.4f) - distance*0.2f;
			gameObject.transform.Translate(Vector3.forward * (distance-1.6f));
			gameObject.transform.Translate(Vector3.left * d);
		}
		Teleport(gameObject.transform.position);
	}

	void Teleport(Vector3 telePos)
	{
		SetY(telePos);
		if(rageState > 450)
		{
			doWalk = Random.Range(0,3);
		}
		else
		{
			doWalk = Random.Range(0,4);
		}
		if(doWalk == 2)
		{
			Gehen();
		}
		else
		{
			GehenStop();
		}
		// distance still holds the value measured at the start of the frame, before the move.
		if(GetComponent<Renderer>().isVisible || distance < 6)
		{
			teleportSound.Play();
		}
	}

	void SetY(Vector3 telePosY)
	{
		// A ray cast from height 300 and reaching 350 units down finds the ground, and y becomes
		// 300 - (hit.distance - 1.5); ground at y 10 puts the ghost at 11.5. With no hit, y stays
		// at 300.
		telePosY.y = 300;
		RaycastHit hit;
		if(Physics.Raycast(telePosY, -Vector3.up, out hit, 350))
		{
			telePosY.y -= hit.distance-1.5f;
		}
		gameObject.transform.position = telePosY;
	}

	void LookAtGhostSound()
	{
		//schrillSound
		if(GetComponent<Renderer>().isVisible && distance < 10 && tempVolume < 0.4f)
		{
			// Within 10 units and while visible, the shriek volume moves at 0.1 per second toward
			// a tenth of the distance, so 0.3 at 3 units. At 0.4 or out of view it decays at 0.2
			// per second. OnGUI uses the same value as the noise overlay alpha.
			if(tempVolume < distance*0.1f)
			{
				tempVolume += Time.deltaTime*0.1f;
			}
			else
			{
				tempVolume -= Time.deltaTime*0.1f;
			}
			schrillSound.volume = tempVolume;
		}
		else if (tempVolume > 0)
		{
			tempVolume -= Time.deltaTime*0.2f;
			schrillSound.volume = tempVolume;
		}
		//ghostVisibleSound
		if(mode != 0 && ghostSndCounter < 0.7f && GetComponent<Renderer>().isVisible)
		{
			ghostSndCounter += 0.2f*Time.deltaTime;
			ghostVisibleSound.volume = ghostSndCounter;
		}
		else if(ghostSndCounter > 0 && !GetComponent<Renderer>().isVisible)
		{
			ghostSndCounter -= 0.2f*Time.deltaTime;
			ghostVisibleSound.volume = ghostSndCounter;
		}
	}

	void RauschenStop()
	{
		GetComponent<Renderer>().material.mainTexture = geistTexturen[0];
		if(geistRauschen.isPlaying)
		{
			geistRauschen.Stop ();
		}
		rauschenCounter = 1;
		rauschenID = 0;
	}
	
	void Rauschen()
	{
		// The texture cycles about twelve times a second; the noise sound only starts while the
		// ghost is on screen.
		if(!geistRauschen.isPlaying && GetComponent<Renderer>().isVisible)
		{
			geistRauschen.Play ();
		}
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
			GetComponent<Renderer>().material.mainTexture = geistTexturen[rauschenID];
		}
	}
}
