/*
 * Reads menu keys each frame. R and M open store pages, S loads the train select scene, and Escape
 * sends a message to the receiver and then quits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public GameObject mReciever;
	// Update is called once per frame
	void Update () {
        if (CFInput.GetKeyDown(KeyCode.R)) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.railgame");
        }
        if (CFInput.GetKeyDown(KeyCode.S)) {
			Application.LoadLevel("TrainSelect");
        }
        if (CFInput.GetKeyDown(KeyCode.M)) {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
        }
        if (CFInput.GetKeyDown(KeyCode.Escape)) {
            // SendMessage runs before Quit, so the receiver's Local method is called first.
            mReciever.SendMessage("Local");
            Application.Quit();
        }
    }
}
