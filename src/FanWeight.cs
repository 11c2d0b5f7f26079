/*
 * Runs an endless 10-second cycle. It lifts Motham to y 5, starts spinning Rekkalu 10° about y
 * after spawnTime, and then, 5 s in, lowers Motham to 1.7, stops the spin and schedules the next
 * lift. With the default 3 s, the spin lasts about 2 s of each cycle.
 */
using UnityEngine;

public class FanWeight : MonoBehaviour
{
    public GameObject Rekkalu;
    public GameObject Motham;

    public float spawnTime = 3f;

    void Start()
    {
        AfterStat1();
    }

    void AfterStat1()
    {
        // The repeat interval is the frame time at the moment of this call, so the spin rate
        // depends on that frame.
        InvokeRepeating("RotateWheels", spawnTime, Time.deltaTime);
        iTween.MoveTo(Motham.gameObject, iTween.Hash("y", 5f, "time", 1f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
        Invoke("AfterStat2", 5f);
    }

    void AfterStat2()
    {
        iTween.MoveTo(Motham.gameObject, iTween.Hash("y", 1.7f, "time", 1f, "delay", 0, "easetype", iTween.EaseType.linear));
        CancelInvoke("RotateWheels");
        Invoke("AfterStat1", 5f);
    }

    void RotateWheels()
    {
        Rekkalu.transform.Rotate(0, 10, 0);
    }
}
