// Stand-in for Unity's UI (not the engine's UI): texts, images and buttons hold what the game sets;
// the host clicks a button.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A player's tap: fires only while the button is interactable and active.</summary>
        public void Click()
        {
            if (interactable && enabled && gameObject.activeInHierarchy)
                onClick.Invoke();
        }
    }
}
