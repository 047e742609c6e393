using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow C#")]

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public Transform[] targets;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    // Update is called once per frame
    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // The offset follows the damped yaw, so the camera swings round behind gradually.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }

    /// <summary>
    /// Damping of 500 makes the lerp factor 500 * deltaTime, which Lerp clamps to 1 once a frame
    /// exceeds 2 ms (60 fps gives about 8.3), so the camera snaps. With deltaTime 0, as when time
    /// is paused, nothing moves.
    /// </summary>
    public void InstantLookAt(Transform t)
    {
        target = t;

        float oldHeightDampening = heightDamping;
        float oldRotationDampening = rotationDamping;
        heightDamping = rotationDamping = 500;

        LateUpdate();

        heightDamping = oldHeightDampening;
        rotationDamping = oldRotationDampening;
    }

    public void SetTarget(Transform t)
    {
        target = t;
    }

    public void SetTarget(int i, float d, float h)
    {
        // Out-of-range indices are ignored and leave the current target.
        if (i >= targets.Length || i < 0)
        {
            return;
        }

        distance = d;
        height = h;
        // Without a previous target, snap straight to the new one instead of sweeping from
        // wherever the camera sits.
        if (target == null)
        {
            InstantLookAt(targets[i]);
        }

        target = targets[i];
    }

    public void SetTarget(Transform t, float d, float h)
    {
        target = t;
        distance = d;
        height = h;
    }
} // class SmoothFollow
