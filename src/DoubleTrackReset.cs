/*
 * When a train's child collider enters this trigger, it turns player switching back on for every
 * SingleToDoubleTrack in the DoubleTrack list.
 */
using UnityEngine;

public class DoubleTrackReset : MonoBehaviour {

    public GameObject[] DoubleTrack;


	void OnTriggerEnter(Collider col)
    {
        if (col.transform.parent != null && col.transform.parent.tag.Equals("Train"))
        {
            for (int i = 0; i < DoubleTrack.Length; i++)
            {
                DoubleTrack[i].GetComponent<SingleToDoubleTrack>().canControl = true;
            }
        }
    }
}
