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

        /// <summary>
        /// A press on the button, as a finger would make it: the handlers that the scene wires to
        /// onClick run. A finger can't reach it while its Image is hidden or a Canvas above it is
        /// disabled. Not a Unity API.
        /// </summary>
        public bool Press()
        {
            if (!interactable || !isActiveAndEnabled) return false;
            Image image = GetComponent<Image>();
            if (image != null && !image.enabled) return false;
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<Canvas>() != null && !t.GetComponent<Canvas>().enabled) return false;
            onClick.Invoke();
            return true;
        }
    }
}
