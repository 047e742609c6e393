/*
 * Builds the ball-picking menu from the store's lock states. Setup reads one store entry per
 * configured ball, auto-selects the default ball when none is unlocked, and otherwise grants the
 * collector achievement before wiring up the labels and buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallSelection : MonoBehaviour {
    [System.Serializable]
    public struct Ball {
        public Text lockedText;
        public Text bonusText;
        public Button selectButton;
    }

    private Store store;

    [SerializeField]
    public Ball[] balls;

    public void Setup() {
        store = Store.instance;
        store.Initialize();

        // An empty balls array leaves this false, so the default ball is selected. The store must
        // hold at least balls.Length entries.
        bool anyUnlocked = false;
        for (int i = 0; i < balls.Length; i++) {
            anyUnlocked = anyUnlocked || !store.balls[i].locked;
        }

        if (!anyUnlocked)
            SelectDefaultBall();
        else
            PlayServices.I.UnlockAchievement(GPGSIds.achievement_collector);

        for (int i = 0; i < balls.Length; i++) {
            balls[i].lockedText.gameObject.SetActive(store.balls[i].locked);
            balls[i].bonusText.gameObject.SetActive(!store.balls[i].locked);

            balls[i].selectButton.interactable = !store.balls[i].locked;
        }
    }

    public void SelectDefaultBall() {
        GameManager.instance.SelectBall(0);
    }

    /// <summary>
    /// Menu slot id maps to ball id + 1 because ball 0 is the default picked by SelectDefaultBall.
    /// </summary>
    public void SelectBall(int id) {
        GameManager.instance.SelectBall(id + 1);
    }
}
