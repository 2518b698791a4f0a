/*
 * Runs the main menu: a start page, a level chooser, credits and a settings screen, picked by mode
 * and drawn by OnGUI. Leaving the menu goes through a fade: when einblenden is 2, blackCounter
 * rises, and once it reaches 1, Update loads a scene or quits according to goTo; when einblenden
 * is 1, the screen fades in from black on entry. Settings edits the shared JoystickPosition values
 * live on preview sticks, lights and terrain, and Save & Back stores them together with the mouse
 * settings. MENUAD is asked for an ad on exit and on alternate level starts, and the banner is
 * hidden when a level is chosen.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public AudioSource klickSound;

	public Texture2D premiumTex;
	public Texture2D banner;
	public Texture2D blackTex;
	public Texture2D lvlOne;
	public Texture2D lvlOne_hover;
	public Texture2D lvlTwo;
	public Texture2D lvlTwo_hover;
	public Texture2D lvlTwoLocked;
	public Texture2D bonus_hover;
	public Texture2D bonus;
	public Texture2D bonus_locked;
	public Texture2D end;
	public Texture2D end_hover;
	public Texture2D end_Locked;
	public Texture2D joyTex;
	public Texture2D joyTex_back;
	public GUISkin mySkin;
	public GUISkin chooseLvlSkin;
	public MENUAD ads;

	int mode;

	SaveGame saveGame = new SaveGame();
	Bonus_Base bonusBase = new Bonus_Base();
	public MenuBanner menuBanner;

	/// <summary>
	/// einblenden holds the fade state (1 fading in, 2 fading out before leaving, 0 idle), and goTo
	/// picks what the fade-out leads to.
	/// </summary>
	int einblenden;
	int goTo;
	float blackCounter;
	Color myColor;
	Color stickColor;
	bool lockedTwo;
	bool lockedEnd;
	bool lockedBonus;

	public Texture btnTexW;
	public Texture btnTexG;

	public Terrain myTerrain;

	JoystickPosition jp = new JoystickPosition();
	public Light myLight;
	public Light flashlight;
	public GUITexture leftStick;
	public GUITexture backL;
	public GUITexture rightStick;
	public GUITexture backR;

	/// <summary>
	/// This flag is static, so it survives scene loads; it flips on every level start, so only the
	/// first, third and later odd starts request an ad.
	/// </summary>
	static bool firstStart = true;
	bool controlSetting;
	string isMouseInvert_str;
	bool isMouseInvert;
	float mouseSensitivity;

	

	// Use this for initialization
	void Start () {
		// The banner is shown, and the preview sticks and lights are switched off; only the
		// Settings screen turns them on.
		menuBanner.ShowMe = true;
		saveGame.DoDay = false;
		myLight.intensity = 0.0f;
		flashlight.intensity = 0.0f;
		leftStick.enabled = false;
		rightStick.enabled = false;
		backL.enabled = false;
		backR.enabled = false;

		// Fills the static joystick fields that Settings here and SetJoysticks in the levels read.
		jp.Load();
		


		bonusBase.StartUnnormal = false;
		stickColor = leftStick.color;
		jp.MyColor = leftStick.color;
		
		saveGame.LoadAll();
		
		mouseSensitivity = saveGame.Sensitivity;
	
		// ChangeMouseInvert flips this flag straight afterwards, so a stored 3 ends up as not
		// inverted, matching Save & Back, which writes 3 for not inverted and 5 for inverted.
		if(saveGame.InvertMouse == 3){
			isMouseInvert = true;
		}else{
			isMouseInvert = false;
		}

		ChangeMouseInvert();
			
		// A level counts as unlocked only when SaveGame holds exactly 33 for it; any other value
		// leaves it locked.
		if(saveGame.LevelEnd == 33){
			lockedEnd = false;

		}else{
				lockedEnd = true;
			
		}
		
		if(saveGame.LevelTwo == 33){
			lockedTwo = false;
				
		}else{
			lockedTwo = true;
		}

		if(saveGame.LevelBonus_playable == 33){
			lockedBonus = false;
			
		}else{
			lockedBonus = true;
		}

		mode = 1;
		goTo = -1;
		einblenden = 1;
		myColor = GUI.color;
		// blackCounter starts at 1, so the menu opens fully black and fades in at 0.5 per second,
		// which takes two seconds.
		blackCounter = 1;
	}





	// Update is called once per frame
	void Update () {



		// These are set every frame so the cursor stays free and visible while the menu runs.
		Screen.lockCursor = false;
		Cursor.visible = true;
		//if Esc/quit button pressed, show ad -> then quit
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace)){
			if(mode == 1){
				klickSound.Play();
				einblenden = 2;
				goTo = 0;
				ads.ShowTheAd();
			}
			else{
				// From any other screen, Escape returns to the start page and switches off the
				// settings previews; jp.Save is not called here, so changed sliders are held only
				// in the static fields.
				myLight.intensity = 0.0f;
				flashlight.intensity = 0.0f;
				leftStick.enabled = false;
				rightStick.enabled = false;
				backL.enabled = false;
				backR.enabled = false;
				mode = 1;
			}

		}

		//if first boot, or leave any level -> animation (fade)
		if(einblenden == 1){
			blackCounter = blackCounter -Time.deltaTime * 0.5f;
			if(blackCounter <= 0.0f){
				blackCounter = 0.0f;
				einblenden = 0;

			}
		}
		//if get into a level -> fade & call new level
		else if (einblenden == 2){
			// The fade-out runs at 1 per second, so starting from 0 the scene change or quit
			// happens after about one second.
			blackCounter = blackCounter + Time.deltaTime;
			if(blackCounter >= 1.0f){
				switch(goTo){
				
				case 0:
					Application.Quit();
					break;
				case 1: Application.LoadLevel("Start_Level");
					break;
				case 2:	Application.LoadLevel("Boot_Level");
					break;
				case 3: Application.LoadLevel("Bonus_Level");
					break;
				case 4: Application.LoadLevel("End_Level");
					break;
				}
				
			}
		}
	}//end update

	void OnGUI(){
		//mode selection 0.Level 1.Start 3.Credits 4.Settings
		if(mode == 0){
			ChooseLevel();
		}
		else if(mode == 1){
			StartSeite();
		}
		else if(mode == 3){
			Credits();
		
		}

		else if(mode == 4){
			Settings();
		}

		//enable fade out
		if(blackCounter > 0.0f){
			// The overlay is drawn after the current screen so that it covers it, with alpha equal
			// to blackCounter.
			myColor.a = blackCounter;
			GUI.color = myColor;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blackTex,ScaleMode.StretchToFill,true);
		}

	}

	void StartSeite(){
		//premium link in free version
		chooseLvlSkin.button.hover.background = premiumTex;
		// chooseLvlSkin is shared with ChooseLevel, so its button backgrounds are set again on
		// each pass before this image button is drawn.
		chooseLvlSkin.button.normal.background = premiumTex;
		chooseLvlSkin.button.active.background = premiumTex;
		GUI.skin = chooseLvlSkin;
		if (GUI.Button(new Rect (0,Screen.height * 0.7f,Screen.height * 0.4f,Screen.height * 0.3f),
		               "")){
			//rate app 5stars android
			Application.OpenURL("market://details?id=com.examplestudio.RadiumFree");
			klickSound.Play();
		}
		// The font size follows the screen height at 8 percent, for example 86 pixels at 1080.
		mySkin.button.fontSize = (int)(Screen.height * 0.08f);
		GUI.skin = mySkin;

		//banner
		myColor.a = 1;
		// Resets the alpha that the fade overlay leaves on myColor, so the banner is drawn fully
		// opaque.
		GUI.color = myColor;
		GUI.DrawTexture(new Rect(Screen.width * 0.37f,Screen.height * 0.12f,Screen.width * 0.26f,Screen.height * 0.2f),banner,ScaleMode.StretchToFill,true);
		//Games chooser button
		if (GUI.Button(new Rect	(Screen.width * 0.4f,Screen.height * 0.4f,Screen.width*0.2f,Screen.height*0.1f),
           	"Play")) {
			klickSound.Play();
			mode = 0;
		}
		//settings chooser button
		if (GUI.Button (new Rect		(Screen.width * 0.4f,Screen.height * 0.5f,Screen.width*0.2f,Screen.height*0.1f),
		            "Settings")) {
			klickSound.Play();
			mode = 4;
			// Settings previews the sticks on screen, so they are enabled on entry and disabled
			// again when the screen is left.
			leftStick.enabled = true;
			rightStick.enabled = true;
			backL.enabled = true;
			backR.enabled = true;
		}
		//credits chooser button
		if (GUI.Button (new Rect	(Screen.width * 0.4f,Screen.height * 0.6f,Screen.width*0.2f,Screen.height*0.1f),
		                "Credits")) {
			klickSound.Play();
			mode = 3;
		}
		//exit button
		if (GUI.Button (new Rect		(Screen.width * 0.4f,Screen.height * 0.7f,Screen.width*0.2f,Screen.height*0.1f),
		                "Exit")) {
			klickSound.Play();
			// Exit starts the fade-out with goTo 0, so Update quits once the screen is black; the
			// ad is requested at the same moment.
			einblenden = 2;
			goTo = 0;
			ads.ShowTheAd();
		}
	}

	void ChooseLevel(){
		//levels
		chooseLvlSkin.button.hover.background = lvlOne_hover;
		// Each image button sets the shared skin's backgrounds just before it is drawn, because
		// one skin serves all of them.
		chooseLvlSkin.button.normal.background = lvlOne;
		chooseLvlSkin.button.active.background = lvlOne;
		GUI.skin = chooseLvlSkin;
		if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height *0.35f,Screen.width*0.25f, Screen.height * 0.3f),"")){
			klickSound.Play();
			einblenden = 2;
			
			menuBanner.ShowMe = false;
			goTo = 1;
			// The ad shows only while firstStart is true, and the flag flips on every start, so
			// ads appear on alternate level starts.
			if(firstStart){
				ads.ShowTheAd();
			}
			firstStart = !firstStart;
		}
	


		if(!lockedEnd){
			chooseLvlSkin.button.hover.background = end_hover;
			chooseLvlSkin.button.normal.background = end;
			chooseLvlSkin.button.active.background = end;
		}else{
			chooseLvlSkin.button.hover.background = end_Locked;
			chooseLvlSkin.button.normal.background = end_Locked;
			chooseLvlSkin.button.active.background = end_Locked;
			
		}
		

		// The button is drawn even when locked, using end_Locked, but the && !lockedEnd test
		// ignores the click.
		if(GUI.Button(new Rect(Screen.width * 0.55f,Screen.height *0.35f,Screen.width *0.25f, Screen.height * 0.3f),"")&& !lockedEnd){
			klickSound.Play();

			einblenden = 2;
			menuBanner.ShowMe = false;
			goTo = 4;
			if(firstStart){
				ads.ShowTheAd();
			}
			firstStart = !firstStart;
		}
	

			//back button
		GUI.skin = mySkin;
		if (GUI.Button(new Rect		(Screen.width * 0.4f,Screen.height * 0.8f,Screen.width*0.2f,Screen.height*0.1f),
		               "Back")) {
			klickSound.Play();
			mode = 1;
		}
	}
	void Settings(){
		mySkin.button.fontSize = (int)(Screen.height * 0.06f);
		mySkin.label.fontSize = (int)(Screen.height * 0.06f);
		GUI.skin = mySkin;

		//set sticks
		float slidingFingerW = jp.W * 2;
		backL.pixelInset = new Rect(jp.X -  slidingFingerW * 0.5f, jp.Y - slidingFingerW * 0.5f,slidingFingerW, slidingFingerW);
		leftStick.pixelInset = new Rect (jp.X -  jp.W * 0.5f, jp.Y - jp.W * 0.5f, jp.W, jp.W );

		// The right pair is mirrored from the right edge; on a 1920-wide screen with the values
		// above, the background starts at 1620 and the stick at 1670.
		backR.pixelInset = new Rect(Screen.width -  (jp.X + slidingFingerW * 0.5f), jp.Y - slidingFingerW * 0.5f,slidingFingerW, slidingFingerW);
		rightStick.pixelInset = new Rect (Screen.width - (jp.X +  jp.W * 0.5f), jp.Y - jp.W * 0.5f, jp.W, jp.W );

		//joysticks
		if(controlSetting){
			GUI.Label(new Rect(Screen.width * 0.3f,Screen.height * 0.1f,Screen.width * 0.4f, Screen.height*0.1f), "Size");
			// Size ranges from 10 to 35 percent of the screen height, and the Horizontal and
			// Vertical ranges below depend on the new W.
			jp.W = GUI.HorizontalSlider(new Rect(Screen.width * 0.3f,Screen.height * 0.18f ,Screen.width*0.4f,Screen.height*0.1f), jp.W, Screen.height * 0.1f, Screen.height * 0.35f);
			
			GUI.Label(new Rect(Screen.width * 0.3f,Screen.height * 0.26f,Screen.width * 0.4f, Screen.height*0.1f), "Horizontal");
			jp.X = GUI.HorizontalSlider(new Rect(Screen.width * 0.3f,Screen.height * 0.34f ,Screen.width*0.4f,Screen.height*0.1f), jp.X, jp.W, Screen.width * 0.25f);
			
			GUI.Label(new Rect(Screen.width * 0.3f,Screen.height * 0.42f,Screen.width * 0.4f, Screen.height*0.1f), "Vertical");
			jp.Y = GUI.HorizontalSlider(new Rect(Screen.width * 0.3f,Screen.height * 0.5f ,Screen.width*0.4f,Screen.height*0.1f), jp.Y, jp.W, Screen.height - jp.W);
			
			GUI.Label(new Rect(Screen.width * 0.3f,Screen.height * 0.58f,Screen.width * 0.4f, Screen.height*0.1f), "Transparency");
			jp.A = GUI.HorizontalSlider(new Rect(Screen.width * 0.3f,Screen.height * 0.66f ,Screen.width*0.4f,Screen.height*0.1f), jp.A, 0.05f, 0.6f);

		


		}

		// These clamps run on every GUI pass, keeping X at least W and Y between W and the screen
		// height minus W, whatever a slider, Standard or Load produced.
		if(jp.X < jp.W){
			jp.X = jp.W;
		}
		if(jp.Y < jp.W){
			jp.Y = jp.W;
		}
		if(jp.Y > Screen.height - jp.W){
			jp.Y = Screen.height - jp.W;
		}

		// The sticks use alpha A and their backgrounds 15 percent of it, so the default 0.3 gives
		// the backgrounds 0.045.
		stickColor.a = jp.A;
		rightStick.color = stickColor;
		leftStick.color = stickColor;
		stickColor.a = jp.A * 0.15f;
		backL.color = stickColor;
		backR.color = stickColor;

		//set grass
		string tempString;
		if(jp.EnableGrass == 0){
			tempString = "Grass Disabled";	
		}
		else{
			tempString = "Grass Enabled";
		}
		// The density is applied on every pass, so the terrain previews the grass setting at once;
		// the button switches it between 0 and 0.22.
		myTerrain.detailObjectDensity = jp.EnableGrass;

		//graphics
		if(!controlSetting){
			//enable grass button
			if(GUI.Button(new Rect	(Screen.width * 0.3f,Screen.height * 0.32f,Screen.width*0.4f,Screen.height*0.1f),
			              tempString)) {
				if(jp.EnableGrass == 0){
					jp.EnableGrass = 0.22f;	
				}
				else{
					jp.EnableGrass = 0;
				}
			}  
			GUI.Label(new Rect(Screen.width * 0.3f,Screen.height * 0.5f,Screen.width * 0.4f, Screen.height*0.1f), "Brightness");
			// Brightness ranges from 3 to 8, and the second light gets a tenth of it, so 5 gives
			// 0.5.
			jp.Flashlight = GUI.HorizontalSlider(new Rect(Screen.width * 0.3f,Screen.height * 0.6f ,Screen.width*0.4f,Screen.height*0.1f), jp.Flashlight, 3 , 8);
			
			

		}
		flashlight.intensity = jp.Flashlight;
		myLight.intensity = jp.Flashlight * 0.1f;

		//show save & back button
		mySkin.button.fontSize = (int)(Screen.height * 0.08f);
		if (GUI.Button(new Rect	(Screen.width * 0.55f,Screen.height * 0.8f,Screen.width*0.25f,Screen.height*0.1f),
		               "Save & Back")) {
			klickSound.Play();
			mode = 1;
			
			saveGame.Sensitivity = mouseSensitivity;
			
			if(isMouseInvert){
				saveGame.InvertMouse = 5;
			}else{
				saveGame.InvertMouse = 3;
			}
			// The mouse settings are written through SaveGame and the joystick and graphics values
			// through jp.Save; the previews are then switched off, as on Escape.
			saveGame.SaveSettings();
			myLight.intensity = 0.0f;
			flashlight.intensity = 0.0f;
			leftStick.enabled = false;
			rightStick.enabled = false;
			backL.enabled = false;
			backR.enabled = false;
			jp.Save();
		}
		//standard settings
		if (GUI.Button(new Rect	(Screen.width * 0.25f,Screen.height * 0.8f,Screen.width*0.2f,Screen.height*0.1f),
		               "Standard")) {
			klickSound.Play();
			// Standard overwrites only the values in memory; nothing is stored until Save & Back
			// is pressed.
			jp.Standard();
		}
		//set buttons (controls / graphics)
		if(controlSetting){
			// The highlighted texture marks the active tab, and the buttons drawn afterwards sit
			// on the same rectangles and switch controlSetting.
			GUI.DrawTexture(new Rect(0,0,Screen.width * 0.2f, Screen.height * 0.12f),btnTexW,ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(0,Screen.height*0.15f,Screen.width * 0.2f,Screen.height * 0.12f),btnTexG,ScaleMode.StretchToFill,true);
		}
		else{
			GUI.DrawTexture(new Rect(0,0,Screen.width * 0.2f,Screen.height * 0.12f),btnTexG,ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(0,Screen.height * 0.15f,Screen.width * 0.2f, Screen.height * 0.12f),btnTexW,ScaleMode.StretchToFill,true);
			
		}
		if (GUI.Button(new Rect	(0,0,Screen.width * 0.2f,Screen.height * 0.12f),
		               "Controls")) {
				controlSetting = true;
		}
		if (GUI.Button(new Rect(0,Screen.height*0.15f,Screen.width * 0.2f,Screen.height * 0.12f),
		               "Graphics")) {
			controlSetting = false;
		}



	}//end Setting function
	void Credits(){
		GUI.skin = mySkin;
		// The shared skin's font size is set just before each label group, because a label is
		// drawn with whatever size is current.
		mySkin.label.fontSize = (int)(Screen.height * 0.04f);
		GUI.Label(new Rect(0 , Screen.height * 0.25f, Screen.width, Screen.height *0.1f),"Created By");
		mySkin.label.fontSize = (int)(Screen.height * 0.06f);
		GUI.Label(new Rect(0 , Screen.height * 0.35f, Screen.width, Screen.height *0.1f),"Sam Sample, Germany");

		GUI.Label(new Rect(0 , Screen.height * 0.45f, Screen.width, Screen.height *0.1f),"contact@studio.example");
		GUI.Label(new Rect(0 , Screen.height * 0.55f, Screen.width, Screen.height *0.1f),"www.studio.example");

		if (GUI.Button(new Rect	(Screen.width * 0.4f,Screen.height * 0.8f,Screen.width*0.2f,Screen.height*0.1f),
		               "Back")) {
			klickSound.Play();
			mode = 1;
		}
		
		
	}
	/// <summary>
	/// Flips isMouseInvert and sets the matching label text.
	/// </summary>
	void ChangeMouseInvert(){
		if(isMouseInvert){
			isMouseInvert = false;
			isMouseInvert_str = "Invert Mouse (OFF)";
		}else{
			isMouseInvert = true;
			isMouseInvert_str = "Invert Mouse (ON)";
		}
	}
}
