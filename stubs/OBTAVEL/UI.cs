// Stand-in for the studio library's UI pieces: button and toggle bases, panels, the warning dialogue and the canvas constructor.
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace OBTAVEL
{
    /// <summary>Its Button's clicks call OnButtonClick.</summary>
    public abstract class ButtonClickHandler : MonoBehaviour
    {
        protected virtual void Awake() { GetComponent<Button>().onClick.AddListener(OnButtonClick); }

        protected abstract void OnButtonClick();
    }

    /// <summary>Its Toggle's changes call OnValueChanged; SetToggle sets it from code with the object's listeners off.</summary>
    public abstract class ToggleButton : MonoBehaviour
    {
        public interface ISkippedListener
        {
            bool enabled { get; }

            void EnableListener(bool enabled);
        }

        Toggle toggle;

        protected virtual void Awake()
        {
            toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(OnValueChanged);
        }

        protected abstract void OnValueChanged(bool param);

        protected void SetToggle(bool value)
        {
            ISkippedListener[] listeners = GetComponents<ISkippedListener>();
            bool[] states = listeners.Select(l => l.enabled).ToArray();
            foreach (ISkippedListener listener in listeners) listener.EnableListener(false);
            toggle.isOn = value;
            for (int i = 0; i < listeners.Length; i++) listeners[i].EnableListener(states[i]);
        }
    }

    /// <summary>A panel whose children show only while it is shown; use_tween scales it in.</summary>
    public class DialoguePanel : MonoBehaviour
    {
        protected bool pannel_shown;

        protected virtual void OnEnable() { ActivatePanelObjects(pannel_shown); }

        protected virtual void OnDisable() { }

        protected virtual void ShowPannel(bool param, bool use_tween = true)
        {
            pannel_shown = param;
            ActivatePanelObjects(param);
            if (param && use_tween)
            {
                transform.localScale = Vector3.zero;
                transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).SetUpdate(true);
            }
        }

        protected virtual void ActivatePanelObjects(bool param)
        {
            foreach (Transform child in Enumerable.Range(0, transform.childCount).Select(transform.GetChild).ToList())
                child.gameObject.SetActive(param);
        }
    }

    /// <summary>A real panel: a message, Accept and Cancel buttons, and a fade behind them that can be clicked.</summary>
    public class WarningPanel : MonoBehaviour
    {
        static WarningPanel shown;
        Delegate accept, cancel, fade;
        bool hide_on_accept, hide_on_cancel, hide_on_fade;

        public static bool IsShown { get { return shown; } }

        public static WarningPanel Show(string message, bool use_tween)
        {
            Hide();
            var panel = new CanvasConstructor("WarningPanel");
            shown = panel.baseObject.AddComponent<WarningPanel>();
            CanvasConstructor.AddButton(panel.Root, "Fade", () => shown.Click(shown.fade, shown.hide_on_fade));
            CanvasConstructor.AddText(panel.Root, Vector2.zero, Vector2.one, 0).text = message;
            CanvasConstructor.AddButton(panel.Root, "Accept", () => shown.Click(shown.accept, shown.hide_on_accept));
            CanvasConstructor.AddButton(panel.Root, "Cancel", () => shown.Click(shown.cancel, shown.hide_on_cancel));
            if (use_tween)
            {
                panel.Root.localScale = Vector3.zero;
                panel.Root.DOScale(Vector3.one, 0.25f).SetUpdate(true);
            }
            Debug.Log("WarningPanel: " + message);
            return shown;
        }

        public static void Hide()
        {
            if (!shown) return;
            Destroy(shown.gameObject);
            shown = null;
        }

        public WarningPanel OnAccept(UnityAction action, bool hide)
        {
            accept = action;
            hide_on_accept = hide;
            return this;
        }

        public WarningPanel OnCancel(UnityAction action, bool hide)
        {
            cancel = action;
            hide_on_cancel = hide;
            return this;
        }

        public WarningPanel OnFadeClick(Action action, bool hide)
        {
            fade = action;
            hide_on_fade = hide;
            return this;
        }

        void Click(Delegate action, bool hide)
        {
            if (action != null) action.DynamicInvoke();
            if (hide) Hide();
        }
    }

    /// <summary>Builds real UI objects under one root object.</summary>
    public class CanvasConstructor
    {
        public class ChangeToggle { }

        public GameObject baseObject;
        protected RectTransform baseTran;

        public CanvasConstructor(string name)
        {
            baseObject = new GameObject(name, typeof(RectTransform));
            baseTran = (RectTransform)baseObject.transform;
        }

        internal RectTransform Root { get { return baseTran; } }

        static RectTransform AddRect(RectTransform parent, string name)
        {
            var rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
            rect.SetParent(parent, false);
            return rect;
        }

        public static RectTransform AddRectView(RectTransform parent, float height, ref RectTransform view)
        {
            view = AddRect(parent, "View");
            RectTransform content = AddRect(view, "Content");
            content.sizeDelta = new Vector2(0, height);
            return content;
        }

        public static Text AddText(RectTransform parent, Vector2 anchorMin, Vector2 anchorMax, float offset)
        {
            RectTransform rect = AddRect(parent, "Text");
            rect.anchorMin = anchorMin;
            rect.anchorMax = anchorMax;
            rect.anchoredPosition = new Vector2(0, -offset);
            return rect.gameObject.AddComponent<Text>();
        }

        public static RectTransform AddVertical(RectTransform parent) { return AddRect(parent, "Vertical"); }

        public static RectTransform AddHorizontal(RectTransform parent) { return AddRect(parent, "Horizontal"); }

        public static Toggle AddToggle(RectTransform parent, string label, bool isOn, Action<ChangeToggle, bool> onChange)
        {
            Toggle toggle = AddRect(parent, label).gameObject.AddComponent<Toggle>();
            toggle.isOn = isOn;
            if (onChange != null) toggle.onValueChanged.AddListener(value => onChange(new ChangeToggle(), value));
            return toggle;
        }

        public static Button AddButton(RectTransform parent, string label, UnityAction onClick)
        {
            RectTransform rect = AddRect(parent, label);
            rect.gameObject.AddComponent<Image>();
            Button button = rect.gameObject.AddComponent<Button>();
            button.onClick.AddListener(onClick);
            AddText(rect, Vector2.zero, Vector2.one, 0).text = label;
            return button;
        }
    }

    public class PausePanel : MonoBehaviour { }

    public class CanvasBlocker : MonoBehaviour { }

    public class SmartAspectRatio : MonoBehaviour { }

    public class Alignment : MonoBehaviour { }
}

namespace OBTAVEL.Localization
{
    public class LangButton : MonoBehaviour { }

    public class LangToggle : MonoBehaviour { }

    public class SlidingPanel : MonoBehaviour { }
}
