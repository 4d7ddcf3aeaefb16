// Stand-in for the studio library's scene switching: the loader, its offers (rate-me, home ads, purchase, interstitial, sleepless) and the receivers told of each scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBTAVEL.SceneManagement
{
    /// <summary>Asked, in registration order, at every switch from the current scene to the target.</summary>
    public interface ISceneOffer
    {
        void OnSwitch(string current_scene, string target_scene);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class InitializeSceneOfferAttribute : Attribute { }

    public enum TransitionMethod { None, fade }

    public class TransitionHandler { }

    /// <summary>An offer that takes the switch: its scene loads instead, and its close goes on to the target.</summary>
    public abstract class SceneOffer : ISceneOffer
    {
        protected abstract bool ExtraConditions(string current_scene, string target_scene);

        protected virtual void OnShowDialog(string current_scene, string target_scene) { }

        public abstract string OfferScene();

        public abstract HashSet<string> ScenesList();

        internal virtual bool IsDue() { return true; }

        internal virtual void Shown() { }

        internal bool Takes(string current_scene, string target_scene)
        {
            return ScenesList().Contains(current_scene) && ExtraConditions(current_scene, target_scene) && IsDue();
        }

        public void OnSwitch(string current_scene, string target_scene)
        {
            SceneLoaderBase.SetTargetScene(target_scene);
            OnShowDialog(current_scene, target_scene);
            Shown();
        }
    }

    public class SceneLoaderBase
    {
        static readonly List<ISceneOffer> offers = new List<ISceneOffer>();
        static string target_scene;
        static bool loading;

        public static event Action<float> OnLoadProgressChange;

        public static void AddOffer(ISceneOffer offer) { offers.Add(offer); }

        public static void RemoveOffer(ISceneOffer offer) { offers.Remove(offer); }

        public static void RemoveOffers<T>() where T : ISceneOffer { offers.RemoveAll(o => o is T); }

        public static T FindOffer<T>() where T : ISceneOffer { return offers.OfType<T>().FirstOrDefault(); }

        public static string GetCurrentSceneName() { return SceneManager.GetActiveScene().name; }

        public static string GetTargetSceneName() { return target_scene; }

        public static void SetTargetScene(string scene) { target_scene = scene; }

        public static bool IsLoadingLevel() { return loading; }

        internal static void Reset()
        {
            offers.Clear();
            OnLoadProgressChange = null;
            target_scene = null;
            loading = false;
        }

        /// <summary>A switch ends the pause; an offer whose rule holds loads its own scene instead of the target.</summary>
        public static TransitionHandler SwitchToScene(string target_scene, TransitionMethod transition_type, float fade_duration, LoadSceneMode scene_load_mode)
        {
            if (loading)
            {
                Debug.Log("SceneLoader: " + target_scene + " ignored, a scene is loading");
                return null;
            }
            PauseManager.SetPause(false);
            string current = GetCurrentSceneName(), load = target_scene;
            SceneOffer taking = offers.OfType<SceneOffer>().FirstOrDefault(o => o.Takes(current, target_scene));
            if (taking != null)
            {
                taking.OnSwitch(current, target_scene);
                load = taking.OfferScene();
            }
            foreach (ISceneOffer offer in offers.Where(o => !(o is SceneOffer)).ToList())
                offer.OnSwitch(current, load);
            loading = true;
            Services.Runner.StartCoroutine(Load(load, transition_type == TransitionMethod.fade ? fade_duration : 0));
            return new TransitionHandler();
        }

        static IEnumerator Load(string scene, float fade)
        {
            Progress(0);
            if (fade > 0) yield return new WaitForSecondsRealtime(fade);
            Progress(0.9f);
            SceneManager.LoadScene(scene);
            yield return null;
            loading = false;
            Progress(1);
        }

        static void Progress(float progress)
        {
            if (OnLoadProgressChange != null) OnLoadProgressChange(progress);
        }
    }

    public abstract class SleeplessSceneBaseOffer : ISceneOffer
    {
        public abstract bool IsNeverSleepScreen();

        public abstract HashSet<string> ScenesList();

        public void OnSwitch(string current_scene, string target_scene)
        {
            Screen.sleepTimeout = IsNeverSleepScreen() || ScenesList().Contains(target_scene) ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
        }
    }
}

namespace OBTAVEL.ADS.Core
{
    using OBTAVEL.SceneManagement;

    /// <summary>An interstitial shows on a switch when neither scene is in the list.</summary>
    public abstract class InterstitialAdsBaseOffer : ISceneOffer
    {
        public abstract HashSet<string> ScenesList();

        protected abstract void OnShowDialog(string current_scene, string target_scene);

        public void OnSwitch(string current_scene, string target_scene)
        {
            if (ScenesList().Contains(current_scene) || ScenesList().Contains(target_scene)) return;
            OnShowDialog(current_scene, target_scene);
            ManagerGoogle.ShowInterstitial(false);
        }
    }
}

namespace OBTAVEL.PurchaseDialogue
{
    public abstract class PurchaseBaseOffer : OBTAVEL.SceneManagement.SceneOffer { }
}

namespace OBTAVEL.PopularNotify
{
    /// <summary>Shows when forced (cleared when shown) or once its interval has passed since it last showed.</summary>
    public abstract class HomeAdsBaseOffer : OBTAVEL.SceneManagement.SceneOffer
    {
        public bool is_force_show;
        float last_shown = Time.time;

        protected HomeAdsBaseOffer() { }

        protected HomeAdsBaseOffer(bool is_force_show) { this.is_force_show = is_force_show; }

        protected override bool ExtraConditions(string current_scene, string target_scene) { return true; }

        public abstract float Interval();

        internal override bool IsDue() { return is_force_show || Time.time - last_shown >= Interval(); }

        internal override void Shown()
        {
            is_force_show = false;
            last_shown = Time.time;
        }
    }
}

namespace RateMePlugin
{
    public abstract class RataMeBaseOffer : OBTAVEL.SceneManagement.SceneOffer
    {
        internal override bool IsDue() { return RateMeModule.IsDue(); }

        internal override void Shown() { RateMeModule.Shown(); }
    }

    /// <summary>The interval is in seconds of play, counted from the start or from the last time it showed.</summary>
    public static class RateMeModule
    {
        static float interval, last_shown;

        public static void SetInterval(float interval) { RateMeModule.interval = interval; }

        internal static bool IsDue() { return Time.time - last_shown >= interval; }

        internal static void Shown() { last_shown = Time.time; }

        internal static void Reset() { last_shown = 0; }
    }
}

namespace OBTAVEL
{
    /// <summary>Something loaded in the background, and the scenes it is needed for.</summary>
    public class LoadableObject
    {
        HashSet<string> necessary_for = new HashSet<string>();

        public bool isDone { get; private set; }

        public LoadableObject SetNecessaryFor(HashSet<string> scenes)
        {
            necessary_for = scenes;
            return this;
        }
    }
}
