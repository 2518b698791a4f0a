/*
 * On scene start, records the level with the given ID as reached in the shared SaveGame flags,
 * writing a flag only if it is not already 33.
 */
using UnityEngine;

public class SaveMe : MonoBehaviour {

	//ID of level
	public int levelID;
	SaveGame saveGame = new SaveGame();

	// Use this for initialization
	void Start () {
		// IDs 2 and 3 have their own flags; any other ID marks the bonus level playable.
		switch (levelID){
		case 2:
			if (saveGame.LevelTwo != 33){
				saveGame.SaveTwo();
			}
			break;
		case 3:
			if (saveGame.LevelEnd != 33){
				saveGame.SaveEnd();
			}
			break;
		default:
			if (saveGame.LevelBonus_playable != 33){
				saveGame.SaveBonus_playable();
			}
			break;
		}
	}

}
