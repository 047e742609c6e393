using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's assets and scenes in code: the objects and links that a Unity scene holds.
/// Scene 0 is the title with the store; scenes 1 and 2 are the courses of 18 holes each.
/// </summary>
public static class Scenes
{
    /// <summary>Ball slots in GolfBall's order; slot i + 1 is store ball i.</summary>
    static readonly BallTraits.Ball[] kinds =
    {
        BallTraits.Ball.Default, BallTraits.Ball.Gold, BallTraits.Ball.Green, BallTraits.Ball.Pink, BallTraits.Ball.Blue, BallTraits.Ball.Indicator
    };
    static readonly string[] bonuses = { "Coins x2", "+1 Shot", "+20% Force", "Crash Boost", "Aim Line" };

    public static void Register()
    {
        Resources.Register("transparentMaterial", new Material { name = "transparentMaterial" });
        Resources.Register("Sparks", new GameObject("Sparks"));
        var utility = new GameObject("Utility");
        Resources.Register("Utility", utility);
        utility.AddComponent<Utility>();
        Store store = utility.AddComponent<Store>();
        store.balls = new Store.Ball[bonuses.Length];
        for (int i = 0; i < bonuses.Length; i++)
        {
            string name = kinds[i + 1].ToString();
            store.balls[i] = new Store.Ball { saveId = name + "Ball", cost = 100 + 50 * i, bonusText = bonuses[i], sprite = new Sprite { name = name } };
        }
        store.upgrades = new[]
        {
            new Store.Upgrade { saveId = "ExtraShots", amountMax = 3, baseCost = 50, costIncrease = 50 },
            new Store.Upgrade { saveId = "CoinFactor", amountMax = 2, baseCost = 200, costIncrease = 100 }
        };
        Engine.AddLevel(Title);
        Engine.AddLevel(Course);
        Engine.AddLevel(Course);
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var g = new GameObject(name, components);
        g.transform.parent = parent;
        return g;
    }

