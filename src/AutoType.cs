/*
 * Types a message into the GUIText one letter at a time. Five seconds after the full message
 * shows, it clears the text. On an object named "LevelFinish" it then marks the current level
 * completed and loads "LevelScene". On one named "LevelFail" it then reloads the current level.
 * While it runs, Update keeps retagging Train as "Crash" for "LevelFail" and keeps cam active.
 */
using UnityEngine;
using System.Collections;

public class AutoType : MonoBehaviour {
	public AudioClip sound;
	
	
	private string message;	
	public string text;

	public float letterPause = 0.2f;

	private float count;
	
	public GameObject cam;
	
	public GameObject Train;
	void Awake() {
		// Font size scales with screen width.
		GetComponent<GUIText>().fontSize =  Screen.width/ 30;
	}

	void Start () {
		GetComponent<GUIText> ().text = text;
		// The text field is copied into message and the label emptied, so the coroutine starts
		// from a blank label.
		message = GetComponent<GUIText> ().text;
		GetComponent<GUIText> ().text = string.Empty;
		
		StartCoroutine (TypeText ());
		
		if(cam) {
			cam.SetActive(true);
		}
		
		
	}
	
	IEnumerator TypeText () {
		foreach (char letter in message.ToCharArray()) {
			GetComponent<GUIText>().text += letter;
			// Each letter waits one frame plus letterPause, so 10 letters at 0.2 take a little
			// over 2 seconds.
			yield return 0;
			
			yield return new WaitForSeconds (letterPause);
		}
	}
	void Update () {
		// Time is counted only once the label matches the whole message.
		if(message.Equals(GetComponent<GUIText>().text)) {	
			count += Time.deltaTime;
			if(count > 5) {
				count = 0f;
				GetComponent<GUIText>().text = string.Empty;
				if(this.gameObject.name.Equals("LevelFinish")) {
					MadLevelManager.MadLevelProfile.SetCompleted(Application.loadedLevelName, true);
					Application.LoadLevel("LevelScene");
				}else if(this.gameObject.name.Equals("LevelFail")) {
					Train.tag="Crash";
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
		
		if(this.gameObject.name.Equals("LevelFail")) {
			Train.tag="Crash";
		}
		if(cam) {
			cam.SetActive(true);
		}
	}
}
