// Stand-ins for the services behind the studio library (ads, store, analytics, notifications, rating, vibration): each prints what it would do; the store answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL
{
    public enum AnalyticsEvents { ui_click }

    /// <summary>Analytics stand-in: prints the event.</summary>
    public static class AnalyticsManager
    {
        public static void LogEvent(AnalyticsEvents ev, string value) { Debug.Log("Analytics: " + ev + " " + value); }
    }

    /// <summary>Ad network stand-in: prints what it would show or hide.</summary>
    public static class ManagerGoogle
    {
        static string Kind(bool home) { return home ? "home" : "commercial"; }

        public static void ShowSmallBanner(bool home) { Debug.Log("Ads: small banner shown (" + Kind(home) + ")"); }
        public static void ShowNativeBanner(bool home) { Debug.Log("Ads: native banner shown (" + Kind(home) + ")"); }
        public static void HideSmallBanner() { Debug.Log("Ads: small banner hidden"); }
        public static void HideNativeBanner() { Debug.Log("Ads: native banner hidden"); }
        public static void ShowRewardedVideoAd(bool home) { Debug.Log("Ads: rewarded video shown (" + Kind(home) + ")"); }
        public static void ShowInterstitial(bool home) { Debug.Log("Ads: interstitial shown (" + Kind(home) + ")"); }
        public static void RefreshSmallBanner(ADS.AdPosition pos, ADS.AdSize size) { Debug.Log("Ads: small banner shown at " + pos + " " + size); }
        public static void RefreshNativeBanner(ADS.AdPosition pos, ADS.AdSize size) { Debug.Log("Ads: native banner shown at " + pos + " " + size); }
    }

    /// <summary>Notification stand-in: Build keeps the notification and the OS call lists the kept ones.</summary>
    public static class NativeNotifications
    {
        static readonly List<string> saved = new List<string>();

        public class Builder
        {
            readonly string title, message;
            int delay;

            public Builder(string title, string message)
            {
                this.title = title;
                this.message = message;
            }

            public Builder DelaySeconds(int seconds)
            {
                delay = seconds;
                return this;
            }

            public Builder OpenIntent(string intent) { return this; }
            public Builder StyleType(string style) { return this; }
            public Builder Background(string res) { return this; }

            public void Build()
            {
                saved.Add(title + ": " + message + " in " + delay + " s");
                Debug.Log("Notification kept: " + saved[saved.Count - 1]);
            }
        }

        public static T CallNative<T>(string method)
        {
            return method == "getAllSavedNotificationsString" ? (T)(object)string.Join("\n", saved) : default;
        }
    }
}

namespace OBTAVEL.PopularNotify
{
    /// <summary>Rating service stand-in: there is no rating, position 0.</summary>
    public class PopularityRating : IDisposable
    {
        public static PopularityRating Builder() { return new PopularityRating(); }

        public int GetLastRatingPosition() { return 0; }

        public void Dispose() { }
    }
}

namespace OBTAVEL.ADS
{
    public enum AdPosition { UNDEFINED, BOTTOM_CENTER, BOTTOM_LEFT, BOTTOM_RIGHT }

    public class AdSize
    {
        readonly int width, height;

        AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public static AdSize Standard_banner_320x50 { get; } = new AdSize(320, 50);
        public static AdSize Native_banner_minimal_320x80 { get; } = new AdSize(320, 80);

        public override string ToString() { return width + "x" + height; }
    }

    /// <summary>Ad event stand-in: it knows no ad network, so nothing is ready and no event comes.</summary>
    public static class AdEventsListener
    {
        public enum EventSource { Load, Click, Show, ShowIAP }

#pragma warning disable 0067
        public static event Action<string, EventSource, bool> OnAdEvent;
#pragma warning restore 0067

        public static Dictionary<string, bool> GetAdReady(EventSource source) { return new Dictionary<string, bool>(); }
    }
}

namespace OBTAVEL.ADS.Core
{
    /// <summary>On each scene the banner shows at the scene's position or hides; an override holds for the current scene only.</summary>
    public abstract class BannerAdLifecycle
    {
        string scene;
        bool? visible_override;
        AdPosition position_override;
        AdSize size_override;

        protected virtual bool IsVisibleOnScene(string scene_name) { return true; }

        protected virtual AdPosition GetPositionOnScene(string scene_name) { return AdPosition.BOTTOM_CENTER; }

        internal abstract void Show(AdPosition pos, AdSize size);

        internal abstract void Hide();

