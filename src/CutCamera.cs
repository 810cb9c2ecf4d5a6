/*
 * Switches to a cut-scene camera while a train part is inside this trigger. When the part named
 * "Body_Main_01" leaves, it switches back to CamManager after 3 seconds. Both switches are skipped
 * once the game-over or finish screen is active.
 */
using UnityEngine;

public class CutCamera : MonoBehaviour {
	public GameObject cam;
	public GameObject CamManager;
	
	public GameObject gameover;
	public GameObject gamefinish;
	
	public GameObject[] passengersObj;
	private bool act;
	void Start () {
		
	}
	
	// Update is called once per frame
	private float count;
	void Update () {
		if(act) {
			count += Time.deltaTime;
			// Seconds since the train body left, counted while act is set.
			if(count > 3f) {
				count = 0.0f;
				act = false;
				cam.SetActive(false);
				CamManager.SetActive(true);
			}
		}
	}
	
	void OnTriggerEnter(Collider col) {
		if(col.transform.parent != null && col.transform.parent.tag.Equals("Train")
			&& !gameover.activeSelf && !gamefinish.activeSelf) {
			cam.SetActive(true);
			CamManager.SetActive(false);
		}
	}
	
	void OnTriggerExit(Collider col) {
		if(col.transform.parent != null && col.transform.parent.tag.Equals("Train")
			&& col.gameObject.name.Equals("Body_Main_01") && !gameover.activeSelf && !gamefinish.activeSelf) {
			act = true;
		}
	}
}
