// Stand-in for Unity's UI package (Unity is not available here; nothing is drawn): Text, Image and
// Button hold their state. A button's press calls the handler that the scene wires to it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        /// <summary>A press on the button, as a finger would make it: the handlers that the scene wires to onClick run. Not a Unity API.</summary>
        public bool Press()
        {
            if (!interactable || !isActiveAndEnabled) return false;
            onClick.Invoke();
            return true;
        }
    }
}
