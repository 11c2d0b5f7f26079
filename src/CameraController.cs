/*
 * Keeps the camera at a rotatable offset from Target and turns that offset in 90° steps when the
 * player swipes in the upper half of the screen or presses L or K. Each turn is logged as a
 * character in lastSlide. SavedPointLength snapshots how many turns exist. SlideViewSaved later
 * resets the offset and replays only those turns, which restores the view of that moment and drops
 * later turns. FixedUpdate follows the target only once StaticVariables.Is_GameStart is set.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{

    public float distance = 7.0f;
    public float yOffset = 3.5f;

    /// <summary>
    /// Measured in screen pixels, since it is compared with mousePosition differences.
    /// </summary>
    private float swipeResist = 200.0f; //Swipe resistance

    public static float smoothSpeed = 7.5f;
    public float speed = 10.0f;

    public static CameraController Instance;
    private Vector3 offSet;
    public Transform Target;
    private Vector3 desiredPosition;
    private Vector2 touchPosition;
    private GameObject StandardCam;
    public bool Is_CanSwipe;

    public Vector3 touchpos;
    public float diff;
    public Vector3 newpos;

    private int savedPointSlideLength;

    /// <summary>
    /// Turn history, with '1' for a left slide and '2' for a right slide, in the order they
    /// happened.
    /// </summary>
    private string lastSlide = string.Empty;

    void Start()
    {
        Instance = this;
        offSet = Quaternion.Euler(0, 0, 0) * offSet;
        StandardCam = GameObject.Find("CubeCamPos");

        // With the defaults this is (0, 3.5, -7), which places the camera above and behind the
        // target.
        offSet = new Vector3(0, yOffset, -1 * distance);
    }

    void Update()
    {
        if (Is_CanSwipe)
        {
            if (Input.GetKeyDown(KeyCode.L))
            {
                SlideView(true);
            }
            else if (Input.GetKeyDown(KeyCode.K))
            {
                SlideView(false);
            }

            //Swipe
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
            {
                touchPosition = Input.mousePosition;
            }

            // Both the press and the release must lie above mid-screen, so swipes in the lower
            // half do not turn the view.
            if ((Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)) && Input.mousePosition.y > Screen.height / 2f && touchPosition.y > Screen.height / 2f) // action to take, once user lifts finger off the screen
            {
                // For example, a press at x=500 and a release at x=800 gives -300. That passes the
                // 200 threshold, and because it is negative the view slides left.
                float swipeLength = touchPosition.x - Input.mousePosition.x; // how far the user swiped along the x axis
                if (Mathf.Abs(swipeLength) > swipeResist) //reports a swipe if it is past the swipe resistance ratio
                {
                    if (swipeLength < 0)
                    {
                        SlideView(true);
                    }
                    else
                    {
                        SlideView(false);
                    }
                }
            }
        }



    }
    private void FixedUpdate()
    {
        if (StaticVariables.Is_GameStart)
        {
            desiredPosition = Target.position + offSet;
            // This eases toward the goal by a fraction of the gap each step, for example 7.5 ×
            // 0.02 = 0.15 at the default fixed step.
            transform.position = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed * Time.deltaTime);
            transform.LookAt(Target.position + Vector3.up);
        }

    }



    public void SlideViewSaved()
    {
        string clearlastSlide = string.Empty;
        offSet = new Vector3(0, yOffset, -1 * distance);
        char[] slides = lastSlide.ToCharArray();

        // Replays with isReset true so the history is not appended to again. Only the saved prefix
        // is copied back into lastSlide.
        for (int i = 0; i < savedPointSlideLength; i++)
        {
            clearlastSlide += slides[i];
            if (slides[i] == '1')
            {
                SlideView(true, true);
            }
            else
            {
                SlideView(false, true);
            }
        }

        lastSlide = clearlastSlide;
    }
    public void SlideView(bool left, bool isReset = false)
    {
        if (left)
        {
            // A 90° turn about world y, for example (0, 3.5, -7) becomes (-7, 3.5, 0).
            offSet = Quaternion.Euler(0, 90, 0) * offSet;
            if (!isReset)
            {
                lastSlide += "1";
            }

        }
        else
        {
            offSet = Quaternion.Euler(0, -90, 0) * offSet;
            if (!isReset)
            {
                lastSlide += "2";
            }
        }

    }
    public void SavedPointLength()
    {
        savedPointSlideLength = lastSlide.Length;

    }
}
