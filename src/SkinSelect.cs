/*
 * Reads the train index saved under "train" in PlayerPrefs. It shows only the train model at that
 * index and gives every bogie the texture at the same index.
 */
using UnityEngine;

public class SkinSelect : MonoBehaviour {

    public GameObject[] mTrains;
    public GameObject[] mBogie;
    public Texture[] mBogieTextures;
    private int trainNum;

	void Start () {
        trainNum = PlayerPrefs.GetInt("train", 0);
        for (int i = 0; i < mTrains.Length; i++) {
            mTrains[i].SetActive(false);
            // The chosen train is switched back on after each object in the loop is switched off,
            // so it ends up as the only active train.
            mTrains[trainNum].SetActive(true);
        }
        for (int i = 0; i < mBogie.Length; i++) {
            mBogie[i].GetComponent<Renderer>().material.mainTexture = mBogieTextures[trainNum]; 
        }
	}

}
