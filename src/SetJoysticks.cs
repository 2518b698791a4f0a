/*
 * On Awake, applies the joystick layout, transparency and brightness from the shared
 * JoystickPosition fields to a level's stick textures and lights, using the same placement
 * arithmetic as Menu.Settings.
 */
using UnityEngine;

public class SetJoysticks : MonoBehaviour {

	public bool bonusMap;

	public GUITexture leftStick;
	public GUITexture backL;
	public GUITexture rightStick;
	public GUITexture backR;
	SaveGame saveGame = new SaveGame();
	JoystickPosition jp = new JoystickPosition();
	Color stickColor;

	public Light flashlight;
	public Light otherLight;
	
	void Awake () {
		flashlight.spotAngle = 60;
		// MyColor is set only in Menu.Start, so the stick colour here is whatever the menu stored
		// earlier in the session.
		stickColor = jp.MyColor;
		flashlight.intensity = jp.Flashlight;
		otherLight.intensity = jp.Flashlight * 0.1f;
		
		float slidingFingerW = jp.W * 2;
		backL.pixelInset = new Rect(jp.X -  slidingFingerW * 0.5f, jp.Y - slidingFingerW * 0.5f,slidingFingerW, slidingFingerW);
		leftStick.pixelInset = new Rect (jp.X -  jp.W * 0.5f, jp.Y - jp.W * 0.5f, jp.W, jp.W );
		
		// The right stick mirrors the left one, with its inset measured from the right screen edge
		// using the same X.
		backR.pixelInset = new Rect(Screen.width -  (jp.X + slidingFingerW * 0.5f), jp.Y - slidingFingerW * 0.5f,slidingFingerW, slidingFingerW);
		rightStick.pixelInset = new Rect (Screen.width - (jp.X +  jp.W * 0.5f), jp.Y - jp.W * 0.5f, jp.W, jp.W );
		
		stickColor.a = jp.A;
		rightStick.color = stickColor;
		leftStick.color = stickColor;
		stickColor.a = jp.A * 0.15f;
		backL.color = stickColor;
		backR.color = stickColor;
		flashlight.enabled = true;
		otherLight.enabled = true;
	}
}
