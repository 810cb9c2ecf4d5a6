using UnityEngine;

public class DisplayAd : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

}
