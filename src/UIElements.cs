/*
 * Holds scene references to the menus, texts, power bar, buttons and swipe deadzone rects, exposed
 * through a static instance so other code can reach them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElements : MonoBehaviour
{
    public static UIElements _instance;
    /// <summary>
    /// Falls back to a scene search when Awake has not yet set the instance, and returns null if no
    /// UIElements exists.
    /// </summary>
    public static UIElements instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<UIElements>();
            }
            return _instance;
        }
    }

    public GameObject ingameMenu;
    public GameObject winMenu;
    public GameObject loseMenu;
    public GameObject ballSelectionMenu;

    public Text shotsLeftText;
    public Text winText;
    public Text nextLevelText;
    public Text moreShotsText;
    public Text coinsGainedText;
    public Text coinsCurrentText;

    public Image powerbar;
    public Image powerbarBG;

    public Button shootButton;
    public Button moreShotsButton;
    public Button nextLevelButton;
    public Button doubleCoinsButton;

    public RectTransform[] swipeDeadzones;

    void Awake()
    {
        _instance = this;
    }
}
