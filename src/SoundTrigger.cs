using UnityEngine;

/// <summary>
/// Trigger volume that swaps the footstep set in Walk while the player is inside.
/// </summary>
public class SoundTrigger : MonoBehaviour {

	public Walk walk;
	public int exitMode;
	/// <summary>
	/// Walk plays 0 as normal and 1 as wood; any other value keeps the last clip chosen.
	/// </summary>
	public int enterMode = 1;

	//changes walk sound
	void OnTriggerEnter () {
		walk.WalkSoundMode = enterMode;
	}

	//changes walk sound back to where we came from
	void OnTriggerExit () {
		walk.WalkSoundMode = exitMode;
	}
}
