/*
 * If Bonus_Base.StartUnnormal is set or LevelTwo differs from 33, saves the bonus, hides boot's
 * renderer, moves the player here and destroys this object.
 */
using UnityEngine;

public class StartUnnormal : MonoBehaviour {
	public Transform player, boot;
	private Bonus_Base bonusBase = new Bonus_Base();
	private SaveGame saveGame = new SaveGame();

	void Start () {
		if(bonusBase.StartUnnormal || saveGame.LevelTwo != 33)
		{
			saveGame.SaveBonus();
			boot.GetComponent<Renderer>().enabled = false;
			player.transform.position = this.transform.position;
			Destroy (this.gameObject);
		}
	}
}
