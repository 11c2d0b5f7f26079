using UnityEngine;

public class DirectionPing : MonoBehaviour
{
    public GameObject[] TwoArrows; //0 right, 1 left

    // Start is called before the first frame update
    void Start()
    {
        // The arrows start blinking after 5 seconds, then swap every 0.5 seconds without end.
        Invoke("FirstOffOn", 5f);
    }

    void FirstOffOn()
    {
        TwoArrows[0].gameObject.SetActive(false); //right
        TwoArrows[1].gameObject.SetActive(true); //left
        Invoke("SecOffOn", 0.5f);

    }
    void SecOffOn()
    {
        TwoArrows[1].gameObject.SetActive(false); //left
        TwoArrows[0].gameObject.SetActive(true); //right
        Invoke("FirstOffOn", 0.5f);

    }
}
