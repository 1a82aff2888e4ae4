// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems) and
// TextMeshPro (TMPro): only the members that the game's scripts, the example and the tests call.
// Nothing is drawn; Engine.Press clicks a button with the mouse.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> _listeners = new List<Action>();

        public void AddListener(Action call) => _listeners.Add(call);
        public void RemoveAllListeners() => _listeners.Clear();

        // Calls the listeners that were there when it began.
        public void Invoke()
        {
            foreach (Action call in _listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        internal bool _pointerOverUI;

        // The mouse is over the UI only while Engine.Press clicks a button; there is no touch screen.
        public bool IsPointerOverGameObject() => _pointerOverUI;
        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
