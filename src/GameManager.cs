/*
 * Runs one hole of golf in the loaded course scene. Start works out which hole to play from the
 * scene index and Utility.levelToLoad, places the ball, binds the shoot button and opens the ball
 * selection menu. Shot, CheckForLose, Win and Lose track the shot count. The playing flag guards
 * the end-of-hole path so that Win or Lose acts only once until MoreShots resumes play. Win
 * persists progress and coins in PlayerPrefs and reports to PlayServices. NextLevel and the
 * rewarded-ad methods drive what follows.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public Courses courses;
	public GameObject ball;

	private Utility util;
	private UIElements ui;

	#region Singleton

	/// <summary>
	/// Awake overwrites this with the live instance. The getter falls back to a scene search when
	/// it is read before Awake has run.
	/// </summary>
	public static GameManager _instance;
	public static GameManager instance {
		get {
			if (_instance == null)
				_instance = FindObjectOfType<GameManager> ();
			return _instance;
		}
	}

	private void Awake () {
		_instance = this;
	}

	#endregion Singleton

	#region Variables

	public int shots;
	[HideInInspector]
	public int shotsLeft, shotsUsed;

	[HideInInspector]
	public Transform startPos;
	[HideInInspector]
	public Hole hole;

	public bool playing;

	public int holeI;
	public int courseI;

	public bool selectedBall;

	public int editor_loadCourse = 1;
    public int coinFactor = 1;
    private bool watchedAd;

	#endregion Variables

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		playing = true;	

		util = Utility.instance;
		ui = UIElements.instance;

		courseI = Application.loadedLevel;

		// levelToLoad counts holes across courses from 1, and 0 means "start at hole 1". Example:
		// course scene 2 with levelToLoad 20 gives 20 - 18 = hole 2.
		holeI = (util.levelToLoad == 0) ? 1 : util.levelToLoad - (courseI - 1) * 18;
		// holeI is one-based, and the courses array is indexed from zero.
		courses.LoadCourse (holeI - 1);
		hole = courses.courses [holeI - 1].hole;
		startPos = courses.courses [holeI - 1].startPosition;
		shots = courses.courses [holeI - 1].shots;

		if (ball == null)
			ball = GameObject.Find ("GolfBall");
		ball.transform.position = startPos.position;
		ball.transform.rotation = startPos.localRotation;
		// Clearing the listeners first keeps a reloaded scene from stacking several shoot handlers
		// on the same button.
		ui.shootButton.onClick.RemoveAllListeners ();
		ui.shootButton.onClick.AddListener (() => {
			ball.GetComponent<GolfBall> ().ShootButton ();
		});

        CameraControl cc = Camera.main.gameObject.GetComponent<CameraControl>();
        cc.SetStartRotation(startPos.rotation);
        cc.SetSwipeDeadzones(ui.swipeDeadzones);

		shotsLeft = shots;
		ui.shotsLeftText.text = "Shots Left: " + shotsLeft;

		// Play waits for a ball choice. SelectBall hides this menu and shows the in-game menu.
		selectedBall = false;
		ui.ballSelectionMenu.SetActive (true);
		ui.ballSelectionMenu.GetComponent<BallSelection> ().Setup ();

		Store.instance.ApplyUpgrades ();
	}

	public void AddShots (int i) {
		shotsLeft += i;
		ui.shotsLeftText.text = "Shots Left: " + shotsLeft;
	}

	public void IncreaseBallForce (float f) {
		if (ball == null)
			ball = GameObject.Find ("GolfBall");
		GolfBall golf = ball.GetComponent<GolfBall> ();
		// f is a fraction of the current force. f = 0.1 turns a maxForce of 10 into 11, and
		// repeated calls compound.
		golf.maxForce += golf.maxForce * f;
	}

	public void SelectBall (int i) {
		if (ball == null)
			ball = GameObject.Find ("GolfBall");
		ball.GetComponent<GolfBall> ().SelectBall (i);
		selectedBall = true;
		ui.ingameMenu.SetActive (true);
		ui.ballSelectionMenu.SetActive (false);
	}

	public void Shot () {
		shotsUsed++;
		shotsLeft--;
		ui.shotsLeftText.text = "Shots Left: " + shotsLeft;
	} 

	public void CheckForLose () {
		if (shotsLeft <= 0) {
			Lose ();
		}
	}

	private void EndGame () {
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		playing = false;
		ui.ingameMenu.SetActive (false);
	}

	private void Lose () {
		// The guard makes a second Lose or Win after the hole ends do nothing.
		if (playing) {
			EndGame ();

			ui.loseMenu.SetActive (true);
            if (watchedAd) {
                ui.moreShotsButton.gameObject.SetActive(false);
            } else {
                // This is a third of the hole's shots, rounded up. For example, 5 shots gives
                // 1.65, which becomes 2. MoreShots grants the same amount.
                int i = Mathf.CeilToInt(shots * .33f);
                ui.moreShotsText.text = "Get " + i + "\nmore\nShots";
            }
		}
	}

	public void Win () {
		if (playing) {
			EndGame ();

			// The key is absent until a hole of this course is won, so it reads 0 and the first
			// win stores the hole.
			int highestLvl = PlayerPrefs.GetInt ("HighestLvl" + courseI);
			if (highestLvl < holeI)
				PlayerPrefs.SetInt ("HighestLvl" + courseI, holeI);
			
			if (PlayServices.I.loggedIn) {
				// Application.loadedLevel - 1 is passed as a zero-based course index.
				PlayServices.I.SubmitScore (shotsUsed, Application.loadedLevel - 1, holeI);
				PlayServices.I.UnlockAchievement (GPGSIds.achievement_beginner);
				if (holeI == 18) {
					PlayServices.I.UnlockAchievement (GPGSIds.achievement_semipro);
					bool completedAll = true;
					// Pro requires HighestLvl 18 to be stored for every course, scenes 1 to levelCount - 1.
					for (int i = 1; i < Application.levelCount; i++) {
						if (PlayerPrefs.GetInt ("HighestLvl" + i) != 18) {
							completedAll = false;
							break;
						}
					}
					if (completedAll)
						PlayServices.I.UnlockAchievement (GPGSIds.achievement_pro);
				}
				if (shotsUsed == 1)
					PlayServices.I.UnlockAchievement (GPGSIds.achievement_holeinone);
			}

			ui.winMenu.SetActive (true);
			ui.winText.text = "Finished Hole " + holeI + "!";

			int coins = PlayerPrefs.GetInt ("Coins");
			// With coinFactor 3, a win adds 30 coins and the label reads "+10 x3 Coins".
			coins += 10 * coinFactor;
			PlayerPrefs.SetInt ("Coins", coins);

			string factorString = (coinFactor > 1) ? " x" + coinFactor : string.Empty;
			ui.coinsGainedText.text = "+10" + factorString + " Coins";
			ui.coinsCurrentText.text = "Coins: " + coins;

			if (holeI >= 18)
				ui.nextLevelText.text = "Next Course";
			// Example: levelToLoad 18 gives floor(1) + 1 = 2. With two scenes, the next-level
			// button is hidden.
			if (Mathf.FloorToInt (util.levelToLoad / 18f) + 1 >= Application.levelCount)
				ui.nextLevelButton.gameObject.SetActive (false);
		}
	}

	public void Leaderboard () {
		if (PlayServices.I.loggedIn) {
			PlayServices.I.ShowLeaderboard (Application.loadedLevel - 1, holeI);
		} else {
			PlayServices.I.Login (shotsUsed, Application.loadedLevel - 1, holeI);
		}
	}

    public void NextLevel() {
        // The hole after this one counted across courses, in the scene of the course that holds it.
        util.levelToLoad = (courseI - 1) * 18 + holeI + 1;
        // Example: course 1, hole 18 gives levelToLoad 19, and (19 - 1) / 18 + 1 loads scene 2.
        Application.LoadLevel((util.levelToLoad - 1) / 18 + 1);
    }

    public void MoreShots() {
        int i = Mathf.CeilToInt(shots * .33f);

        // The callback runs only when the ad reward is granted. It replaces shotsLeft rather than
        // adding to it and reopens play. watchedAd then hides the offer on any later loss.
        util.ShowRewardedUnityAd(() => {
            watchedAd = true;
            playing = true;
            shotsLeft = i;
            ui.shotsLeftText.text = "Shots Left: " + shotsLeft;
            ui.ingameMenu.SetActive(true);
            ui.loseMenu.SetActive(false);
        });
    }

    public void DoubleCoins() {
        // The button is disabled before the ad so it can't be pressed again while the ad is
        // pending.
        ui.doubleCoinsButton.interactable = false;

        util.ShowRewardedUnityAd(() => {
            int coins = PlayerPrefs.GetInt("Coins");
            // This adds the same 10 * coinFactor again, doubling the win's coin award.
            coins += 10 * coinFactor;
            PlayerPrefs.SetInt("Coins", coins);

            ui.coinsCurrentText.text = "Coins: " + coins;
        });
    }
}