    static GameObject Place(GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static SphereCollider Sphere(string name, float radius, params Type[] components)
    {
        SphereCollider sphere = Make(name, null, components).AddComponent<SphereCollider>();
        sphere.radius = radius;
        return sphere;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Make(name, parent, typeof(RectTransform)).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent) => Make(name, parent, typeof(RectTransform)).AddComponent<Image>();

    static Button Press(string name, Transform parent, UnityAction onClick)
    {
        Button button = Make(name, parent, typeof(RectTransform)).AddComponent<Button>();
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>A panel that UIStartHelper resets and hides at start.</summary>
    static GameObject Panel(string name, Transform parent) => Make(name, parent, typeof(RectTransform), typeof(UIStartHelper));

    static void Title()
    {
        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        UIMain main = canvas.gameObject.AddComponent<UIMain>();
        main.freeMoneyButton = Press("FreeMoney", canvas, () => main.FreeMoney());
        GameObject panel = Panel("StorePanel", canvas);
        Press("Store", canvas, () => panel.SetActive(true));
        Press("CloseStore", panel.transform, () => panel.SetActive(false));

        UIStore store = panel.AddComponent<UIStore>();
        store.curCoinsText = Label("Coins", panel.transform);
        GameObject balls = Make("BallsTab", panel.transform, typeof(RectTransform));
        GameObject upgrades = Make("UpgradesTab", panel.transform, typeof(RectTransform));
        store.storeTabs = new[] { balls, upgrades };
        store.storeTabButtons = new[]
        {
            Press("Balls", panel.transform, () => store.ActivateStoreTab(0)).gameObject,
            Press("Upgrades", panel.transform, () => store.ActivateStoreTab(1)).gameObject
        };
        store.ballImage = Picture("BallImage", balls.transform);
        store.ballBonusText = Label("BallBonus", balls.transform);
        store.ballLockedText = Label("BallLocked", balls.transform, "Locked");
        store.buyBallButton = Press("BuyBall", balls.transform, () => store.UnlockBall());
        store.buyBallButtonText = Label("BuyBallCost", store.buyBallButton.transform);
        Press("PreviousBall", balls.transform, () => store.SwitchBall(-1));
        Press("NextBall", balls.transform, () => store.SwitchBall(1));
        store.storeUpgradeUIs = new[] { UpgradeRow("ExtraShots", upgrades.transform, store, 0), UpgradeRow("CoinFactor", upgrades.transform, store, 1) };
    }

    static UIStore.UpgradeUI UpgradeRow(string name, Transform tab, UIStore store, int id)
    {
        Button buy = Press("Buy" + name, tab, () => store.BuyUpgrade(id));
        return new UIStore.UpgradeUI { amountText = Label(name, tab), buyButton = buy, buyButtonText = Label("Buy" + name + "Cost", buy.transform) };
    }

    /// <summary>
    /// A course: 18 holes, each a straight 5 units from its start, sunk by a shot with a middling
    /// meter; out of bounds lies beyond, a bumper to the left, and a hedge between the ball camera
    /// and the ball.
    /// </summary>
    static void Course()
    {
        GameManager game = Make("GameManager", null).AddComponent<GameManager>();
        game.courses = Make("Courses", null).AddComponent<Courses>();
        game.courses.courses = new Courses.Course[18];
        for (int i = 0; i < 18; i++)
        {
            game.courses.courses[i].shots = 2 + (i + 1) % 4;
            Transform hole = Make("" + (i + 1), game.courses.transform).transform;
            Make("Start", hole, typeof(StartPosition));
            SphereCollider cup = Sphere("Hole", 1, typeof(Hole));
            cup.isTrigger = true;
            cup.transform.parent = hole;
            cup.transform.position = new Vector3(0, 0, 5);
        }
        Place(Sphere("OutOfBounds", 3).gameObject, 0, 0, 12).tag = "ResetBall";
        Place(Sphere("Bumper", 2).gameObject, -4, 0, 3);
        Place(Sphere("Hedge", 0.6f, typeof(MeshRenderer)).gameObject, 0, 1.5f, -3).GetComponent<MeshRenderer>().material = new Material { name = "hedge" };
        Place(Sphere("Sign", 0.3f, typeof(MeshRenderer), typeof(NeverTransparent)).gameObject, 0, 2.5f, -5);

        game.ball = Sphere("GolfBall", 0.25f, typeof(Rigidbody)).gameObject;
        game.ball.tag = "Ball";
        game.ball.GetComponent<Rigidbody>().drag = 2;
        GolfBall golf = game.ball.AddComponent<GolfBall>();
        golf.maxForce = 20;
        golf.forceIncreaseSpeed = 10;
        golf.resetDelay = 1;
        golf.explosionForce = 2;
        golf.crashThreshold = 32;
        golf.indicatorMaterial = new Material { name = "aimLine" };
        golf.testPrefab = (GameObject)Resources.Load("Sparks");
        golf.balls = new GameObject[kinds.Length];
        for (int i = 0; i < kinds.Length; i++)
        {
            golf.balls[i] = Make(kinds[i].ToString(), game.ball.transform, typeof(MeshRenderer));
            golf.balls[i].AddComponent<BallTraits>().ball = kinds[i];
        }

        GameObject camera = Make("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        CameraControl control = camera.AddComponent<CameraControl>();
        control.ball = game.ball.transform;
        control.cameraOffset = new Vector2(6, 3);
        control.rotationSpeedCourse = 30;
        control.minSwipeDistX = 2;
        control.swipeSensitivity = 10;

        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        UIElements ui = canvas.gameObject.AddComponent<UIElements>();
        ui.ingameMenu = Panel("IngameMenu", canvas);
        ui.shotsLeftText = Label("ShotsLeft", ui.ingameMenu.transform);
        ui.powerbarBG = Picture("PowerbarBG", ui.ingameMenu.transform);
        ui.powerbar = Picture("Powerbar", ui.ingameMenu.transform);
        var deadzone = (RectTransform)Place(Make("SwipeDeadzone", ui.ingameMenu.transform, typeof(RectTransform)), 900, 200, 0).transform;
        deadzone.sizeDelta = new Vector2(360, 360);
        ui.swipeDeadzones = new[] { deadzone };
        ui.shootButton = Press("Shoot", deadzone, null);

        ui.winMenu = Panel("WinMenu", canvas);
        ui.winText = Label("WinText", ui.winMenu.transform);
        ui.coinsGainedText = Label("CoinsGained", ui.winMenu.transform);
        ui.coinsCurrentText = Label("CoinsCurrent", ui.winMenu.transform);
        ui.nextLevelButton = Press("Next", ui.winMenu.transform, () => game.NextLevel());
        ui.nextLevelText = Label("NextText", ui.nextLevelButton.transform, "Next Hole");
        ui.doubleCoinsButton = Press("DoubleCoins", ui.winMenu.transform, () => game.DoubleCoins());
        Press("Leaderboard", ui.winMenu.transform, () => game.Leaderboard());

        ui.loseMenu = Panel("LoseMenu", canvas);
        ui.moreShotsButton = Press("MoreShots", ui.loseMenu.transform, () => game.MoreShots());
        ui.moreShotsText = Label("MoreShotsText", ui.moreShotsButton.transform);

        ui.ballSelectionMenu = Panel("BallSelection", canvas);
        BallSelection selection = ui.ballSelectionMenu.AddComponent<BallSelection>();
        selection.balls = new BallSelection.Ball[bonuses.Length];
        for (int i = 0; i < bonuses.Length; i++)
        {
            int id = i;
            string name = kinds[i + 1].ToString();
            selection.balls[i] = new BallSelection.Ball
            {
                selectButton = Press(name, ui.ballSelectionMenu.transform, () => selection.SelectBall(id)),
                lockedText = Label(name + "Locked", ui.ballSelectionMenu.transform, "Locked"),
                bonusText = Label(name + "Bonus", ui.ballSelectionMenu.transform, bonuses[i])
            };
        }
        Press("DefaultBall", ui.ballSelectionMenu.transform, () => selection.SelectDefaultBall());

        Rotate windmill = Place(Make("Windmill", null), 4, 0, 5).AddComponent<Rotate>();
        windmill.rotateAround = new Vector3(0, 0, 1);
        windmill.rotationSpeed = 45;
        Follow shadow = Make("BallShadow", null).AddComponent<Follow>();
        shadow.target = game.ball.transform;
        shadow.offset = new Vector3(0, -0.25f, 0);
        Make("Spectator", null, typeof(Camera)).AddComponent<SmoothFollow>().target = game.ball.transform;
        Animation flag = Place(Make("Flag", null, typeof(Animation)), 0, 0, 5).GetComponent<Animation>();
        flag.AddClip(new AnimationClip(), "Wave");
        flag.gameObject.AddComponent<SetAnimationSpeed>().speed = 2;
    }
}
