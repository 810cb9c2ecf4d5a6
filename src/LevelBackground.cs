using UnityEngine;

/// <summary>
/// Shows the sprite for the chosen train; mSprites needs one entry per train index saved under
/// "train".
/// </summary>
public class LevelBackground : MonoBehaviour {

	// Use this for initialization

    private int trainNum;
    public Sprite[] mSprites; 
	void Start () {
	    trainNum = PlayerPrefs.GetInt("train", 0);
        gameObject.GetComponent<SpriteRenderer>().sprite = mSprites[trainNum];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
