/*
 * Drives the game fixture inherited from Game through scripted command strings with Run and Shoot,
 * then checks the text those calls return, PlayerPrefs, scene objects and the achievements and
 * scores recorded on playGames. Tests that need unlocked balls, coins or upgrades write
 * PlayerPrefs before their first load. A few tests build bare GameObjects and step time with wait
 * commands to check single components in isolation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Game
{
    [Fact]
    public void WithNoBallUnlockedTheDefaultIsPickedAtOnce()
    {
        // Signing in first means the empty achievement list at the end shows that picking the
        // default ball granted nothing.
        SignIn();
        Run("load 1 0");
        Assert.True(game.selectedBall);
        Assert.False(ui.ballSelectionMenu.activeSelf);
        Assert.Equal(new[] { "Default" }, game.ball.GetComponent<GolfBall>().balls.Where(b => b.activeSelf).Select(b => b.name));
        Assert.Empty(playGames.achievements);
    }

    [Fact]
    public void BallTraitsAddForceAndCoins()
    {
        PlayerPrefs.SetInt("PinkBall", 1);
        PlayerPrefs.SetInt("GoldBall", 1);
        PlayerPrefs.SetInt("CoinFactor", 1);
        Run("load 1 0", "click Pink");
        // With PinkBall unlocked and picked, maxForce is compared to 24 to three decimal places.
        Assert.Equal(24, game.ball.GetComponent<GolfBall>().maxForce, 3);
        Run("load 1 0", "click Gold", "key");
        string seen = Shoot("1");
        // With GoldBall and CoinFactor set, one shot shows +10 x3, so 10 × 3 = 30 coins are
        // banked; DoubleCoins then doubles the balance to 60.
        Assert.Contains("CoinsGained: +10 x3 Coins", seen);
        Assert.Equal(30, PlayerPrefs.GetInt("Coins"));
        Run("click DoubleCoins");
        Assert.Equal(60, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void OnlyTheBlueBallBoostsOnACrash()
    {
        PlayerPrefs.SetInt("BlueBall", 1);
        // The default ball runs the same swipe and shot first, giving a baseline speed with no
        // sparks to compare the blue ball against.
        Run("load 1 0", "click DefaultBall", "key", "swipe -250");
        Shoot("1.4", "0.5");
        Assert.Null(GameObject.Find("Sparks(Clone)"));
        float plain = game.ball.GetComponent<Rigidbody>().velocity.magnitude;
        Run("load 1 0", "click Blue", "key", "swipe -250");
        Shoot("1.4", "0.5");
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Sparks(Clone)");
        // The blue ball must end at twice the baseline speed, within 0.1, with exactly one Sparks
        // clone in the scene.
        Assert.Equal(2 * plain, game.ball.GetComponent<Rigidbody>().velocity.magnitude, 0.1);
    }

    [Fact]
    public void PowerMeterBouncesAndTheShootButtonWaitsForRest()
    {
        Run("load 1 0", "key", "click Shoot", "wait 2.5");
        float fill = ui.powerbar.fillAmount;
        Run("wait 0.1");
        // A lower reading 0.1 s after the first, while still below 1, shows the meter turned back
        // after peaking.
        Assert.True(ui.powerbar.fillAmount < fill && fill < 1);
        Run("click Shoot", "wait 0.1");
        Assert.False(ui.shootButton.interactable);
        string seen = Run("click Shoot", "wait 4");
        // Once the ball has rested, the output reports two shots left and the meter is back at
        // zero.
        Assert.Contains("Shots Left: 2", seen);
        Assert.Equal(0, ui.powerbar.fillAmount);
    }

    [Fact]
    public void LeaderboardIdsCoverBothCoursesOnly()
    {
        // The course index starts at 0 and holes run 1 to 18; course index 2 or hole 0 yields an
        // empty string.
        Assert.Equal(GPGSIds.leaderboard_course_1__hole_1, GPGSIds.GetLeaderboardId(0, 1));
        Assert.Equal(GPGSIds.leaderboard_course_1__hole_18, GPGSIds.GetLeaderboardId(0, 18));
        Assert.Equal(GPGSIds.leaderboard_course_2__hole_1, GPGSIds.GetLeaderboardId(1, 1));
        Assert.Equal(GPGSIds.leaderboard_course_2__hole_18, GPGSIds.GetLeaderboardId(1, 18));
        Assert.Equal("", GPGSIds.GetLeaderboardId(2, 1));
        Assert.Equal("", GPGSIds.GetLeaderboardId(0, 0));
    }

    [Fact]
    public void ProNeedsHole18OfBothCoursesAndNextEndsAfterTheLast()
    {
        SignIn();
        // Hole 18 of the first course alone grants semipro but not pro.
        Run("load 1 18", "key");
        Shoot("1");
        Assert.Contains(GPGSIds.achievement_semipro, playGames.achievements);
        Assert.DoesNotContain(GPGSIds.achievement_pro, playGames.achievements);
        // Hole 36 is the second course's last hole, and its one-stroke score lands on the course
        // 2, hole 18 board.
        Run("load 2 36", "key");
        string seen = Shoot("1");
        Assert.Contains(GPGSIds.achievement_pro, playGames.achievements);
        Assert.Equal(new long[] { 1 }, playGames.scores[GPGSIds.leaderboard_course_2__hole_18]);
        Assert.Contains("buttons: DoubleCoins, Leaderboard\n", seen);
    }

    [Fact]
    public void UpgradeCostsRiseUpToTheCap()
    {
        PlayerPrefs.SetInt("Coins", 1000);
        Assert.Contains("BuyExtraShotsCost: 50 C", Run("load 0", "click Store", "click Upgrades"));
        Assert.Contains("BuyExtraShotsCost: 100 C", Run("click BuyExtraShots"));
        Run("click BuyExtraShots");
        string seen = Run("click BuyExtraShots");
        // Three purchases cost 50 + 100 + 150 = 300, leaving 1000 − 300 = 700 coins.
        Assert.Equal((700, 3), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("ExtraShots")));
        Assert.Contains("ExtraShots: 3/3", seen);
        // At 3/3 the buy button no longer appears in the output.
        Assert.DoesNotContain("BuyExtraShots,", seen);
        Assert.Contains("Shots Left: 6", Run("load 1 0"));
    }

    [Fact]
    public void PoolOnTriggerPoolsWhatFallsIn()
    {
        // Both objects fall from y 6 at 5 units per second into a trigger of radius 3 around the
        // origin.
        ObjectPool pool = new GameObject("Pool").AddComponent<ObjectPool>();
        var drain = new GameObject("Drain");
        drain.AddComponent<SphereCollider>().radius = 3;
        drain.GetComponent<SphereCollider>().isTrigger = true;
        drain.AddComponent<PoolOnTrigger>();
        GameObject coin = Falling(-1.5f), rock = Falling(1.5f);
        coin.AddComponent<PooledObject>().pool = "coins";
        Run("wait 1");
        Assert.True(coin != null && !coin.activeSelf);
        // Only the coin carries PooledObject, so it is deactivated and later respawned as the same
        // instance, while the rock is destroyed.
        Assert.True(rock == null);
        Assert.Same(coin, pool.Spawn(coin));
    }

    static GameObject Falling(float x)
    {
        var g = new GameObject("Falling", typeof(SphereCollider), typeof(Rigidbody));
        g.transform.position = new Vector3(x, 6, 0);
        g.GetComponent<Rigidbody>().velocity = new Vector3(0, -5, 0);
        return g;
    }

    [Fact]
    public void SmoothFollowSnapsToItsFirstTargetThenDampsTheHeight()
    {
        Transform flag = new GameObject("Flag").transform;
        flag.position = new Vector3(0, 0, 10);
        SmoothFollow follow = new GameObject("Follower").AddComponent<SmoothFollow>();
        follow.targets = new[] { flag };
        Run("wait 0.02");
        follow.SetTarget(1, 4, 2);
        // Index 1 is past the one-element targets array, so no target is set.
        Assert.Null(follow.target);
        follow.SetTarget(0, 4, 2);
        // The first target is snapped to: z 10 − 4 = 6 and y 0 + 2 = 2.
        AssertNear(new Vector3(0, 2, 6), follow.transform.position);
        flag.position = new Vector3(0, 10, 10);
        Run("wait 0.02");
        // After the flag rises by 10, the height only eases from 2 to 2.4 in 0.02 s.
        AssertNear(new Vector3(0, 2.4f, 6), follow.transform.position);
    }
}
