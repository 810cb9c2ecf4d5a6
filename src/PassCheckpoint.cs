/*
 * Counts passengers picked up at stations. Entering a collider named Station records that collider
 * and its CutCamera passenger list. Staying inside colliders named Front and End sets two flags,
 * and while both are set, Update adds up elapsed time. After more than five seconds, the group's
 * size is added to the running total and its objects are destroyed. Both lists are then emptied,
 * and the total goes to textScript.CountInc.
 */
using UnityEngine;

public class PassCheckpoint : MonoBehaviour {

    private bool endBool = false;
    private bool frontBool = false;
    private float sec = 0f;
    private int passengers = 0;
    private GameObject checkpointObj;

    public Material Orange;
    public Material Green;

    private GameObject[] passengerObj;

    private Collider colObject;
    public int passengermax;
    public GameObject GameFinish;
    public GameObject guiObj;


    void Update()
    {
        if (frontBool && endBool)
        {
            if (checkpointObj)
            {
                // While the train waits, the checkpoint turns orange unless it already uses the
                // green material instance, so a finished checkpoint stays green.
                if (!checkpointObj.GetComponent<Renderer>().material.name.Equals("TransparentGreen (Instance)"))
                {
                    checkpointObj.GetComponent<Renderer>().material = Orange;
                }
            }
            sec = sec + Time.deltaTime;

            // Leaving End or Front resets sec to 0, so both contacts must hold for five unbroken
            // seconds; at 60 frames per second that is about 300 frames.
            if (sec > 5f)
            {
                sec = 0;
                frontBool = false;
                endBool = false;
                if (checkpointObj)
                {
                    checkpointObj.GetComponent<Renderer>().material = Green;
                }
                // The running total grows by this station's group.
                passengers = passengers + passengerObj.Length;
                foreach (GameObject pass in passengerObj)
                {
                    Destroy(pass);
                }
                // Emptying the station's own list means a later entry into the same station reads
                // no passengers and adds nothing again.
                colObject.GetComponent<CutCamera>().passengersObj = new GameObject[0];
                passengerObj = new GameObject[0];
                guiObj.GetComponent<textScript>().CountInc(passengers);
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Equals("Station"))
        {
            colObject = col;
            passengerObj = col.GetComponent<CutCamera>().passengersObj;
        }
    }
    
    void OnTriggerStay(Collider col)
    {

        if (col.gameObject.name.Equals("End"))
        {
            endBool = true;
        }
        else if (col.gameObject.name.Equals("Front"))
        {
            frontBool = true;
        }
        if (col.gameObject.name.Equals("PassCheckpoint"))
        {
            checkpointObj = col.gameObject;
        }

    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name.Equals("End"))
        {
            // The timer is reset whichever contact is lost, so a partial wait never carries over
            // to the next stop.
            sec = 0f;
            endBool = false;
        }
        else if (col.gameObject.name.Equals("Front"))
        {
            sec = 0f;
            frontBool = false;
        }


    }
}
