/*
 * Draws an aiming line from this object along its forward direction, stopping at the first hit
 * within maxLineDistance, and hides it while not playing or while the ball rolls. The line
 * renderer lives on a separate object created in Start and uses the ball's indicator material.
 */
using UnityEngine;

public class Indicator : MonoBehaviour
{
    LineRenderer lR1;
    public float maxLineDistance = 10;
    GolfBall ball;

    /// <summary>
    /// Passing false does nothing; true destroys both the line object and this component.
    /// </summary>
    public void RemoveIndicator(bool b)
    {
        if (b)
        {
            Destroy(lR1.gameObject);
            Destroy(this);
        }
    }

    void Start()
    {
        ball = GameManager.instance.ball.GetComponent<GolfBall>();
        GameObject lR1Go = new GameObject("LR1");
        lR1 = lR1Go.AddComponent<LineRenderer>();
        lR1.receiveShadows = false;
        lR1.castShadows = false;
        lR1.SetWidth(0.05f, 0.05f);
        lR1.material = ball.indicatorMaterial;
    }

    void LateUpdate()
    {
        if (!GameManager.instance.playing || ball.rolling)
        {
            lR1.enabled = false;
            return;
        }

        Vector3 hitPos;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit) && hit.distance < maxLineDistance)
        {
            hitPos = hit.point;
            lR1.enabled = true;
            lR1.SetPosition(0, transform.position);
            lR1.SetPosition(1, hitPos);
        }
        else
        {
            // No hit, or a hit beyond maxLineDistance, draws the full length, for example 10 units
            // ahead with the default.
            hitPos = transform.position + transform.forward * maxLineDistance;
            lR1.enabled = true;
            lR1.SetPosition(0, transform.position);
            lR1.SetPosition(1, hitPos);
        }
    }
}
