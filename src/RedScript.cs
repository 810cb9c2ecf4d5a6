/*
 * When a train's child collider enters, it removes this object, stores speed 0 in PlayerPrefs and
 * shows the game-over object.
 */
using UnityEngine;

public class RedScript : MonoBehaviour
{
    public GameObject gameOver;

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.parent != null && col.transform.parent.tag.Equals("Train"))
        {
            Destroy(gameObject);
            PlayerPrefs.SetInt("speed", 0);
            gameOver.SetActive(true);

        }
    }
}
