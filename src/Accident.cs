/*
 * When a collider whose parent is tagged "Train" hits this object, the train's audio stops, the
 * stored "speed" becomes 0 and the parent is retagged "Crash".
 */
using UnityEngine;

public class Accident : MonoBehaviour {
	
	private bool collided;
	void Start() {
	
	}
	
	void Update() {
	
	}
	
	void OnCollisionEnter(Collision col) {

		if(col.transform.parent != null && col.transform.parent.tag.Equals("Train")) {
			col.transform.parent.GetComponent<AudioSource>().Stop();
			PlayerPrefs.SetInt("speed", 0);
			// Retagging means later hits from the same train no longer match the "Train" check.
			col.transform.parent.tag="Crash";
			// The flag keeps this object's own sound to one play per crash.
			if(!collided) {
				if(!GetComponent<AudioSource>().isPlaying)
							GetComponent<AudioSource>().Play();
				collided = true;
			}
		}
		
	}
}
