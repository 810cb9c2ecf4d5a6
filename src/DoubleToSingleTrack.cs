/*
 * When a train's child collider enters this trigger, it shows the current track and hides the
 * other track. It does the same for an optional extra pair of tracks. It also locks player
 * switching on every SingleToDoubleTrack junction listed in trash.
 */
using UnityEngine;

public class DoubleToSingleTrack : MonoBehaviour {

    public GameObject currentTrack;
    public GameObject otherTrack;

    public GameObject additionalcurrentTrack;
    public GameObject additionalotherTrack;

    public GameObject[] trash;


    void OnTriggerEnter(Collider col)
    {
        // Only colliders whose parent is tagged Train count, and the parent is checked for null
        // before its tag is read.
        if (col.transform.parent != null && col.transform.parent.tag.Equals("Train"))
        {
            // The extra pair is switched only when both of its objects are assigned.
            if (additionalcurrentTrack&&additionalotherTrack)
            {
                additionalcurrentTrack.SetActive(true);
                additionalotherTrack.SetActive(false);
            }
            currentTrack.SetActive(true);
            otherTrack.SetActive(false);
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
