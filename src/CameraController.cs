/*
 * Shows one camera of the array at a time and cycles with C. Escape loads "LevelScene". When Train
 * is tagged "Crash", GameOver is activated once. The ad flag stops the work after that.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	
	public GameObject[] cameras;
	private int activatedCamera;
	
	public GameObject GameOver;
	public GameObject Train;
	
	private GameObject mAd;
	
	private bool ad;

	void Awake() {
		mAd = GameObject.FindGameObjectWithTag("Ad");
		

		for(int i = 0 ; i < cameras.Length ; i++) {
			cameras[i].SetActive(false);
		}
		
		// activatedCamera starts at 0, so the first camera shows. An empty array throws here.
		cameras[activatedCamera].SetActive(true);
		
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("LevelScene");
		}
		if(CFInput.GetKeyDown(KeyCode.C)) {
			cameras[activatedCamera].SetActive(false);
				activatedCamera++;
			// Past the last camera, the index wraps back to 0.
			if(activatedCamera >= cameras.Length) {
				activatedCamera = 0;
			}
			cameras[activatedCamera].SetActive(true);
		}
		if(Train.tag.Equals("Crash")) {
			if(ad) {
				return;
			}
			if(!GameOver.activeSelf) {
				GameOver.SetActive(true);
			}
			ad = true;
		}	
	}
}
