/*
 * A junction the player switches with the arrow keys. Left shows the left branch and hides the
 * right, and Right does the reverse. Once a train's child collider enters, switching is locked
 * here and on each junction in trash. DoubleTrackReset turns it back on.
 */
using UnityEngine;

public class SingleToDoubleTrack : MonoBehaviour {

    public GameObject left;
    public GameObject right;

    public GameObject [] trash;

    public bool canControl = true;

    void Awake()
    {
        // Only the left branch is hidden at start, so the right branch is the default route.
        left.SetActive(false);
    }

    void Update()
    {
        if (CFInput.GetKeyDown(KeyCode.LeftArrow) && canControl)
        {
            left.SetActive(true);
            right.SetActive(false);
        }
        else if (CFInput.GetKeyDown(KeyCode.RightArrow) && canControl)
        {
            right.SetActive(true);
            left.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.parent == null)
        {
            return;
        }
        if (col.transform.parent.tag.Equals("Train"))
        {
            canControl = false;

            if (trash.Length > 0)
            {
                for (int i = 0; i < trash.Length; i++)
                {
                    trash[i].GetComponent<SingleToDoubleTrack>().canControl = false;
                }
            }
        }
    }
}
