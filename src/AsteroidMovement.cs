/*
 * Each frame, slides the right-hand objects toward negative local x and the left-hand objects
 * toward positive x, spins each slightly about y, and wraps any that pass ±100 to the opposite
 * edge while keeping their y and z.
 */
using UnityEngine;

public class AsteroidMovement : MonoBehaviour
{

    /// <summary>
    /// Distance moved per frame, not per second, because Update adds it without Time.deltaTime, so
    /// the drift speed follows the frame rate.
    /// </summary>
    public float speed = 0.01f;
    private Vector3 astrdspeed; 
    public GameObject[] astrdsRight = new GameObject[3];
    public GameObject[] astrdsLeft = new GameObject[3];

   
    void Update()
    {

        for (int i = 0; i < astrdsRight.Length; i++)
        {
            astrdspeed = new Vector3(speed*-1, 0, 0);
            astrdsRight[i].transform.localPosition += astrdspeed;
            astrdsRight[i].transform.Rotate(0, 0.1f, 0);
            // Wrapping on local x keeps the objects circling inside a 200-unit band of their
            // parent's space.
            if (astrdsRight[i].transform.localPosition.x < -100)
            {
                astrdsRight[i].transform.localPosition = new Vector3(100, astrdsRight[i].transform.localPosition.y, astrdsRight[i].transform.localPosition.z);
            }
        }
        for (int i = 0; i < astrdsLeft.Length; i++)
        {
            astrdspeed = new Vector3(speed, 0, 0);
            astrdsLeft[i].transform.localPosition += astrdspeed;
            astrdsLeft[i].transform.Rotate(0, 0.1f, 0);
            if (astrdsLeft[i].transform.localPosition.x > 100)
            {
                astrdsLeft[i].transform.localPosition = new Vector3(-100, astrdsLeft[i].transform.localPosition.y, astrdsLeft[i].transform.localPosition.z);
            }
        }
    }
}
