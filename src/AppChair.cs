using UnityEngine;
using System.Collections;

/// <summary>
/// Persistent singleton that shows interstitial ads on scene changes and app resume, with a
/// cooldown between them.
/// </summary>
public class AppChair : MonoBehaviour {

	public float safetyTimer;
	public bool SafetyTimerOn;
	public float safetyTimerTime = 5f;
	public float firstAdDelay = 3f;
	public static AppChair Instance;

	public string prevScene;
	public string currentScene;

	private bool firstShown;

	void Awake ()
	{
		if(Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			AdMediator.initAdNetworksWithKey(AdMediator.AD_PROVIDERS.AD_PROVIDER_TEST, true);
		}
		else if(Instance != this)
		{
			// Copies made by reloading a scene remove themselves, so only the first instance
			// persists.
			Destroy(gameObject);
		}

		prevScene = "MainMenuIntro";
		currentScene = "MainMenuIntro";

	}

	/// <summary>
	/// Holds back the first ad by firstAdDelay seconds; until then resuming the app shows nothing.
	/// </summary>
	IEnumerator WaitFirst ()
	{
		firstShown = false;
		yield return new WaitForSeconds(firstAdDelay);
		firstShown = true;
		ShowAdSafely();
	}


	// Use this for initialization
	void Start () {
		StartCoroutine(WaitFirst());
	}
	
	// Update is called once per frame
	void Update () {
	}

	void SafetyTimerStart ()
	{
		// Stopping every coroutine also cancels a pending WaitFirst, so the first ad does not
		// follow a fresh one; the fresh one counts as the first.
		firstShown = true;
		StopAllCoroutines();
		StartCoroutine(SafetyTimer());
	}

	IEnumerator SafetyTimer ()
	{
		SafetyTimerOn = true;
		safetyTimer = safetyTimerTime;

		while(safetyTimer > 0)
		{
			safetyTimer -= Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		SafetyTimerOn = false;
		safetyTimer = 0;
	}

	/// <summary>
	/// MainMenu and MainGameIntro never show ads; reloading the same scene or reaching LevelScene
	/// from outside the menu and train selection does.
	/// </summary>
	void OnLevelWasLoaded ()
	{
		prevScene = currentScene;
		currentScene = Application.loadedLevelName;

		if(Application.loadedLevelName == "MainMenu")
		{
			return;
		}		

		if(Application.loadedLevelName == "MainGameIntro")
		{
			return;
		}
		
		if(currentScene == prevScene)
		{
			ShowAd();
		}
		// A reloaded LevelScene shows one ad, not two.
		else if(currentScene == "LevelScene" && prevScene != "MainMenu" && prevScene != "TrainSelect")
		{
			ShowAd();
		}

	}	

	void OnApplicationPause(bool pause)
	{
		if(!firstShown)
			return;

		if(pause)
		{
		}
		else
		{
			ShowAdSafely();
		}
	}

	/// <summary>
	/// Starts the cooldown before showing, so ShowAdSafely skips ads for safetyTimerTime seconds
	/// afterwards.
	/// </summary>
	void ShowAd ()
	{
		SafetyTimerStart();
		Debug.Log("Showing appchair ad!");
		AdMediator.showInterstitial();
	}

	void ShowAdSafely ()
	{
		if(SafetyTimerOn)
		{
			Debug.Log("Won't show ad. Safety first!");
		}
		else
		{
			ShowAd();
		}
	}

}
