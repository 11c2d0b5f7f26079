/*
 * After 4 s, swings MySutthi's x rotation back and forth between 0° and 85°. Each half-second
 * eased tween is followed by a 0.7 s wait, so each end holds for about 0.2 s before the next
 * swing.
 */
using UnityEngine;

public class HammerLeftRight : MonoBehaviour
{
    public GameObject MySutthi;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("AfterStat1", 4f);
    }

    void AfterStat1()
    {
        iTween.RotateTo(MySutthi.gameObject, iTween.Hash("x", 0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInCirc));
        Invoke("AfterStat2", 0.7f);
    }
    void AfterStat2()
    {
        iTween.RotateTo(MySutthi.gameObject, iTween.Hash("x", 85f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInCirc));
        Invoke("AfterStat1", 0.7f);
    }
}
