/*
 * Stores the on-screen joystick layout, its transparency, the light brightness and the grass
 * density in static fields, so every JoystickPosition instance reads and writes the same values.
 * Load and Save move these to and from PlayerPrefs, and Standard supplies defaults sized from the
 * screen height.
 */
using UnityEngine;

public class JoystickPosition {

	public void Standard(){
		flashlight = 5;
		a_ = 0.3f;
		// The defaults scale with the screen height; at 1080 pixels, X and Y become 270 and W
		// becomes 216.
		x_ = Screen.height*0.25f;
		y_ = Screen.height*0.25f;
		w_ = Screen.height * 0.2f;
		enableGrass = 0.15f;
	}


	private static float x_;
	private static float y_;
	private static float w_;
	private static float a_;

	private static float flashlight;

	private static Color myColor;

	private static float enableGrass;

	public Color MyColor{
		set{myColor = value;}
		get{return myColor; }
	}

	public float X{
		set{x_ = value;}
		get{return x_; }
	}

	public float Y{
		set{y_ = value;}
		get{return y_; }
	}
	public float A{
		set{a_ = value;}
		get{return a_; }
	}
	public float W{
		set{w_ = value;}
		get{return w_; }
	}
	public float Flashlight{
		set{flashlight = value;}
		get{return flashlight; }
	}
	public float EnableGrass{
		set{enableGrass = value;}
		get{return enableGrass; }
	}

	public void Load(){
		enableGrass = PlayerPrefs.GetFloat("enableGrass");
		x_ = PlayerPrefs.GetFloat("x");
		y_ = PlayerPrefs.GetFloat("y");
		w_ = PlayerPrefs.GetFloat("w");
		a_ = PlayerPrefs.GetFloat("a");
		flashlight = PlayerPrefs.GetFloat("flashlight");
		// PlayerPrefs.GetFloat returns 0 for a missing key, so a zero transparency is taken as no
		// saved layout and the defaults replace every loaded value.
		if(A == 0.0f){
			Standard();
		}
	}

	public void Save(){
		PlayerPrefs.SetFloat("x",x_);
		PlayerPrefs.SetFloat("a",a_);
		PlayerPrefs.SetFloat("y",y_);
		PlayerPrefs.SetFloat("w",w_);
		PlayerPrefs.SetFloat("flashlight",flashlight);
		PlayerPrefs.SetFloat("enableGrass",enableGrass);
	}
	
}
