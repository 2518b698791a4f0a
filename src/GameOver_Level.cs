/*
 * Fades a Game Over or thank-you label in and out, then loads the Menu scene.
 */
using UnityEngine;

public class GameOver_Level : MonoBehaviour {
	private Color tempClr;
	private bool einblenden;
	public bool gameOver = true;
	private float counter;
	public GUISkin mySkin;

	void Start () {
		tempClr = GUI.color;
		einblenden = true;
		counter = -0.02f;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	void Update () {
		if(einblenden)
		{
			// Rising at 0.2 per second from -0.02, the fade-in takes about 5.1 seconds; falling at
			// 0.5 per second, the fade-out takes about 2.
			counter += Time.deltaTime*0.2f;
			if(counter > 1)
			{
				einblenden = false;
			}
		}
		else
		{
			counter -= Time.deltaTime*0.5f;
			if(counter < 0)
			{
				Application.LoadLevel("Menu");
			}
		}
	}

	void OnGUI() {
		tempClr.a = counter;
		mySkin.label.normal.textColor = tempClr;
		GUI.skin = mySkin;
		if(gameOver)
		{
			GUI.Label(new Rect(0,0,Screen.width, Screen.height), "Game Over");
		}
		else
		{
			GUI.Label(new Rect(0,0,Screen.width, Screen.height), "Thanks for Playing");
		}
	}
}
