/*
 * Triggers the win once a ball sits fully still inside this hole, either when asked directly or
 * while the ball stays in the trigger.
 */
using UnityEngine;

public class Hole : MonoBehaviour
{

    public void CheckForWin(Transform ball)
    {
        // Only the x scale is applied to the collider radius, so a scale of 2 doubles the win
        // distance.
        if (Vector3.Distance(ball.position, transform.position) <= GetComponent<SphereCollider>().radius * transform.localScale.x)
        {
            if (ball.gameObject.GetComponent<Rigidbody>().velocity.magnitude == 0)
            {
                GameManager.instance.Win();
            }
        }
    }


    void OnTriggerStay(Collider c)
    {
        if (GameManager.instance.playing && c.gameObject.tag == "Ball")
        {
            if (c.gameObject.GetComponent<Rigidbody>().velocity.magnitude == 0)
            {
                GameManager.instance.Win();
            }
        }
    }
}
