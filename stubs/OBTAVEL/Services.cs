// Stand-in for the studio library's core: its boot, the key listener, pause, audio, vibration, localization, settings and small helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBTAVEL
{
    /// <summary>Marks a static method that the library runs once when it starts.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AwakeStatic : Attribute
    {
        static readonly HashSet<Type> done = new HashSet<Type>();

        public AwakeStatic(bool value) { }

        public static void Done(Type type) { done.Add(type); }

        internal static void RunAll()
        {
            done.Clear();
            foreach (MethodInfo method in Engine.ScriptTypes()
                         .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                if (method.IsDefined(typeof(AwakeStatic)) && !done.Contains(method.DeclaringType))
                    method.Invoke(null, null);
        }
    }

    /// <summary>The library's hidden, persistent object: it runs the key listener and the loader's coroutines.</summary>
    class Services : MonoBehaviour
    {
        internal static Services Runner;

        [RuntimeInitializeOnLoadMethod]
        static void Boot()
        {
            var go = new GameObject("OBTAVEL Services");
            DontDestroyOnLoad(go);
            Runner = go.AddComponent<Services>();
            SceneLoaderBase.Reset();
            ServiceFade.Reset();
            KeyListener.Reset();
            PauseManager.Reset();
            AudioController.Boot(go);
            Audio.Vibration.Boot();
            IAP.BillingManagerBase.Reset();
            RateMePlugin.RateMeModule.Reset();
            AwakeStatic.RunAll();
            foreach (Type type in Engine.ScriptTypes())
                if (type.IsDefined(typeof(InitializeSceneOfferAttribute)) && !type.IsAbstract)
                    SceneLoaderBase.AddOffer((ISceneOffer)Activator.CreateInstance(type));
        }

        void Update() { KeyListener.Listen(); }
    }

    /// <summary>Raises OnKeyPressed for Escape (the phone's back key) and for every key added.</summary>
    public static class KeyListener
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static event Action<KeyCode> OnKeyPressed;

        public static void AddKey(KeyCode key, Action<KeyCode> handler = null)
        {
            keys.Add(key);
            if (handler != null) OnKeyPressed += handler;
        }

        internal static void Reset()
        {
            keys.Clear();
            keys.Add(KeyCode.Escape);
            OnKeyPressed = null;
        }

        internal static void Listen()
        {
            foreach (KeyCode key in keys.ToList())
                if (Input.GetKeyDown(key) && OnKeyPressed != null) OnKeyPressed(key);
        }
    }

    /// <summary>Pausing stops scaled time and holds the audio.</summary>
    public static class PauseManager
    {
        public static event Action<bool> OnPauseChange;

        public static bool IsPaused { get; private set; }

        public static void SetPause(bool pause)
        {
            if (IsPaused == pause) return;
            IsPaused = pause;
            Time.timeScale = pause ? 0 : 1;
            AudioListener.pause = pause;
            Debug.Log("Pause: " + pause);
            if (OnPauseChange != null) OnPauseChange(pause);
        }

        public static void TogglePause() { SetPause(!IsPaused); }

        internal static void Reset()
        {
            IsPaused = false;
            AudioListener.pause = false;
            OnPauseChange = null;
        }
    }

    public enum StreamGroup { FX, MUSIC, VOICE }

    /// <summary>Plays sounds by name on three streams; the names are looked up in Resources/Sounds.</summary>
    public static class AudioController
    {
        public class AudioGroup
        {
            internal AudioSource source;

            public bool IsMuted() { return source.mute; }

            public void Mute(bool mute) { source.mute = mute; }
        }

        internal const string MuteKey = "audio_mute_all";
        static readonly Dictionary<StreamGroup, AudioGroup> groups = new Dictionary<StreamGroup, AudioGroup>();

        internal static void Boot(GameObject owner)
        {
            foreach (StreamGroup stream in Enum.GetValues(typeof(StreamGroup)))
            {
                var go = new GameObject(stream.ToString());
                go.transform.SetParent(owner.transform, false);
                groups[stream] = new AudioGroup { source = go.AddComponent<AudioSource>() };
                groups[stream].Mute(PlayerPrefs.GetInt(MuteKey) == 1);
            }
        }

        static AudioClip Find(string name)
        {
            AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);
            if (clip == null) Debug.Log("AudioController: no sound '" + name + "'");
            return clip;
        }

        public static float PlaySound(string name, StreamGroup group = StreamGroup.FX, float volume = 1)
        {
            return PlaySound(name, group, volume, false);
        }

        internal static float PlaySound(string name, StreamGroup group, float volume, bool ignorePause)
        {
            AudioClip clip = Find(name);
            if (clip == null) return 0;
            AudioSource source = GetGroup(group).source;
            source.ignoreListenerPause = ignorePause;
            source.PlayOneShot(clip, volume);
            source.ignoreListenerPause = false;
            return clip.length;
        }

        public static void PlaySound(AudioClip clip) { GetGroup(StreamGroup.FX).source.PlayOneShot(clip, 1); }

        /// <summary>A new voice stops the last one.</summary>
        public static float PlayVoice(string name)
        {
            AudioSource source = GetGroup(StreamGroup.VOICE).source;
            source.clip = Find(name);
            source.Play();
            return source.clip == null ? 0 : source.clip.length;
        }

        public static void PlayMusic(string name, float volume, bool loop)
        {
            AudioSource source = GetGroup(StreamGroup.MUSIC).source;
            source.clip = Find(name);
            source.volume = volume;
            source.loop = loop;
            source.Play();
        }

        public static AudioGroup GetGroup(StreamGroup group) { return groups[group]; }
    }

    public static class GetScreen
    {
        public static float left { get { return Camera.main.ScreenToWorldPoint(Vector3.zero).x; } }
        public static float right { get { return Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0)).x; } }
    }

    public static class Utils
    {
        public static T GetRandomElement<T>(IList<T> list) { return list[UnityEngine.Random.Range(0, list.Count)]; }
    }

    public static class StringEnumExtensions
    {
        public static T ToEnum<T>(this string value, T defaultValue) where T : struct
        {
            return Enum.TryParse(value, out T result) ? result : defaultValue;
        }
    }

    public static class DelayedCallHandler
    {
        public static void Invoke(MonoBehaviour owner, Action action, float delay) { owner.StartCoroutine(Delayed(action, delay)); }

        static System.Collections.IEnumerator Delayed(Action action, float delay)
        {
            yield return new WaitForSeconds(delay);
            action();
        }
    }

    public enum TextFormat { None, Plain }

    public class OBTAVELSettingsData
    {
        public string click_btn_sound;
        public TextFormat locale_text_format;
        public string popul_notify_style;
        public string popul_notify_background_res;
    }

    public class EditorOBTAVELSettingsData { }

    /// <summary>The project's settings, read from Resources/OBTAVELSettings.json.</summary>
    public static class OBTAVELSettings
    {
        static OBTAVELSettingsData loaded;

        public static OBTAVELSettingsData settings
        {
            get
            {
                if (loaded != null) return loaded;
                var asset = Resources.Load("OBTAVELSettings") as TextAsset;
                if (asset == null)
                {
                    Debug.LogWarning("OBTAVELSettings: no settings file, defaults used");
                    return loaded = new OBTAVELSettingsData();
                }
                var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
                return loaded = JsonSerializer.Deserialize<OBTAVELSettingsData>(asset.text, options);
            }
        }
    }

    public static class ConstSettings
    {
        public static string GetApplicationAlias() { return Application.identifier; }
    }

    /// <summary>Strings of the system's language, read from Resources/Localization/&lt;Language&gt;.json.</summary>
    public static class LocalizationManager
    {
        static Dictionary<string, string> strings = new Dictionary<string, string>();

        public static Languages.Language loaded_text_lang;

        public static void Initialize(OBTAVEL.Localization.LocalizationResources resources)
        {
            Languages.Language language = Languages.GetLanguage();
            var asset = Resources.Load(resources.folder + "/" + language) as TextAsset;
            if (asset == null)
            {
                Debug.LogWarning("LocalizationManager: no strings for " + language);
                strings = new Dictionary<string, string>();
                loaded_text_lang = Languages.Language.None;
                return;
            }
            strings = JsonSerializer.Deserialize<Dictionary<string, string>>(asset.text);
            loaded_text_lang = language;
        }

        public static string GetString(string key) { return strings.TryGetValue(key, out string text) ? text : "####"; }
    }

    /// <summary>Tells its receivers (the banner lifecycles) of every scene that loads.</summary>
    public class ServiceFade
    {
        static readonly List<object> receivers = new List<object>();

        public static void AddReceiver(object receiver) { receivers.Add(receiver); }

        public static T FindReceiver<T>() { return receivers.OfType<T>().FirstOrDefault(); }

        internal static void Reset()
        {
            receivers.Clear();
            SceneManager.activeSceneChanged -= Tell;
            SceneManager.activeSceneChanged += Tell;
        }

        static void Tell(Scene last, Scene next)
        {
            foreach (ADS.Core.BannerAdLifecycle banner in receivers.OfType<ADS.Core.BannerAdLifecycle>().ToList())
                banner.OnScene(next.name);
        }
    }
}

namespace OBTAVEL.Localization
{
    public class LocalizationResources
    {
        internal readonly string folder = "Localization";
    }
}

public class Languages
{
    public enum Language { None, English, Russian }

    public static Language GetLanguage()
    {
        return Application.systemLanguage == SystemLanguage.Russian ? Language.Russian : Language.English;
    }
}
