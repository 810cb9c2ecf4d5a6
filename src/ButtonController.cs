/*
 * UI button handlers that load the level menu, reload the current level, or load the next level.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {

	public void Menu() {
		Application.LoadLevel("LevelScene");
	}
	
	public void Restart() {
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Next() {
		// On the last level, Next does nothing.
		if(MadLevelManager.MadLevel.HasNext()) {
			Application.LoadLevel(MadLevelManager.MadLevel.GetNextLevelName());
		}
	}
}
