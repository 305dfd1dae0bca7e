// Stand-in for Unity's UI and event types (UnityEngine.UI Text, Image, Button; UnityEngine.Events
// UnityEvent) and the engine namespaces the scripts only import: UnityEngine.SceneManagement,
// UnityEngine.Assertions and UnityEngine.Advertisements, declared empty.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        Sprite overridden;

        public Sprite sprite;

        /// <summary>
        /// Reads as the sprite when no override is set.
        /// </summary>
        public Sprite overrideSprite
        {
            get { return overridden != null ? overridden : sprite; }
            set { overridden = value; }
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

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

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Assertions
{
}

namespace UnityEngine.Advertisements
{
}
