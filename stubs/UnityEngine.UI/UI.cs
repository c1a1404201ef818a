// Stand-in for Unity's UI package (Unity is not available here; nothing is drawn): Text, Image and
// Button hold their state. A button's press calls the handler that the scene wires to it.
using System;
using System.Reflection;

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

        /// <summary>The script and public method that a press calls, with its argument, as the scene wires onClick. Not a Unity API.</summary>
        public Component target;
        public string method;
        public object argument;

        /// <summary>A press on the button, as a finger would make it. Not a Unity API.</summary>
        public bool Press()
        {
            if (!interactable || !isActiveAndEnabled || target == null || method == null) return false;
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                if (m.Name != method || m.GetParameters().Length != (argument == null ? 0 : 1)) continue;
                try
                {
                    m.Invoke(target, argument == null ? null : new[] { argument });
                }
                catch (Exception e)
                {
                    Engine.ReportException(e);
                }
                return true;
            }
            return false;
        }
    }
}
