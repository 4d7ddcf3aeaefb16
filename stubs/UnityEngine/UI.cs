// Stand-in for the Unity engine's UI: events, buttons, toggles, images, texts, canvas groups and the event system.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity UI pieces: events keep plain listener lists, a toggle raises its event only
    /// on a real change, and an event system clicks, each frame, the button or flips the toggle
    /// that the host reports pressed.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    public abstract class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Clicks the UI object that the host presses; the pointer is over a UI object meanwhile.</summary>
    public class EventSystem : MonoBehaviour
    {
        void Update()
        {
            GameObject pressed = Engine.PressedUI;
            if (pressed == null || !pressed.activeInHierarchy) return;
            var button = pressed.GetComponent<UI.Button>();
            var toggle = pressed.GetComponent<UI.Toggle>();
            if (button) button.onClick.Invoke();
            else if (toggle) toggle.isOn = !toggle.isOn;
        }

        public static EventSystem current { get; private set; }

        void OnEnable() { current = this; }

        void OnDisable()
        {
            if (current == this) current = null;
        }

        /// <summary>
        /// Unity raycasts the pointer against UI objects; this stub only reports whether the host
        /// has a UI object pressed.
        /// </summary>
        public bool IsPointerOverGameObject() { return Engine.PressedUI != null; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public abstract class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
        public TextAnchor alignment { get; set; }
        public int resizeTextMaxSize { get; set; } = 40;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        bool value;

        /// <summary>Setting a new value raises onValueChanged.</summary>
        public bool isOn
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
