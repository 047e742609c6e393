/*
 * Drives the main camera first as an orbit around the active course and then as a chase view
 * behind the ball. Start snaps the camera onto a CameraTargetCourse transform under the active
 * course. LateUpdate keeps orbiting that transform until a key is pressed with a ball selected,
 * then calls GolfBall.Setup. In play, horizontal swipes turn the cameraTarget pivot on the ball,
 * whose forward GolfBall uses as the shot direction, and objects between camera and ball are
 * faded.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with the resource named transparentMaterial; if that load yields null,
    /// LateUpdate skips the fading pass.
    /// </summary>
    public Material transparentMaterial;
    public Transform ball;
    public Vector2 cameraOffset;
    public float mouseSensitivity;
    private float input;
    [HideInInspector]
    public Transform cameraTarget;
    public float distanceCourse = 10.0f;
    public float heightCourse = 5.0f;
    public float heightDampingCourse = 2.0f;
    public float rotationDampingCourse = 3.0f;
    private bool showCourse;
    private Transform course;
    public float rotationSpeedCourse;


    private RectTransform[] swipeDeadzones;
    public float minSwipeDistX;
    public float swipeSensitivity;
    private Vector2 lastPosition;

    // Start is called before the first frame update
    void Start()
    {
        transparentMaterial = Resources.Load("transparentMaterial") as Material;
        SetCameraTarget();
        showCourse = true;
        // Reads courses[activeCourse], so Courses.LoadCourse must have run before this Start; the
        // child found or created here becomes the orbit centre.
        course = GameManager.instance.courses.courses[GameManager.instance.courses.activeCourse].course.Find("CameraTargetCourse");

        if (course == null)
        {
            course = new GameObject("CameraTargetCourse").transform;
            course.parent = GameManager.instance.courses.courses[GameManager.instance.courses.activeCourse].course;
            course.position = GameManager.instance.courses.courses[GameManager.instance.courses.activeCourse].course.position;
        }



        LookAtTransform(course);
    }

    private void SetCameraTarget()
    {

        if (cameraTarget == null)
        {
            cameraTarget = new GameObject("CameraTarget").transform;
        }
    }

    public void CreateIndicator(bool b)
    {
        if (b)
        {
            cameraTarget.gameObject.AddComponent<Indicator>();
        }
    }

    public void SetStartRotation(Quaternion rot)
    {
        SetCameraTarget();
        cameraTarget.rotation = rot;
    }

    public void SetSwipeDeadzones(RectTransform[] sD)
    {
        swipeDeadzones = sD;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (showCourse)
        {
            // The centre spins at rotationSpeedCourse degrees per second, and the camera eases
            // toward a pose distanceCourse behind it and heightCourse above it, so the camera
            // trails the spin.
            course.Rotate(Vector3.up * Time.deltaTime * rotationSpeedCourse);
            float wantedRotationAngle = course.eulerAngles.y;
            float wantedHeight = course.position.y + heightCourse;
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDampingCourse * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDampingCourse * Time.deltaTime);
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
            Vector3 pos = course.position - currentRotation * Vector3.forward * distanceCourse;
            pos.y = currentHeight;
            transform.position = pos;
            transform.LookAt(course);

            // Leaving the course view needs a pressed key and a selected ball; an active touch
            // seeds lastPosition, so the first swipe delta starts from there.
            if (Input.anyKey && GameManager.instance.selectedBall)
            {
                showCourse = false;

                GameManager.instance.ball.GetComponent<GolfBall>().Setup();

                if (Input.touches.Length >= 1)
                {
                    lastPosition = Input.touches[0].position;
                }

            }

        }
        else
        {

            if (GameManager.instance.playing)
            {
                input = SwipeInput();
                cameraTarget.position = ball.position;
                cameraTarget.Rotate(0, input, 0);

                // Only the yaw is used, so pitch or roll on the pivot never tilts the offset.
                // Example: offset (6, 2) puts the camera 6 units behind the ball horizontally and
                // 2 above it.
                Quaternion rot = Quaternion.Euler(0, cameraTarget.eulerAngles.y, 0);

                transform.position = cameraTarget.position;
                transform.position -= rot * Vector3.forward * cameraOffset.x;
                transform.position = new Vector3(transform.position.x, ball.position.y + cameraOffset.y, transform.position.z);
                transform.LookAt(cameraTarget);
                // Within 0.5 units of the hole nothing is faded.
                float distanceHoleToBall = Vector3.Distance(GameManager.instance.hole.transform.position, cameraTarget.position);


                if ((transparentMaterial != null) && (distanceHoleToBall > 0.5f))
                {
                    RaycastHit[] hits;
                    // Casts from the camera along its view for cameraOffset.x units; each hit
                    // lacking NeverTransparent is faded, new ones through Setup and already-faded
                    // ones by extending their timer by twice the frame time.
                    hits = Physics.RaycastAll(transform.position, transform.forward, cameraOffset.x);
                    foreach (RaycastHit hit in hits)
                    {
                        if (hit.transform.gameObject.GetComponent<NeverTransparent>() == null)
                        {
                            Transparent t = hit.transform.gameObject.GetComponent<Transparent>();
                            if (t == null)
                            {
                                hit.transform.gameObject.AddComponent<Transparent>().Setup(0.1f, transparentMaterial);
                            }
                            else
                            {
                                t.IncreaseTimer(Time.deltaTime * 2f);
                            }
                        }
                    }
                }
            }

        }

    }

    private void LookAtTransform(Transform t)
    {
        float wantedRotationAngle = t.eulerAngles.y;
        float wantedHeight = t.position.y + heightCourse;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Lerp factors clamp to 1, so 9999 times any frame time above about 0.0001 seconds snaps
        // straight to the pose LateUpdate eases toward.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, 9999f * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, 9999f * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        Vector3 pos = t.position - currentRotation * Vector3.forward * distanceCourse;
        pos.y = currentHeight;
        transform.position = pos;
        transform.LookAt(t);
    }

    /// <summary>
    /// Returns a yaw in degrees from the first touch's horizontal move since the last frame, or 0
    /// for no touch, a touch in a deadzone, a new touch or a move within minSwipeDistX.
    /// </summary>
    private float SwipeInput()
    {
        if (Input.touchCount == 0)
            return 0f;

        Touch touch = Input.touches[0];

        foreach (RectTransform sD in swipeDeadzones)

            if (RectTransformUtility.RectangleContainsScreenPoint(sD, touch.position))
                return 0f;


        if (touch.phase == TouchPhase.Began)
        {
            lastPosition = touch.position;
            return 0f;
        }

        float result = touch.position.x - lastPosition.x;

        lastPosition = touch.position;

        if (Mathf.Abs(result) > minSwipeDistX)
        {
            // Example: a 30-pixel move with minSwipeDistX 5, a 0.016-second frame and
            // swipeSensitivity 10 gives 4.8 degrees.
            return result * Time.deltaTime * swipeSensitivity;
        }

        return 0f;
    }
}
