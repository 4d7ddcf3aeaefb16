/*
 * Drives the game from text commands. Start registers the scene builders before Engine.Start. Run
 * splits each line into a command word and one argument and dispatches it. Every input command
 * sets Engine's input and advances fixed frames of FrameTime, two for a tap. Show prints object
 * trees with positions and the state of common components.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's part: it gives the engine a builder per scene, runs frames of 1/30 s and carries out the
    /// commands wait, press, tap, key, send and show.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 1 / 30f;

        public static void Start(string scene)
        {
            Builders.Register();
            Engine.Start(scene);
        }

        public static void Run(string line)
        {
            // A count of 2 keeps the rest of the line as one argument: "send Car Honk" gives
            // "send" and "Car Honk". Blank lines and lines starting with # are skipped without
            // echo.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            Console.WriteLine("> " + line.Trim());
            // A command with no argument gets null; wait, key and send then throw.
            string argument = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                // The invariant culture makes "0.5" parse the same on any system.
                case "wait": Wait(float.Parse(argument, CultureInfo.InvariantCulture)); break;
                case "press": Press(argument); break;
                case "tap": Tap(argument); break;
                case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), argument)); break;
                case "send": Send(argument); break;
                case "show": Show(argument); break;
                default: Console.WriteLine("Unknown command: " + words[0]); break;
            }
        }

        public static void Wait(float seconds)
        {
            // Seconds are rounded to whole frames: wait 1 runs 30 frames, wait 0.01 runs none.
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Engine.Frame(FrameTime);
        }

        static GameObject Find(string name)
        {
            // GameObject.Find only returns active objects; null is still returned after the
            // message.
            GameObject found = GameObject.Find(name);
            if (found == null) Console.WriteLine("No active object " + name);
            return found;
        }

        /// <summary>A UI press: the event system clicks its Button or flips its Toggle.</summary>
        public static void Press(string name)
        {
            GameObject target = Find(name);
            if (target == null) return;
            // Unlike TapAt, no finger down or up is set; the target is passed along and one frame
            // runs.
            Engine.SetInput(Input.mousePosition, false, false, KeyCode.None, target);
            Engine.Frame(FrameTime);
        }

        /// <summary>A finger down and up on the screen point of a world object.</summary>
        public static void Tap(string name)
        {
            GameObject target = Find(name);
            if (target != null) TapAt(target.transform.position);
        }

        /// <summary>A finger down and up on the screen point of a world position.</summary>
        public static void TapAt(Vector3 world)
        {
            // Camera.main is the MainCamera that Builders.Common puts in every scene; the finger
            // goes down in one frame and up in the next at the same point.
            Vector3 point = Camera.main.WorldToScreenPoint(world);
            Engine.SetInput(point, true, false, KeyCode.None, null);
            Engine.Frame(FrameTime);
            Engine.SetInput(point, false, true, KeyCode.None, null);
            Engine.Frame(FrameTime);
        }

        public static void Key(KeyCode key)
        {
            Engine.SetInput(Input.mousePosition, false, false, key, null);
            Engine.Frame(FrameTime);
        }

        static void Send(string argument)
        {
            string[] words = argument.Split(' ');
            // The first word names the object and the second the method, so objects whose names
            // contain spaces can't be reached; nothing is sent when the object is not found.
            Find(words[0])?.SendMessage(words[1]);
        }

        static void Show(string name)
        {
            // With a name, one subtree is printed; otherwise every root of the active scene.
            if (name != null)
            {
                GameObject target = Find(name);
                if (target != null) Show(target, "");
                return;
            }
            foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
                Show(root, "");
        }

        static void Show(GameObject go, string indent)
        {
            string anchored = go.transform is RectTransform rect ? " anchored " + rect.anchoredPosition : "";
            // The inactive mark comes from activeSelf, so children of an inactive parent print
            // without it; the anchored position appears only for RectTransforms.
            Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)") + " " + go.transform.position + anchored + State(go));
            for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }

        static string State(GameObject go)
        {
            string state = "";
            var text = go.GetComponent<Text>();
            if (text) state += " text \"" + text.text + "\"";
            var image = go.GetComponent<Image>();
            // The fill uses "0.##": 0.5 prints 0.5 and 1 prints 1.
            if (image) state += " image " + (image.sprite == null ? "-" : image.sprite.name) + " fill " + image.fillAmount.ToString("0.##") + " " + image.color + (image.enabled ? "" : " off");
            var sprite = go.GetComponent<SpriteRenderer>();
            if (sprite) state += " sprite " + (sprite.sprite == null ? "-" : sprite.sprite.name) + (sprite.enabled ? "" : " off");
            var animator = go.GetComponent<Animator>();
            if (animator)
                state += " animator" + (animator.enabled ? "" : " off") + string.Concat(animator.parameters.Select(p => " " + p.name + "=" + Value(animator, p)));
            var particles = go.GetComponent<ParticleSystem>();
            if (particles) state += particles.isPlaying ? " particles playing" : " particles stopped";
            var toggle = go.GetComponent<Toggle>();
            if (toggle) state += toggle.isOn ? " toggle on" : " toggle off";
            return state;
        }

        static string Value(Animator animator, AnimatorControllerParameter parameter)
        {
            switch (parameter.type)
            {
                case AnimatorControllerParameterType.Float: return animator.GetFloat(parameter.name).ToString("0.##");
                case AnimatorControllerParameterType.Int: return animator.GetInteger(parameter.name).ToString();
                // Every type other than Float and Int, triggers included, is read as a bool.
                default: return animator.GetBool(parameter.name) ? "true" : "false";
            }
        }
    }
}
