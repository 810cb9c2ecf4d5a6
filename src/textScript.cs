/*
 * Shows progress as total/target in the attached label. When CountInc receives a total equal to
 * count, it shows the finish object, stops the timer and stores speed 0.
 */
using UnityEngine;

public class textScript : MonoBehaviour
{
    public int count;
    public int privCount;

    public GameObject GameFinish;

    public GameObject Train;
    public GameObject timer;

    GameObject mAd;
    bool ad;
    void Awake()
    {
        mAd = GameObject.FindGameObjectWithTag("Ad");
    }
    public void CountInc(int c)
    {
        privCount = c;
        if (c == count)
        {
            // After the first finish, a repeated match returns here, before the label is updated.
            if (ad)
                return;
            GameFinish.SetActive(true);
            timer.GetComponent<timer>().stop = true;
            PlayerPrefs.SetInt("speed", 0);
            ad = true;
        }
        GetComponent<UILabel>().text = c + "/" + count;
    }



}
