/*
 * Drives the first-person view each frame: resets stray camera position and rotation components,
 * steers a flashlight toward the camera's pitch, and picks camera animations from the character's
 * speed. When IsDead is set it widens the field of view and crossfades once to the death
 * animation. While moving, a footstep plays each time the bobbing camera crosses sides, drawn from
 * the normal or wood set chosen by walkSoundMode, which SoundTrigger changes. isDead and
 * walkSoundMode are static and shared by all Walk instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class Walk : MonoBehaviour {

	bool flashlightON;
	bool moveLightDown;
	public Quaternion myRotation;
	public Transform lightTransform;
	public Light myFlashlight;
	public CharacterController playerController;
	public Animation cameraAnimation;
	public Camera cam;
	Quaternion flashRotation;
	bool flashRun = true;
	static bool isDead;
	bool isDeadCheck;
	bool runKlicked;
	bool runCoolDown;
	public AudioSource atmen;
	float atmenCounter;
	public FirstPersonControl fpC;
	bool run;
	bool runButton;
	float tempSpeed;
	public AudioClip klick1;
	public AudioClip klick2;
	public AudioSource klickSnd;
	static int walkSoundMode;  //0 normal //1 wood
	public AudioClip[] walkingSound = new AudioClip[6];
	public AudioClip[] walkingWoodSound = new AudioClip[6];
	bool sndPlayedLeft;
	public Transform camAnimationPos;
	public AudioSource laufenSound;
	
	public bool IsDead{
		get {return isDead;}
		set {isDead = value;}
	}
	
	// Use this for initialization
	void Start () {
		fpC.forwardSpeed = 2.3f;
		fpC.sidestepSpeed = 2.0f;
		fpC.backwardSpeed = 2.0f;
		flashlightON = true;
		myRotation = lightTransform.localRotation;
		walkSoundMode = 0;
		runCoolDown = false;
		runKlicked = false;
		atmenCounter = 0.0f;
		sndPlayedLeft = true;
		isDead = false;
		isDeadCheck = false;
		run = false;
		cameraAnimation.GetComponent<Animation>()["Camera_Rest"].speed = 0.4f;
		cameraAnimation.GetComponent<Animation>()["Camera_Run"].speed = 0.7f;
	}

	public bool RunButton{
		set {runButton = value;}
	}
	
	void Run(){
	}
	
	//reset cameras position and rotation
	//if dead, play death animation
	//else, run, or play rest animation
	void Update () {
		// The camera's local position resets to zero whenever its z and y differ, so only offsets
		// with z equal to y survive.
		if (cam.transform.localPosition.z != cam.transform.localPosition.y){
			cam.transform.localPosition = new Vector3(0, 0, 0);
		}
		if (cam.transform.localRotation.y != cam.transform.localRotation.z){
			// Zeroes the y and z rotation components, keeping x and w, whenever the two differ.
			cam.transform.localRotation = new Quaternion(cam.transform.localRotation.x, 0f, 0f, cam.transform.localRotation.w);
		}

		FlashlightOnOff();
		if (isDead){
			SetFlashlightBack();
			if (cam.fieldOfView < 110){
				cam.fieldOfView += 15 * Time.deltaTime;

			}
			if (!isDeadCheck){
				isDeadCheck = true;
				cameraAnimation.CrossFade("Camera_Death");
			}
		}else{
			Run();
			if (playerController.velocity.magnitude > 0.3f){
				cameraAnimation.CrossFade("Camera_Run");
				WalkSound();
				// Animation speed is a quarter of ground speed, capped at 0.7: speed 2.3 gives
				// 0.575, speed 4 gives 1.0, capped to 0.7.
				tempSpeed = playerController.velocity.magnitude * 0.25f;
				if (tempSpeed > 0.7f){
					tempSpeed = 0.7f;
				}
				cameraAnimation.GetComponent<Animation>()["Camera_Run"].speed = tempSpeed;
				if(run){
					flashRun = true;
					// The light pitches up fast to 0.37, then swings between about 0.38 and 0.48
					// at 0.26 per second, climbing while moveLightDown is true.
					if (myRotation.x < 0.37f){
						myRotation.x += 1f * Time.deltaTime;
					}else if (moveLightDown && myRotation.x < 0.48f){
						myRotation.x += 0.26f* Time.deltaTime;
					}else{
						moveLightDown = false;
					}
					if (!moveLightDown && myRotation.x > 0.38f){
						myRotation.x -= 0.26f * Time.deltaTime;
					}else{
						moveLightDown = true;
					}
					lightTransform.localRotation = myRotation;
				}else{
					SetFlashlightBack();
				}
			}else{
				cameraAnimation.CrossFade("Camera_Rest");
				SetFlashlightBack();
			}
		}
	}

	void SetFlashlightBack(){
		// Eases the light's x toward the camera's at 2 per second, ignoring gaps within 0.01; when
		// the gap fits in one step it snaps and clears flashRun, after which the camera rotation
		// is copied outright. E.g. gap 0.1 at 0.02 s frames goes 0.06, 0.02, then snaps.
		if (flashRun){
			if(myRotation.x > cam.transform.localRotation.x + 0.01f){
				if (myRotation.x - cam.transform.localRotation.x <= 2 * Time.deltaTime){		
					myRotation.x = cam.transform.localRotation.x;
					flashRun = false;
				}else{
					myRotation.x -= 2f * Time.deltaTime;
				}
			}else if(myRotation.x < cam.transform.localRotation.x - 0.01f){
				if (cam.transform.localRotation.x - myRotation.x <= 2 * Time.deltaTime){		
					myRotation.x = cam.transform.localRotation.x;
					flashRun = false;
				}else{
					myRotation.x += 2f * Time.deltaTime;
				}
			}
		}else{
			myRotation = cam.transform.localRotation;
		}
		lightTransform.localRotation = myRotation;
	}

	void FlashlightOnOff(){
	}

	public int WalkSoundMode{
		set {walkSoundMode = value;}
	}

	void WalkSound(){
		// Toggling sndPlayedLeft fires one step each time x crosses zero in the expected
		// direction.
		if (sndPlayedLeft && camAnimationPos.localPosition.x > 0 || !sndPlayedLeft && camAnimationPos.localPosition.x < 0 ){
			sndPlayedLeft = !sndPlayedLeft;
			if (walkSoundMode == 0){
				laufenSound.clip = walkingSound[Random.Range(0, walkingSound.Length)];
			}else if (walkSoundMode == 1){
				laufenSound.clip = walkingWoodSound[Random.Range(0, walkingWoodSound.Length)];
			}
			laufenSound.Play();
		}
	}
}
