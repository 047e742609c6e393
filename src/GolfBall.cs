/*
 * Runs the ball's shot cycle. A first press starts a force meter that swings between 0 and
 * maxForce, and a second press launches the ball along the camera pivot's forward. FixedUpdate
 * ends the shot after half a second at rest, freezes the ball and runs the win and lose checks.
 * Touching a ResetBall-tagged object returns the ball to its last shot position, and the exploding
 * variant boosts its velocity once per shot on a sharp slowdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GolfBall : MonoBehaviour
{
    private Rigidbody m_rigidbody;
    private CameraControl cam;
    private GameManager game;
    public float maxForce;
    public float forceIncreaseSpeed;

    //Helper Bools
    [HideInInspector]
    public bool rolling;
    private bool forceMeter;
    private bool resetting;
    private bool shootButton;

    private bool input;

    //Shoot Variables
    private float force;
    //Ball Reset
    public float resetDelay;
    private float stopTimer;
    private Vector3 lastPosition;
    //UI
    private UIElements ui;

    //Ball
    public GameObject[] balls;

    public float explosionForce;

    private bool canExplode;
    private bool explodingBall;

    public Material indicatorMaterial;

    public GameObject testPrefab;


    private float oldMagnitude;
    public float crashThreshold;

    /// <summary>
    /// CameraControl calls this when the course view ends, revealing the power bar and shoot button
    /// that Start hid.
    /// </summary>
    public void Setup()
    {
        ui.powerbar.gameObject.SetActive(true);
        ui.powerbarBG.gameObject.SetActive(true);
        ui.shootButton.gameObject.SetActive(true);
    }

    // Start is called before the first frame update
    void Start()
    {
        m_rigidbody = GetComponent<Rigidbody>();
        cam = Camera.main.gameObject.GetComponent<CameraControl>();
        game = GameManager.instance;

        ui = UIElements.instance;

        ui.powerbar.gameObject.SetActive(false);
        ui.powerbarBG.gameObject.SetActive(false);
        ui.shootButton.gameObject.SetActive(false);
        ui.shootButton.interactable = true;

        Color col = ui.powerbar.color;
        col.a = 255;
        ui.powerbar.color = col;

        foreach (GameObject go in balls)
        {
            go.transform.localPosition = Vector3.zero;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (game.playing)
        {
            if (!resetting)
            {
                // A press while the ball rolls leaves shootButton set, so it starts the meter as
                // soon as the ball stops.
                if (input || shootButton)
                {
                    if (!rolling)
                    {
                        if (!forceMeter)
                        {
                            forceMeter = true;
                            force = 0f;
                        }
                        else
                        {
                            StartCoroutine(Shoot());
                        }
                        shootButton = false;
                    }
                }
                if (forceMeter)
                {
                    // force ping-pongs because the sign of forceIncreaseSpeed flips at either end.
                    // Example: with maxForce 10 and speed 5 at 60 fps, each frame adds about
                    // 0.083, force reaches 10 after 2 seconds and then falls back toward 0.
                    force += forceIncreaseSpeed * Time.deltaTime;
                    if (force >= maxForce)
                    {
                        forceIncreaseSpeed = -forceIncreaseSpeed;
                    }
                    else if (force <= 0)
                    {
                        forceIncreaseSpeed = -forceIncreaseSpeed;
                    }
                    force = Mathf.Clamp(force, 0, maxForce);
                    ui.powerbar.fillAmount = force / maxForce;
                }
                else
                {
                    ui.powerbar.fillAmount = force / maxForce;
                }

            }


        }
    }

    private void FixedUpdate()
    {
        if (rolling)
        {
            // Time.deltaTime here is the fixed step, so with a 0.02-second step the ball must stay
            // at or below 0.01 speed for 25 steps in a row; any faster step resets the count.
            if (m_rigidbody.velocity.magnitude <= 0.01f)
            {
                stopTimer += Time.deltaTime;
                if (stopTimer >= 0.5f)
                {

                    ui.shootButton.interactable = true;
                    Color col = ui.powerbar.color;
                    col.a = 255;
                    ui.powerbar.color = col;
                    rolling = false;
                    force = 0;
                    m_rigidbody.velocity = Vector3.zero;
                    m_rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    game.hole.CheckForWin(transform);
                    game.CheckForLose();

                }

            }
            else
            {
                stopTimer = 0f;
            }

        }

        if (explodingBall && canExplode)
        {

            // oldMagnitude holds the previous step's squared speed. Example: a drop in speed from
            // 5 to 1 takes the squared speed from 25 to 1, a loss of 24, which triggers with
            // crashThreshold 20.
            if ((oldMagnitude - m_rigidbody.velocity.sqrMagnitude) > crashThreshold)
            {
                m_rigidbody.velocity = m_rigidbody.velocity * explosionForce;
                // Only Shoot sets canExplode again, so the boost happens at most once per shot.
                canExplode = false;

                Instantiate(testPrefab, transform.position, Quaternion.identity);

            }

        }

        oldMagnitude = m_rigidbody.velocity.sqrMagnitude;


    }

    public void SelectBall(int i)
    {
        foreach (GameObject go in balls)
        {
            go.SetActive(false);
            go.transform.localPosition = Vector3.zero;
        }

        balls[i].SetActive(true);

        balls[i].GetComponent<BallTraits>().ApplyTrait();

        // Exploding is enabled only when slot 4 is chosen and that ball's trait is Blue.
        if (i == 4 && balls[i].GetComponent<BallTraits>().ball == BallTraits.Ball.Blue)
        {
            explodingBall = true;
        }

        Camera.main.gameObject.GetComponent<CameraControl>().CreateIndicator(i == 5);

    }

    public void ShootButton()
    {
        shootButton = true;
    }


    private IEnumerator Shoot()
    {
        ui.shootButton.interactable = false;


        Color tmp = ui.powerbar.color;
        tmp.a = 0.5f;
        ui.powerbar.color = tmp;

        lastPosition = transform.position;
        m_rigidbody.constraints = RigidbodyConstraints.None;
        // Constraints are lifted one frame before the velocity is applied, and forceMeter stays
        // true until then, so force keeps changing during that frame.
        yield return null;
        game.Shot();
        // The launch speed equals the meter's force, and its direction is the swipe-steered camera
        // pivot's forward.
        m_rigidbody.velocity = cam.cameraTarget.forward * force;

        rolling = true;
        forceMeter = false;
        stopTimer = 0f;
        if (explodingBall)
        {
            canExplode = true;
        }
    }

    private IEnumerator ResetBall()
    {
        resetting = true;

        yield return new WaitForSeconds(resetDelay);

        m_rigidbody.velocity = Vector3.zero;
        m_rigidbody.constraints = RigidbodyConstraints.FreezeAll;

        // lastPosition was stored when the shot began; rolling stays true, so FixedUpdate's stop
        // timer then ends the shot with the usual win and lose checks.
        transform.position = lastPosition;

        resetting = false;

        yield break;
    }

    private void OnCollisionEnter(Collision c)
    {
        if (c.gameObject.tag == "ResetBall")
        {
            StartCoroutine(ResetBall());
        }
    }


}
