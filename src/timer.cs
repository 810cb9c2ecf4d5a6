using UnityEngine;

public class timer : MonoBehaviour {

	public float timeCount;
	float mMin;
	float mSec;
	string minStr;
	string secStr;

	public GameObject gameOver;
	public GameObject gamefinish;

	bool active = true;

	bool endGame = false;

	public bool stop = false;

	void Start(){

		// timeCount is configured in minutes; convert it once to seconds.
		timeCount = timeCount*60;

	}

	void Update () {

		if (stop)
			return;

		if (gameOver.activeSelf || gamefinish.activeSelf) { //if the game is over, stop the timer.

			stop = true; //stop the timer.

		}


		if (active) {

			timeCount -= Time.deltaTime;
			mMin = timeCount / 60;
			mSec = timeCount % 60;
			minStr = (int)mMin + "";
			secStr = mSec + "";

			// A seconds value under ten, such as "7.3" or "7", has its dot at index 1 or is one
			// character long, so it is padded to ":07".
			if (secStr.Length < 2 || secStr.Substring (1, 1).Equals (".")) {
				transform.GetComponent<UILabel> ().text = minStr + ":0" + secStr.Substring (0, 1);
			} else {
				transform.GetComponent<UILabel> ().text = minStr + ":" + secStr.Substring (0, 2);
			}
		}

		if (mMin <= 0 && mSec <= 0 && active) { //once the time runs out, game over.
			
			// Clearing active makes the end-game steps below run only once.
			active = false;
			endGame = true;

		}

		if (endGame) {

			endGame = false;

			if(!gameOver.activeSelf && !gamefinish.activeSelf){ //if the game is not over.
				gameOver.SetActive(true); //activate the game over image.
			}

			transform.GetComponent<UILabel> ().text = "00:00";

			PlayerPrefs.SetInt ("speed",0);
			Camera.main.GetComponent<AudioSource>().Stop ();

		}

	}

}
