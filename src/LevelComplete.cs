using UnityEngine;
using MadLevelManager;

/// <summary>
/// Marks the loaded scene as completed in the MadLevelManager profile as soon as this object
/// starts.
/// </summary>
public class LevelComplete : MonoBehaviour {

	void Start () {
        MadLevelProfile.SetCompleted(Application.loadedLevelName, true);
    }
	
	// Update is called once per frame
	void Update( ) {
	
	}

    void OnApplicationPause (bool paused) {
        if (!paused) {
        }
    }
}
