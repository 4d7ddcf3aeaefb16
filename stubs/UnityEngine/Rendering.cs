// Stand-in for the Unity engine's sprites, animators, animations, particle systems and audio device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A name is all a placeholder sprite has.</summary>
    public sealed class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class AnimationClip : Object
    {
        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController(params AnimationClip[] clips) { animationClips = clips; }

        public AnimationClip[] animationClips { get; }
    }

    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name { get; internal set; }
        public AnimatorControllerParameterType type { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) { return state == name; }
    }

    /// <summary>Keeps its parameters and the state last played; there is no state machine to run them.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, AnimatorControllerParameter> kinds = new Dictionary<string, AnimatorControllerParameter>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        string state;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimatorControllerParameter[] parameters { get { return kinds.Values.ToArray(); } }

        /// <summary>A parameter keeps the type it was first set with; a value of another type is refused, as a controller's is.</summary>
        void Set(string name, AnimatorControllerParameterType type, object value)
        {
            if (kinds.TryGetValue(name, out AnimatorControllerParameter kind) && kind.type != type)
            {
                Debug.LogWarning("Animator: parameter '" + name + "' is " + kind.type + ", not " + type);
                return;
            }
            // A name never set before is created with this type. In Unity, a parameter the
            // controller does not define is not created, only warned about.
            kinds[name] = new AnimatorControllerParameter { name = name, type = type };
            values[name] = value;
        }

        public void SetBool(string name, bool value) { Set(name, AnimatorControllerParameterType.Bool, value); }
        public void SetFloat(string name, float value) { Set(name, AnimatorControllerParameterType.Float, value); }
        public void SetInteger(string name, int value) { Set(name, AnimatorControllerParameterType.Int, value); }
        public void SetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, true); }

        public bool GetBool(string name) { return values.TryGetValue(name, out object v) && v is bool b && b; }
        public int GetInteger(string name) { return values.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public float GetFloat(string name) { return values.TryGetValue(name, out object v) && v is float f ? f : 0; }

        public void Play(string stateName) { state = stateName; }

        /// <summary>
        /// The layer index is ignored, so every layer reports the state last passed to Play. Unity
        /// keeps a separate state for each layer of the controller.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    /// <summary>The legacy animation component: named clips; Play tells whether the clip is there to play.</summary>
    public sealed class Animation : Behaviour
    {
        readonly List<AnimationClip> clips = new List<AnimationClip>();

        public AnimationClip clip { get; set; }

        /// <summary>
        /// The new name is dropped, so Play(string) finds the clip only by its own name. Unity
        /// stores the clip under newName.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName) { clips.Add(clip); }

        public bool Play() { return clip != null && enabled; }

        public bool Play(string animation) { return clips.Any(c => c.name == animation) && enabled; }
    }

    public sealed class ParticleSystem : Component
    {
        float shapeRadius = 1, shapeLength = 5;

        public struct ShapeModule
        {
            internal ParticleSystem system;

            public float radius { get { return system.shapeRadius; } set { system.shapeRadius = value; } }
            public float length { get { return system.shapeLength; } set { system.shapeLength = value; } }
        }

        public bool isPlaying { get; private set; }
        public float startSize { get; set; } = 1;
        public float startLifetime { get; set; } = 5;
        public ShapeModule shape { get { return new ShapeModule { system = this }; } }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            isPlaying = true;
            if (withChildren)
                foreach (Transform child in transform.children)
                    foreach (ParticleSystem system in child.GetComponents<ParticleSystem>()) system.Play(true);
        }

        public void Stop()
        {
            isPlaying = false;
            foreach (Transform child in transform.children)
                foreach (ParticleSystem system in child.GetComponents<ParticleSystem>()) system.Stop();
        }
    }

    /// <summary>A blank placeholder clip: a name and a length.</summary>
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public sealed class AudioListener
    {
        public static bool pause { get; set; }
    }

    /// <summary>The audio device: each clip it plays prints one line with the clip, the stream and the volume.</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool ignoreListenerPause { get; set; }

        public void Play() { Print(clip, volume); }

        public void PlayOneShot(AudioClip clip, float volumeScale) { Print(clip, volume * volumeScale); }

        void Print(AudioClip played, float level)
        {
            if (played == null) return;
            string state = mute ? " (muted)" : AudioListener.pause && !ignoreListenerPause ? " (paused)" : "";
            Debug.Log(string.Format("Audio: {0} [{1}] volume {2:0.##}{3}{4}", played.name, name, level, loop ? " loop" : "", state));
        }
    }
}
