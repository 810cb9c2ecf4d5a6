/*
 * When a train part enters, increments the count in textScript and plays the parent's sound.
 */
using UnityEngine;

public class Destination : MonoBehaviour {
	
	public GameObject guiObj;
	private int count;
	void OnTriggerEnter(Collider col) {
		if(col.transform.parent != null && col.transform.parent.tag.Equals("Train")) {
			count = guiObj.GetComponent<textScript>().privCount;
			// Destroy takes effect at the end of the frame, so the lines below still run.
			Destroy(gameObject);
			
			transform.parent.GetComponent<AudioSource>().Play();
			count += 1;
			guiObj.GetComponent<textScript>().CountInc(count);
		}
	}
}
