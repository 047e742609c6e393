/*
 * Plays the example game through its text commands, with one xUnit fact for each job a player
 * does, each starting from the fresh state the Game base class builds. A test seeds PlayerPrefs,
 * sign-in or ad flags first, then loads a scene and drives it with load, key, click, wait and
 * swipe commands. It checks two things: the screen text that Run returns, and the live objects
 * reached through game, ui and ball. Ad and Play Games outcomes are read from Advertisement's
 * shown counter and from PlayGamesPlatform's score lists and achievement set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test a job, each started as a player starts it.</summary>
public class JobTests : Game
{
    [Fact]
    public void StartAHole()
    {
        // Saved unlocks shape the start of the hole. With ExtraShots at 2 the counter reads 7,
        // CoinFactor 1 yields a coinFactor of 2, and only the bought Gold ball's button is
        // enabled.
        PlayerPrefs.SetInt("GoldBall", 1);
        PlayerPrefs.SetInt("ExtraShots", 2);
        PlayerPrefs.SetInt("CoinFactor", 1);
        string seen = Run("load 2 21");
        Assert.Equal(3, game.holeI);
        // Loading hole 21 of scene 2 is expected to land on holeI 3 with only the course named 3
        // active.
        Assert.Equal(new[] { "3" }, game.courses.courses.Where(c => c.course.gameObject.activeSelf).Select(c => c.course.name));
        Assert.Equal(game.startPos.position, ball.position);
        Assert.Equal("Shots Left: 7", ui.shotsLeftText.text);
        Assert.Equal(2, game.coinFactor);
        Assert.Contains("buttons: Gold, Green (disabled), Pink (disabled), Blue (disabled), Indicator (disabled), DefaultBall", seen);
    }

    [Fact]
    public void ChooseABall()
    {
        PlayerPrefs.SetInt("GreenBall", 1);
        SignIn();
        // Choosing a bought ball while signed in does four things: it keeps only that ball's model
        // active, closes the selection menu, shows 4 shots and grants the collector achievement.
        Run("load 1 0", "click Green");
        Assert.Equal(new[] { "Green" }, game.ball.GetComponent<GolfBall>().balls.Where(b => b.activeSelf).Select(b => b.name));
        Assert.Equal("Shots Left: 4", ui.shotsLeftText.text);
        Assert.False(ui.ballSelectionMenu.activeSelf);
        Assert.Contains(GPGSIds.achievement_collector, playGames.achievements);
    }

    [Fact]
    public void CourseFlyOverThenPlay()
    {
        Run("load 1 0");
        // Before any key press the camera is expected to move on its own, and the shoot button
        // stays hidden until the key ends that flight.
        Vector3 before = Camera.main.transform.position;
        Run("wait 1");
        Assert.NotEqual(before, Camera.main.transform.position);
        Assert.NotNull(game.courses.courses[0].course.Find("CameraTargetCourse"));
        Assert.False(ui.shootButton.gameObject.activeSelf);
        Run("key", "wait 0.1");
        Assert.True(ui.shootButton.gameObject.activeSelf && ui.powerbar.gameObject.activeSelf);
        // A tenth of a second after the key, the camera should sit at its playing spot behind the
        // ball.
        AssertNear(new Vector3(0, 3, -6), Camera.main.transform.position);
    }

    [Fact]
    public void AimBySwiping()
    {
        Run("load 1 0", "key", "swipe 100");
        CameraControl control = Camera.main.GetComponent<CameraControl>();
        // The precision argument rounds both angles to one decimal place before comparing. A swipe
        // of 100 is expected to leave the camera target's yaw at 20.
        Assert.Equal(20, control.cameraTarget.eulerAngles.y, 1);
        Run("swipe 100 900 200", "swipe 10");
        // The three-number swipe followed by a swipe of 10 must leave that yaw unchanged at 20.
        Assert.Equal(20, control.cameraTarget.eulerAngles.y, 1);
    }

    [Fact]
    public void ShootWithTheMeter()
    {
        Run("load 1 0", "key");
        // Shoot presses the button, lets the meter run 0.5 s, presses again and then waits 4 s for
        // the roll. The ball should come to rest near z 2.8, give or take 0.2.
        string seen = Shoot("0.5");
        Assert.Contains("Shots Left: 2", seen);
        Assert.Equal(2.8, ball.position.z, 0.2);
        Assert.True(ui.shootButton.interactable && game.playing);
    }

    [Fact]
    public void OutOfBoundsPutsTheBallBack()
    {
        Run("load 1 0", "key");
        // A 1.9 s meter with only 1.2 s of roll carries the ball past z 8. Three seconds later it
        // is expected back at the origin, and the shot still counts.
        Shoot("1.9", "1.2");
        Assert.True(ball.position.z > 8);
        string seen = Run("wait 3");
        AssertNear(Vector3.zero, ball.position);
        Assert.Contains("Shots Left: 2", seen);
    }

    [Fact]
    public void WinAHole()
    {
        SignIn();
        Run("load 1 0", "key");
        // A 1 s meter holes the ball in one. That pays 10 coins, stores 1 as the best score, posts
        // 1 to the hole's leaderboard and grants both achievements, sorted so their order does not
        // matter.
        string seen = Shoot("1");
        Assert.Contains("WinText: Finished Hole 1!", seen);
        Assert.Contains("CoinsGained: +10 Coins", seen);
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighestLvl1"));
        Assert.Equal(new long[] { 1 }, playGames.scores[GPGSIds.leaderboard_course_1__hole_1]);
        Assert.Equal(new[] { GPGSIds.achievement_beginner, GPGSIds.achievement_holeinone }, playGames.achievements.OrderBy(a => a));
    }

    [Fact]
    public void NextHole()
    {
        Run("load 1 3", "key");
        Shoot("1");
        Run("click Next");
        // Next after hole 3 stays in level 1 and moves to hole 4 with a fresh shot count.
        Assert.Equal((1, 4), (Application.loadedLevel, game.holeI));
        Assert.Equal("Shots Left: 2", ui.shotsLeftText.text);
        Run("load 1 18", "key");
        // After hole 18 the button offers the next course, and it opens level 2 at hole 1.
        Assert.Contains("NextText: Next Course", Shoot("1"));
        Run("click Next");
        Assert.Equal((2, 1), (Application.loadedLevel, game.holeI));
    }

    [Fact]
    public void LoseThenMoreShotsOnce()
    {
        Run("load 1 2", "key");
        // Four zero-power shots with 3 s rolls use up the shots, and the fourth one brings the
        // offer of 2 more.
        for (int i = 0; i < 3; i++)
            Shoot("0", "3");
        Assert.Contains("MoreShotsText: Get 2 more Shots", Shoot("0", "3"));
        Advertisement.result = ShowResult.Skipped;
        // A skipped ad grants nothing. The trailing newline proves that MoreShots is the whole
        // button list.
        Assert.Contains("buttons: MoreShots\n", Run("click MoreShots"));
        Advertisement.result = ShowResult.Finished;
        string seen = Run("click MoreShots");
        // Both the skipped and the finished ad count as shown.
        Assert.Equal(2, Advertisement.shown);
        Assert.Contains("ShotsLeft: Shots Left: 2", seen);
        Shoot("0", "3");
        seen = Shoot("0", "3");
        Assert.True(ui.loseMenu.activeSelf);
        // After the granted shots run out, the lose menu appears without the offer, so it is given
        // once per hole.
        Assert.DoesNotContain("MoreShots", seen);
    }

    [Fact]
    public void DoubleCoins()
    {
        Run("load 1 0", "key");
        Shoot("1");
        // Only the first click pays: 10 won plus 10 doubled gives 20, and the second click finds
        // the button disabled with no second ad.
        string seen = Run("click DoubleCoins", "click DoubleCoins");
        Assert.Equal(20, PlayerPrefs.GetInt("Coins"));
        Assert.Contains("CoinsCurrent: Coins: 20", seen);
        Assert.Contains("DoubleCoins (disabled)", seen);
        Assert.Equal(1, Advertisement.shown);
        Advertisement.result = ShowResult.Skipped;
        Run("load 1 0", "key");
        Shoot("1");
        Run("click DoubleCoins");
        // With a skipped ad the second win adds just its 10, taking 20 to 30.
        Assert.Equal(30, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void LeaderboardSignsInWhenSignedOut()
    {
        Run("load 1 0", "key");
        Shoot("1");
        Run("click Leaderboard");
        Assert.True(PlayServices.I.loggedIn);
        // The first click signs the player in and prints the hole's leaderboard once.
        Assert.Contains("[leaderboard] LEADERBOARD_COURSE_1_HOLE_1_ID: 1\n", printed.ToString());
        Run("click Leaderboard");
        Assert.Single(playGames.scores[GPGSIds.leaderboard_course_1__hole_1]);
        // Splitting on the tag gives one more piece than there are matches, so 2 means the board
        // was printed on each click. The single score shows that the result was not posted again.
        Assert.Equal(2, printed.ToString().Split("[leaderboard]").Length - 1);
    }

    [Fact]
    public void Store()
    {
        PlayerPrefs.SetInt("Coins", 150);
        string seen = Run("load 0", "click Store");
        Assert.Contains("Coins: 150", seen);
        // From the first ball, PreviousBall wraps to the Indicator ball, which 150 coins cannot
        // buy here.
        seen = Run("click PreviousBall");
        Assert.Contains("BallImage: Indicator", seen);
        Assert.Contains("BuyBall (disabled)", seen);
        seen = Run("click NextBall", "click BuyBall");
        // NextBall returns to the Gold ball, and buying it takes 100 coins, from 150 down to 50.
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("GoldBall")));
        Assert.DoesNotContain("BuyBall", seen);
        seen = Run("click Upgrades", "click BuyExtraShots");
        // One extra shot costs the remaining 50, leaving 0, and the counter shows 1 of 3.
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("ExtraShots")));
        Assert.Contains("ExtraShots: 1/3", seen);
        Assert.Contains("BuyExtraShots (disabled)", seen);
    }

    [Fact]
    public void FreeCoinsWhileAnAdIsReady()
    {
        PlayerPrefs.SetInt("Coins", 120);
        string seen = Run("load 0", "click Store", "click FreeMoney");
        // A finished ad adds 50 coins, from 120 to 170.
        Assert.Equal(170, PlayerPrefs.GetInt("Coins"));
        Assert.Contains("Coins: 170", seen);
        Assert.Equal(1, Advertisement.shown);
        Advertisement.ready = false;
        Assert.Contains("FreeMoney (disabled)", Run("load 0"));
        Advertisement.ready = true;
        // When an ad becomes ready again, the button is expected to be enabled within half a
        // second, without a reload.
        Assert.Contains("buttons: FreeMoney, Store", Run("wait 0.5"));
        Advertisement.result = ShowResult.Skipped;
        Run("click FreeMoney");
        // A skipped ad leaves the coins at 170.
        Assert.Equal(170, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void ObstaclesInTheWayTurnTransparent()
    {
        Run("load 1 0");
        MeshRenderer hedge = GameObject.Find("Hedge").GetComponent<MeshRenderer>();
        Material own = hedge.material;
        Run("key", "wait 0.5");
        // Once play starts, the hedge between camera and ball is expected to wear the shared
        // transparent material, while the sign gets no Transparent component.
        Assert.Equal(Resources.Load("transparentMaterial"), hedge.material);
        Assert.Null(GameObject.Find("Sign").GetComponent<Transparent>());
        Run("swipe 300", "wait 1");
        // After the swipe turns the view, the hedge gets its own material back and loses the
        // component.
        Assert.Equal(own, hedge.material);
        Assert.Null(hedge.GetComponent<Transparent>());
    }

    [Fact]
    public void AimLineOfTheIndicatorBall()
    {
        PlayerPrefs.SetInt("IndicatorBall", 1);
        Run("load 1 0", "click Indicator", "key");
        LineRenderer line = Object.FindObjectOfType<LineRenderer>();
        // With the Indicator ball the aim line ends 4 units ahead. A swipe of 900 turns its end to
        // (0, 0, -10), and a shot hides the line.
        AssertNear(new Vector3(0, 0, 4), line.GetPosition(1));
        Run("swipe 900");
        AssertNear(new Vector3(0, 0, -10), line.GetPosition(1));
        Shoot("0.5", "0.2");
        Assert.False(line.enabled);
    }

    [Fact]
    public void ObjectPoolReusesDespawnedObjects()
    {
        ObjectPool pool = new GameObject("Pool").AddComponent<ObjectPool>();
        var prefab = new GameObject("Coin");
        prefab.AddComponent<PooledObject>().pool = "coins";
        GameObject coin = pool.Spawn(prefab, new Vector3(1, 2, 3), Quaternion.identity);
        // Spawn copies the prefab and places the copy.
        Assert.NotSame(prefab, coin);
        AssertNear(new Vector3(1, 2, 3), coin.transform.position);
        pool.Despawn(coin);
        Assert.False(coin.activeSelf);
        // A despawned copy is reused, and a Spawn without a position puts it at the origin.
        Assert.Same(coin, pool.Spawn(prefab));
        AssertNear(Vector3.zero, coin.transform.position);
        pool.Despawn(coin, 0.5f);
        // A timed despawn of 0.5 s keeps the coin active at 0.48 s and inactive by 0.52 s.
        Run("wait 0.48");
        Assert.True(coin.activeSelf);
        Run("wait 0.04");
        Assert.False(coin.activeSelf);
        var rock = new GameObject("Rock");
        pool.Despawn(rock);
        // An object without a pool entry is destroyed instead. The check uses Unity's == so that
        // the destroyed object reads as null.
        Assert.True(rock == null);
    }

    [Fact]
    public void SceneryMovesAndPanelsStartHidden()
    {
        Run("load 1 0");
        Assert.False(ui.winMenu.activeSelf || ui.loseMenu.activeSelf);
        Assert.Equal(2, GameObject.Find("Flag").GetComponent<Animation>()["Wave"].speed);
        Transform windmill = GameObject.Find("Windmill").transform;
        float before = windmill.eulerAngles.z, start = Time.time;
        Run("key");
        Shoot("1", "1");
        // The windmill should turn 45 degrees per second of game time, within one decimal place.
        Assert.Equal(45 * (Time.time - start), windmill.eulerAngles.z - before, 1);
        AssertNear(ball.position + new Vector3(0, -0.25f, 0), GameObject.Find("BallShadow").transform.position);
        Transform spectator = GameObject.Find("Spectator").transform;
        // The spectator is expected 10 units behind the ball on the ground plane. Its own height
        // is removed so that only x and z are compared.
        AssertNear(ball.position - new Vector3(0, 0, 10), spectator.position - new Vector3(0, spectator.position.y, 0), 0.1f);
    }
}