        internal void OnScene(string scene_name)
        {
            scene = scene_name;
            OverrideSettings(null, AdPosition.UNDEFINED, null);
        }

        public void OverrideSettings(bool? visible, AdPosition pos, AdSize size)
        {
            visible_override = visible;
            position_override = pos;
            size_override = size;
            if (visible_override ?? IsVisibleOnScene(scene))
                Show(position_override == AdPosition.UNDEFINED ? GetPositionOnScene(scene) : position_override, size_override);
            else
                Hide();
        }
    }

    public class SmallBannerAdLifecycle : BannerAdLifecycle
    {
        internal override void Show(AdPosition pos, AdSize size) { ManagerGoogle.RefreshSmallBanner(pos, size ?? AdSize.Standard_banner_320x50); }

        internal override void Hide() { ManagerGoogle.HideSmallBanner(); }
    }

    public class NativeBannerAdLifecycle : BannerAdLifecycle
    {
        internal override void Show(AdPosition pos, AdSize size) { ManagerGoogle.RefreshNativeBanner(pos, size ?? AdSize.Native_banner_minimal_320x80); }

        internal override void Hide() { ManagerGoogle.HideNativeBanner(); }
    }
}

namespace OBTAVEL.Audio
{
    public static class AudioControllerBase
    {
        public class AudioPlayback
        {
            readonly string sound;
            bool ignore_pause;

            internal AudioPlayback(string sound) { this.sound = sound; }

            public AudioPlayback IgnorePause(bool ignore)
            {
                ignore_pause = ignore;
                return this;
            }

            public void Start() { AudioController.PlaySound(sound, StreamGroup.FX, 1, ignore_pause); }
        }

        public static void MuteAllStreams(bool mute, bool save)
        {
            foreach (StreamGroup stream in Enum.GetValues(typeof(StreamGroup))) AudioController.GetGroup(stream).Mute(mute);
            if (save) PlayerPrefs.SetInt(AudioController.MuteKey, mute ? 1 : 0);
        }

        public static AudioPlayback Play(string sound) { return new AudioPlayback(sound); }
    }

    /// <summary>Device stand-in: Android and iPhone can vibrate; Vibrate prints; the on/off choice is kept in PlayerPrefs.</summary>
    public static class Vibration
    {
        const string Key = "vibration_enabled";
        static bool enabled;

        internal static void Boot() { enabled = PlayerPrefs.GetInt(Key, 1) == 1; }

        public static bool IsAllowPlatform(RuntimePlatform platform)
        {
            return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        }

        public static bool IsEnabled() { return enabled; }

        public static void SetEnabled(bool enabled, bool save)
        {
            Vibration.enabled = enabled;
            if (save) PlayerPrefs.SetInt(Key, enabled ? 1 : 0);
        }

        public static void Vibrate(long milliseconds)
        {
            if (enabled) Debug.Log("Vibration: " + milliseconds + " ms");
        }
    }
}

namespace OBTAVEL.IAP
{
    public enum Products { SKU_ADMOB }

    public enum ProductType { consumable, non_consumable }

    public class ProductProperties
    {
        public string product;
        public ProductType type;
    }

    /// <summary>Store stand-in: it answers unpaid. Only a test's own ConfirmPurchase call makes a product bought.</summary>
    public class BillingManagerBase
    {
        protected static readonly HashSet<Products> purchased = new HashSet<Products>();

        public static event Action<ProductProperties> OnPurchaseSucceded;
        public static event Action<ProductProperties> OnPurchaseCanceled;

        public static void Purchase(string product)
        {
            Debug.Log("Billing: " + product + " not paid");
            if (OnPurchaseCanceled != null) OnPurchaseCanceled(BillingManager.GetProperty(product.ToEnum(Products.SKU_ADMOB)));
        }

        public static void RestoreProducts() { Debug.Log("Billing: no purchases to restore"); }

        /// <summary>For tests only: the store confirms that the product was bought.</summary>
        public static void ConfirmPurchase(Products product)
        {
            purchased.Add(product);
            if (OnPurchaseSucceded != null) OnPurchaseSucceded(BillingManager.GetProperty(product));
        }

        internal static void Reset()
        {
            purchased.Clear();
            OnPurchaseSucceded = OnPurchaseCanceled = null;
        }
    }

    public class BillingManager : BillingManagerBase
    {
        public static bool IsProductPurchased(Products product) { return purchased.Contains(product); }

        public static ProductProperties GetProperty(Products product)
        {
            return new ProductProperties { product = product.ToString(), type = ProductType.non_consumable };
        }
    }
}
