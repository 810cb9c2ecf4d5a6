using UnityEngine;

/// <summary>
/// A good box: each pickup lowers the shared count on the Counter object by one, and reaching zero
/// ends the level.
/// </summary>
public class GreenScript : MonoBehaviour
{
    public GameObject gameFinish;
    private GameObject guiObj;
    private int count;

    // Use this for initialization
    void Start()
    {
        guiObj = GameObject.Find("Counter");
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.parent != null && col.transform.parent.tag.Equals("Train"))
        {
            // Destroy only takes effect at the end of the frame, so the rest of this method still
            // runs.
            Destroy(gameObject);
            col.transform.parent.GetComponent<AudioSource>().Play();
            // The count is read from textScript on every hit, so every box shares one total.
            count = guiObj.GetComponent<textScript>().count;
            count = count - 1;
            if (count <= 0)
            {
                // Setting speed to 0 stops the train alongside the finish screen.
                PlayerPrefs.SetInt("speed", 0);
                gameFinish.SetActive(true);
            }
            else
            {
                guiObj.GetComponent<AudioSource>().Play();
                guiObj.GetComponent<textScript>().CountInc(count);
                guiObj.GetComponent<textScript>().count = count;
            }
        }

    }
}
