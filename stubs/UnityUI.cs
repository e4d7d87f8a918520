// Stand-in for Unity's UI modules (UnityEngine.UI, UnityEngine.Events) and TextMeshPro (TMPro):
// not the real packages, only the members the game's scripts call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        /// <summary>
        /// Only listeners added by code run; Unity's UnityEvent also runs those set in the
        /// Inspector.
        /// </summary>
        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }

        /// <summary>
        /// Unity's Image has no Describe; this one returns the sprite name or none, fill to two
        /// decimals, and color.
        /// </summary>
        public override string Describe()
        {
            return "sprite=" + (sprite == null ? "none" : sprite.name) + " fill=" + fill.ToString("0.##") + " color=" + color;
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
        }

        public override string Describe()
        {
            return "interactable=" + interactable + " enabled=" + enabled;
        }
    }

    public class GraphicRaycaster : Behaviour
    {
        public override string Describe()
        {
            return "raycasts=" + enabled;
        }
    }

    public class ScrollRect : Behaviour
    {
        public Vector2 velocity;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = string.Empty;

        public override string Describe()
        {
            return "text=\"" + text + "\"";
        }
    }
}
