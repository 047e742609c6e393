/*
 * Tags a ball variant and applies its one-off effect to the GameManager singleton when ApplyTrait
 * runs, which GolfBall.SelectBall does each time a ball is selected.
 */
using System;
using UnityEngine;

public class BallTraits : MonoBehaviour
{
    [Serializable]
    public enum Ball
    {
        Default,
        Gold,
        Green,
        Blue,
        Pink,
        Indicator
    }

    public Ball ball;

    private void Start()
    {

    }

    private void Update()
    {

    }

    /// <summary>
    /// Gold raises the coin factor by one, Green adds a shot and Pink adds 0.2 ball force; the
    /// other variants change nothing here.
    /// </summary>
    public void ApplyTrait()
    {
        switch (ball)
        {
            case Ball.Default:
                break;
            case Ball.Gold:
                GameManager.instance.coinFactor++;
                break;
            case Ball.Green:
                GameManager.instance.AddShots(1);
                break;
            case Ball.Pink:
                GameManager.instance.IncreaseBallForce(0.2f);
                break;
            case Ball.Blue:
                break;
            case Ball.Indicator:
                break;
        }
    }
}
