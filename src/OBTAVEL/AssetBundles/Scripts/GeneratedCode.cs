/*
 * Connects the project's own types to Unity: a startup hook initializes localization, and empty
 * Linker subclasses expose base components under Add Component menu paths. SceneLoader and
 * OffersManager are thin facades over SceneLoaderBase; scene values go in as Scenes enum names,
 * and names that come back are parsed with Scenes.None as the fallback. Small MonoBehaviours
 * handle rotation, Escape-to-scene, localized text and loading progress, and a hidden debug window
 * opens after repeated button clicks. Components subscribe to static events (KeyListener,
 * SceneLoaderBase.OnLoadProgressChange, AdEventsListener) when they enable or open and unsubscribe
 * when they disable or close. Ad mediation extras, ad client interfaces and enums follow at the
 * end.
 */
using System.Collections.Generic;
using UnityEngine;
using OBTAVEL.SceneManagement;

namespace OBTAVEL.AssetBundles.Scripts
{
	public static class InitLocalization
	{
		[AwakeStatic(false)]
		public static void StaticAwake()
		{
			// Reports this type to AwakeStatic as done before the localization resources are
			// handed to LocalizationManager.
			AwakeStatic.Done(typeof(InitLocalization));
			LocalizationManager.Initialize(new OBTAVEL.Localization.LocalizationResources());
		}
	}
}
namespace OBTAVEL.Linker
{
    //Script container
	public class ProjectSettingsContainer : OBTAVELSettingsData {};
}
namespace OBTAVEL.Linker
{
    /// <summary>
    /// These subclasses add no members; they exist only to place the base components under these
    /// Add Component menu paths, and 5000 is the order within the Layout menu.
    /// </summary>
    [AddComponentMenu("OBTAVEL Utils/Smart Aspect Ratio")]
    public class SmartAspectRatio : OBTAVEL.SmartAspectRatio {}
    [AddComponentMenu("Layout/Alignment Position", 5000)]
    public class Alignment : OBTAVEL.Alignment {}
}
namespace OBTAVEL.Linker
{
    //Script container
	public class EditorOBTAVELSettingsData : OBTAVEL.EditorOBTAVELSettingsData {};
}
namespace OBTAVEL.Linker
{
    //Script container
	public class ServiceFade : OBTAVEL.ServiceFade {};
}
namespace OBTAVEL
{
    /// <summary>
    /// Each method forwards unchanged to the matching static method on SceneLoaderBase.
    /// </summary>
    [System.Obsolete("Logic moved to SceneLoader.")]
    public static class OffersManager
    {
        public static void AddOffer(ISceneOffer offer)
        {
            SceneLoaderBase.AddOffer(offer);
        }
        public static void RemoveOffer(ISceneOffer offer)
        {
            SceneLoaderBase.RemoveOffer(offer);
        }
        public static void RemoveOffer<T>() where T : ISceneOffer
        {
            SceneLoaderBase.RemoveOffers<T>();
        }
        public static T Find<T>() where T : ISceneOffer
        {
            return SceneLoaderBase.FindOffer<T>();
        }
    }
	/// <summary>
	/// Translates between the Scenes enum and the string scene names SceneLoaderBase works with:
	/// enum values are sent with ToString, and returned names are parsed with ToEnum.
	/// </summary>
	public class SceneLoader : SceneManagement.SceneLoaderBase
	{
		public delegate void OnSceneLoadedDelegate(Scenes from, Scenes to);
		/// <summary>
		/// Backing delegate for OnSceneLoaded; whether it is null decides whether SceneLoadedReady
		/// is attached to activeSceneChanged.
		/// </summary>
		static OnSceneLoadedDelegate onSceneLoaded;
		[System.Obsolete("Better use SceneManager.activeSceneChanged event instead")]
		public static event OnSceneLoadedDelegate OnSceneLoaded
		{
			add
			{
				// The bridge is attached only when the first handler arrives, so however many
				// handlers are added, this accessor subscribes SceneLoadedReady to Unity's event
				// just once.
				if (onSceneLoaded == null)
				{
					UnityEngine.SceneManagement.SceneManager.activeSceneChanged += SceneLoadedReady;
				}
				onSceneLoaded += value;
			}
			remove
			{
				onSceneLoaded -= value;
				// When the last handler leaves, the bridge detaches, so Unity no longer calls into
				// this class.
				if (onSceneLoaded == null)
				{
					UnityEngine.SceneManagement.SceneManager.activeSceneChanged -= SceneLoadedReady;
				}
			}
		}
		[System.Obsolete("Better use SceneManager.activeSceneChanged event instead")]
		static void SceneLoadedReady(UnityEngine.SceneManagement.Scene last, UnityEngine.SceneManagement.Scene next)
		{
			if (onSceneLoaded != null)
			{
				// Both scene names are parsed to Scenes, with Scenes.None passed to ToEnum as the
				// fallback.
				onSceneLoaded(last.name.ToEnum<Scenes>(Scenes.None), next.name.ToEnum<Scenes>(Scenes.None));
			}
		}
		public static Scenes GetCurrentScene()
		{
			return SceneLoaderBase.GetCurrentSceneName().ToEnum<Scenes>(Scenes.None);
		}
		public static Scenes GetTargetScene()
		{
			return SceneLoaderBase.GetTargetSceneName().ToEnum<Scenes>(Scenes.None);
		}
		public static void SetTargetScene(Scenes scene)
		{
			SceneLoaderBase.SetTargetScene(scene.ToString());
		}
		/// <summary>
		/// Returns the TransitionHandler from SceneLoaderBase. The defaults are no transition, a
		/// fade_duration of -1 and LoadSceneMode.Single.
		/// </summary>
		public static OBTAVEL.SceneManagement.TransitionHandler SwitchToScene(Scenes target_scene, OBTAVEL.SceneManagement.TransitionMethod transition_type = OBTAVEL.SceneManagement.TransitionMethod.None, float fade_duration = -1, UnityEngine.SceneManagement.LoadSceneMode scene_load_mode = UnityEngine.SceneManagement.LoadSceneMode.Single)
		{
			// None has no real scene behind it, so the request is logged as an error and null is
			// returned; callers should check for null before using the handler.
			if (target_scene == Scenes.None)
			{
				UnityEngine.Debug.LogError("SceneLoader: Switch to None scene is impossible!");
				return null;
			}
			return SceneLoaderBase.SwitchToScene(target_scene.ToString(), transition_type, fade_duration, scene_load_mode);
		}
		/// <summary>
		/// Override small banner setings on current scene
		/// </summary>
		public static void OverrideBannerSettings(bool? visible = null, ADS.AdPosition pos = ADS.AdPosition.UNDEFINED, ADS.AdSize size = null)
		{
			// Looks up the small banner lifecycle through ServiceFade; if none is found, the
			// override is skipped without any message.
			ADS.SmallBannerLifecycle lifecycle = ServiceFade.FindReceiver<ADS.SmallBannerLifecycle>();
			if (lifecycle != null)
			{
				lifecycle.OverrideSettings(visible, pos, size);
			}
		}
		/// <summary>
		/// Override native banner setings on current scene
		/// </summary>
		public static void OverrideNativeSettings(bool? visible = null, ADS.AdPosition pos = ADS.AdPosition.UNDEFINED, ADS.AdSize size = null)
		{
			// Same lookup as above, but for the native banner lifecycle.
			ADS.NativeBannerLifecycle lifecycle = ServiceFade.FindReceiver<ADS.NativeBannerLifecycle>();
			if (lifecycle != null)
			{
				lifecycle.OverrideSettings(visible, pos, size);
			}
		}
	}
    public static class ScenesUsageExtension
    {
        /// <summary>
        /// Converts the enum array to scene-name strings and passes them to the string-set
        /// overload. A loadable that is already done is returned unchanged, and the array is not
        /// read. A null array throws when Length is read.
        /// </summary>
        public static LoadableObject SetNecessaryFor(this LoadableObject loadable, Scenes[] necessary_for_scenes)
        {
            if (loadable.isDone)
                return loadable;
            // A HashSet collapses duplicates, so [A, A, B] becomes {"A", "B"}.
            HashSet<string> unite = new HashSet<string>();
            for (int i = 0; i < necessary_for_scenes.Length; i++)
                unite.Add(necessary_for_scenes[i].ToString());
            return loadable.SetNecessaryFor(unite);
        }
    }
}
namespace OBTAVEL
{
    [AddComponentMenu("OBTAVEL Utils/Screen Shot Taker")]
    public class ScreenShotTaker : MonoBehaviour
    {
        #region Unity methods
        /// <summary>
        /// Removes this component as soon as it wakes, so it never stays on the object at runtime.
        /// </summary>
        void Awake()
        {
            Destroy(this);
        }
        #endregion
    }
    [AddComponentMenu("OBTAVEL Utils/Endless Rotation")]
    public class EndlessRotation : MonoBehaviour
    {
        /// <summary>
        /// Euler angles in degrees, applied once per frame rather than per second: (0,0,1) turns
        /// one degree about z each frame, which is 60 degrees a second at 60 fps.
        /// </summary>
        [SerializeField]
        Vector3 current_speed = Vector3.forward;
        /// <summary>
        /// Cached quaternion form of current_speed, rebuilt only by the speed setter.
        /// </summary>
        Quaternion rotate_per_frame;
        #region Unity methods
        void Awake()
        {
            // Goes through the setter so rotate_per_frame is built from the inspector value;
            // without this, the quaternion would stay at its default.
            this.speed = current_speed;
        }
        void Update()
        {
            // Multiplying on the right applies the step about the object's own local axes.
            transform.localRotation *= rotate_per_frame;
        }
        #endregion
        public Vector3 speed
        {
            get
            {
                return current_speed;
            }
            set
            {
                current_speed = value;
                // The conversion is done once here, so Update only has to multiply.
                rotate_per_frame = Quaternion.Euler(current_speed);
            }
        }
    }
}
namespace OBTAVEL
{
    
    [UnityEngine.RequireComponent(typeof(UnityEngine.UI.Button))]
    [AddComponentMenu("UI/OBTAVEL/Hidden Information", 1000)]
    public class HiddenInformation : MonoBehaviour
    {
        /// <summary>
        /// Set when the window is built after enough clicks; OnClose clears it.
        /// </summary>
        private HiddenWindow openWindow;
        /// <summary>
        /// Counts clicks since the first click of the current burst; ClearCountClicks resets it.
        /// </summary>
        int clicksInRow;
        [Header("Information will be show after 7 button clicks")]
        public bool active = true;
        #region Unity methods
        void Awake()
        {
            var button = GetComponent<UnityEngine.UI.Button>();
            button.onClick.AddListener(OnButtonClick);
        }
        #endregion
        void OnButtonClick()
        {
            if (!active) return;
            // The reset timer starts at the first click of a burst and is not restarted by later
            // clicks, so all the needed clicks must fall within 8 seconds of the first.
            if (clicksInRow == 0)
            {
                Invoke("ClearCountClicks", 8);
            }
            clicksInRow++;
            // Opens on the eighth click: clicks one to seven raise the count to 7, and the eighth
            // makes it 8, which is greater than 7.
            if (clicksInRow > 7)
            {
                // Stops the pending ClearCountClicks, and any other Invoke on this behaviour,
                // before the count is reset by hand.
                CancelInvoke();
                clicksInRow = 0;
                // Close settings panel
                var settingsP = FindObjectOfType<SettingsPanel>();
                if(settingsP)
                {
                    // Schedules the settings panel's OpenSettingsPannel to run one second later on
                    // this behaviour.
                    DelayedCallHandler.Invoke(this, settingsP.OpenSettingsPannel, 1f);
                }
                // Show this
                openWindow = new HiddenWindow(OnClose);
                // Registers Escape with KeyListener together with this handler; OnClose removes
                // the handler again through OnKeyPressed.
                KeyListener.AddKey(KeyCode.Escape, KeyListener_OnKeyPressed);
            }
        }
        void KeyListener_OnKeyPressed(KeyCode key)
        {
            if (key == KeyCode.Escape)
            {
                OnClose();
            }
        } 
        void OnClose()
        {
            // Detaches the key handler and the window's ad handler before destroying the window's
            // root object, so neither static event keeps calling into the destroyed UI.
            KeyListener.OnKeyPressed -= KeyListener_OnKeyPressed;
            ADS.AdEventsListener.OnAdEvent -= openWindow.OnAdStatusChanged;
            Destroy(openWindow.baseObject);
            openWindow = null;
        }
        /// <summary>
        /// Called by name through Invoke once 8 seconds have passed since the first click of a
        /// burst.
        /// </summary>
        void ClearCountClicks()
        {
            clicksInRow = 0;
        }
        /// <summary>
        /// Builds a full-screen debug canvas in its constructor with CanvasConstructor helpers; the
        /// public fields keep the controls that the ad buttons read later.
        /// </summary>
        public class HiddenWindow : CanvasConstructor
        {
            public UnityEngine.UI.Toggle homeOrCommercial;
            public UnityEngine.UI.Toggle bannerOrNative;
            public RectTransform mainContentViewRect;
            public UnityEngine.UI.Text adEventsText;
            public HiddenWindow(UnityEngine.Events.UnityAction onClose) : base("HiddenInfo")
            {
                // Must exist before InitAdStatus runs below, because SetAdStatus writes into it.
                adEventReady = new Dictionary<ADS.AdEventsListener.EventSource, Dictionary<string, bool>>();
                // h is a running vertical offset in canvas units, starting with 5 of top padding;
                // each block below is placed at -h, and h then grows by that block's height.
                float h = 5;
                // Background
                var bg = baseObject.AddComponent<UnityEngine.UI.Image>();
                bg.color = new Color32(115, 200, 215, 255);
                // Main content
                var center = AddRectView(baseTran, 1000, ref mainContentViewRect);
                mainContentViewRect.sizeDelta = Vector2.zero;
                mainContentViewRect.anchorMin = Vector2.zero;
                mainContentViewRect.anchorMax = Vector2.one;
                var text = AddText(center, Vector2.up, Vector2.one, 0);
                text.alignment = TextAnchor.UpperCenter;
                text.resizeTextMaxSize = 30;
                text.rectTransform.pivot = new Vector2(.5f, 1f);
                text.rectTransform.anchoredPosition = new Vector2(0, -h);
                var sb = new System.Text.StringBuilder();
                sb.Append("Game v: ");
                sb.Append(Application.version);
                sb.AppendLine();
                sb.Append(ConstSettings.GetApplicationAlias());
                sb.Append("\nUnity v: ");
                sb.Append(Application.unityVersion);
                sb.Append(" Prototype v: ");
                sb.Append("4.5.4");
                var vert = CanvasConstructor.AddVertical(center);
                vert.pivot = Vector2.up;
                vert.sizeDelta = new Vector2(0, 300);
                vert.anchorMin = Vector2.up;
                vert.anchorMax = Vector2.one;
                var horz = CanvasConstructor.AddHorizontal(vert);
                // The toggle starts on when the music group is not muted, and ToggleMusic mutes it
                // when the toggle is switched off.
                AddToggle(horz, "On/Off Music", !AudioController.GetGroup(StreamGroup.MUSIC).IsMuted(), ToggleMusic);
                sb.Append("\nRating:");
                // The rating builder is disposed once the last position has been read; only
                // positions 1 to 7 are printed, and any other value shows "Not popular".
                using (var pr = PopularNotify.PopularityRating.Builder())
                {
                    int counts = pr.GetLastRatingPosition();
                    if (counts >= 1 && counts <= 7)
                        sb.Append(counts).Append('\n');
                    else
                        sb.Append("Not popular\n");
                }
                // Appends whatever string the native side returns for saved notifications.
                sb.Append(NativeNotifications.CallNative<string>("getAllSavedNotificationsString"));
                AddButton(horz, "Test Push", CallNotification);
                AddButton(horz, "Close", onClose);
                text.text = sb.ToString();
                // Allows 35 units per text line: with 6 lines, h goes from 5 to 215.
                h += text.text.Split('\n').Length * 35;
                text.rectTransform.sizeDelta = new Vector2(0, h);
                // The control block starts just below the info text; its 300 units are then added
                // to h.
                vert.anchoredPosition = new Vector2(0, -h);
                h += 300;
                // Show Ads
                var horz2 = CanvasConstructor.AddHorizontal(vert);
                homeOrCommercial = AddToggle(horz2, "Home/Commercial", false, null);
                bannerOrNative = AddToggle(horz2, "Banner/Native", true, null);
                var horz3 = CanvasConstructor.AddHorizontal(vert);
                AddButton(horz3, "Show Interstitial", OnShowInterstitial);
                AddButton(horz3, "Show Rewarded", OnShowRewarded);
                // The ad status text sits below the control block, at the h reached after adding
                // those 300 units.
                adEventsText = CanvasConstructor.AddText(center, Vector2.up, Vector2.one, 300);
                adEventsText.alignment = TextAnchor.UpperCenter;
                adEventsText.resizeTextMaxSize = 30;
                adEventsText.rectTransform.pivot = new Vector2(0.5f, 1f);
                adEventsText.rectTransform.anchoredPosition = new Vector2(0, -h);
                h += 300;
                // Events status
                ADS.AdEventsListener.OnAdEvent += OnAdStatusChanged;
                // Seeds the table from the current readiness of all four sources, so the first
                // render shows real states before any event arrives.
                InitAdStatus(ADS.AdEventsListener.EventSource.Load);
                InitAdStatus(ADS.AdEventsListener.EventSource.Click);
                InitAdStatus(ADS.AdEventsListener.EventSource.Show);
                InitAdStatus(ADS.AdEventsListener.EventSource.ShowIAP);
                UpdateAdStatus();
                // The content rect's height becomes the total of all blocks laid out above.
                center.sizeDelta = new Vector2(0, h);
            }
            /// <summary>
            /// Maps each event source to a table of network name to ready flag.
            /// </summary>
            Dictionary<ADS.AdEventsListener.EventSource, Dictionary<string, bool>> adEventReady;
            void InitAdStatus(ADS.AdEventsListener.EventSource source)
            {
                var right = ADS.AdEventsListener.GetAdReady(source);
                foreach (var item in right)
                {
                    SetAdStatus(item.Key, source, item.Value);
                }
            }
            /// <summary>
            /// Adds or overwrites one entry, creating the inner table the first time a source is
            /// seen.
            /// </summary>
            void SetAdStatus(string net, ADS.AdEventsListener.EventSource src, bool state)
            {
                if (!adEventReady.ContainsKey(src))
                {
                    adEventReady.Add(src, new Dictionary<string, bool> { { net, state } });
                }
                else
                {
                    var a = adEventReady[src];
                    if (!a.ContainsKey(net))
                        a.Add(net, state);
                    else a[net] = state;
                }
            }
            /// <summary>
            /// Rebuilds the whole status text on every call, one line per source, for example
            /// "Load: A Ready;B Load;".
            /// </summary>
            void UpdateAdStatus()
            {
                var sb = new System.Text.StringBuilder();
                foreach (var src in adEventReady)
                {
                    sb.Append(src.Key.ToString()).Append(": ");
                    foreach (var item in src.Value)
                    {
                        sb.Append(item.Key).Append(item.Value ? " Ready;" : " Load;");
                    }
                    sb.AppendLine();
                }
                adEventsText.text = sb.ToString();
            }
            /// <summary>
            /// Internal so the outer class can unsubscribe this handler in OnClose; each event
            /// updates one entry and redraws the text.
            /// </summary>
            internal void OnAdStatusChanged(string net, ADS.AdEventsListener.EventSource src, bool state)
            {
                SetAdStatus(net, src, state);
                UpdateAdStatus();
            }
            void ToggleMusic(CanvasConstructor.ChangeToggle toggle, bool isEnabled)
            {
                AudioController.GetGroup(StreamGroup.MUSIC).Mute(!isEnabled);               
            }
            /// <summary>
            /// Builds a notification set to fire five seconds later, then quits the application.
            /// </summary>
            void CallNotification()
            {
                new NativeNotifications.Builder("Test Title", "Test message")
                    .DelaySeconds(5)
                    .OpenIntent("NotificationPushAds")
                    .StyleType(OBTAVELSettings.settings.popul_notify_style)
                    .Background(OBTAVELSettings.settings.popul_notify_background_res)
                    .Build();
                Application.Quit();
            }
            void OnShowAdBanner()
            {
                if (bannerOrNative.isOn)
                {
                    ManagerGoogle.ShowSmallBanner(homeOrCommercial.isOn);
                }
                else
                {
                    ManagerGoogle.ShowNativeBanner(homeOrCommercial.isOn);
                }
                mainContentViewRect.sizeDelta = new Vector2(0, -100);
            }
            void OnHideAdBanner()
            {
                if (bannerOrNative.isOn)
                {
                    ManagerGoogle.HideSmallBanner();
                }
                else
                {
                    ManagerGoogle.HideNativeBanner();
                }
                mainContentViewRect.sizeDelta = Vector2.zero;
            }
            void OnShowRewarded()
            {
                // The Home/Commercial toggle's state is passed on as the flag for which ad to
                // show.
                ManagerGoogle.ShowRewardedVideoAd(homeOrCommercial.isOn);
            }
            void OnShowInterstitial()
            {
                ManagerGoogle.ShowInterstitial(homeOrCommercial.isOn);
            }
            void MoveBannerRight()
            {
                MoveBannerTo(ADS.AdPosition.BOTTOM_RIGHT);
            }
            void MoveBannerCenter()
            {
                MoveBannerTo(ADS.AdPosition.BOTTOM_CENTER);
            }
            void MoveBannerLeft()
            {
                MoveBannerTo(ADS.AdPosition.BOTTOM_LEFT);
            }
            void MoveBannerTo(ADS.AdPosition pos)
            {
                if (bannerOrNative.isOn)
                {
                    ManagerGoogle.RefreshSmallBanner(pos, ADS.AdSize.Standard_banner_320x50);
                }
                else
                {
                    ManagerGoogle.RefreshNativeBanner(pos, ADS.AdSize.Native_banner_minimal_320x80);
                }
            }
        }
    }
}
namespace OBTAVEL.SceneManagement
{
    /// <summary>
    /// Switch to scene if receive Key pressed event of typed on unity inspector key
    /// </summary>
    [AddComponentMenu("OBTAVEL Utils/Switch Back To Scene", 100)]
    public class SwitchBackToScene : UnityEngine.MonoBehaviour
    {
        [UnityEngine.Header("Call change scene on press Escape")]
        public Scenes target_scene;
        void OnEnable()
        {
            // Escape is registered with KeyListener on every enable; OnDisable only removes the
            // handler.
            KeyListener.AddKey(KeyCode.Escape);
            KeyListener.OnKeyPressed += ProcessKey;
        }
        void OnDisable()
        {
            KeyListener.OnKeyPressed -= ProcessKey;
        }
        public void ProcessKey(KeyCode key)
        {
            // Other keys are ignored.
            if (key == KeyCode.Escape)
            {
                Action();
            }
        }
        /// <summary>
        /// Public, so the switch can also be triggered without a key event; if target_scene is
        /// None, SwitchToScene logs an error and nothing loads.
        /// </summary>
        public void Action()
        {
            SceneLoader.SwitchToScene(target_scene);
        }
    }
}
namespace OBTAVEL.Localization
{
    [RequireComponent(typeof(UnityEngine.UI.Image))]
    [AddComponentMenu("UI/OBTAVEL/Localazed Image")]
    public abstract class LanguageImage : UnityEngine.MonoBehaviour
    {
        public string sprite_name;
        protected void Awake()
        {
            // Removes this component as soon as it wakes, so sprite_name is never acted on here.
            Destroy(this);
        }
    }
    /// <summary>
    /// If attached, your text will be changed to
    /// the necessary language string
    /// </summary>
    [RequireComponent(typeof(UnityEngine.UI.Text))]
    [AddComponentMenu("UI/OBTAVEL/Localized Text")]
    public abstract class LanguageTextKey : UnityEngine.MonoBehaviour
    {
        public string text_key;
        void OnEnable()
        {
            // Runs on every enable, so turning the object on again reloads the string from
            // LocalizationManager.
            var txt = GetComponent<UnityEngine.UI.Text>();
            txt.text = LocalizationManager.GetString(this.text_key);
        }
    }
}
namespace OBTAVEL.SceneManagement
{
    /// <summary>
    /// Text component which shows loading percentage
    /// </summary>
    [RequireComponent(typeof(UnityEngine.UI.Text))]
    public class LoadingPercent : MonoBehaviour
    {
        UnityEngine.UI.Text percent_field;
        void Awake()
        {
            // Caches the Text component, which RequireComponent guarantees is present.
            percent_field = GetComponent<UnityEngine.UI.Text>();
        }
        void OnEnable()
        {
            // Clears any old value so a previous load's percentage is not shown before the first
            // progress event.
            percent_field.text = string.Empty;
            SceneLoaderBase.OnLoadProgressChange += UpdatePercent;
        }
        void OnDisable()
        {
            SceneLoaderBase.OnLoadProgressChange -= UpdatePercent;
        }
        void UpdatePercent(float percent)
        {
            // "P1" formats a fraction as a percentage with one decimal: 0.456 shows as about 45.6%
            // (spacing depends on culture).
            percent_field.text = percent.ToString("P1");
        }
    }
    /// <summary>
    /// Rect transform extension which depends on loading percentage
    /// </summary>
    [RequireComponent(typeof(UnityEngine.RectTransform))]
    public class LoadingProgressRect : MonoBehaviour
    {
        /// <summary>
        /// This field hides the inherited transform property and holds the RectTransform cached in
        /// Awake.
        /// </summary>
        UnityEngine.RectTransform transform;
        void Awake()
        {
            transform = GetComponent<UnityEngine.RectTransform>();
        }
        void OnEnable()
        {
            // Resets the bar to empty before subscribing, so it never shows a stale width from an
            // earlier load.
            OnLoadProgressChange(0);
            SceneLoaderBase.OnLoadProgressChange += OnLoadProgressChange;
        }
        void OnDisable()
        {
            SceneLoaderBase.OnLoadProgressChange -= OnLoadProgressChange;
        }
        void OnLoadProgressChange(float percent)
        {
            // Only the right anchor moves: at 0.25, the right edge sits at a quarter of the
            // parent's width.
            transform.anchorMax = new UnityEngine.Vector2(percent, 1.0f);
        }
    }
}
namespace GoogleMobileAds.Api.Mediation.Vungle
{
    using System.Collections.Generic;
    using UnityEngine;
    /// <summary>
    /// Supplies the Java builder class that the Android side uses for Vungle interstitial extras;
    /// the rewarded class below differs only in this name.
    /// </summary>
    public class VungleInterstitialMediationExtras : VungleMediationExtras
    {
        public override string AndroidMediationExtraBuilderClassName
        {
            get { return "com.google.unity.mediation.vungle.VungleUnityInterstitialExtrasBuilder"; }
        }
    }
    public class VungleRewardedVideoMediationExtras : VungleMediationExtras
    {
        public override string AndroidMediationExtraBuilderClassName
        {
            get { return "com.google.unity.mediation.vungle.VungleUnityRewardedVideoExtrasBuilder"; }
        }
    }
}
namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Client API for interacting with ad loader.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when an ad request has successfully loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads the ad.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Client API for interacting with custom native templates.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns templateId which is defined by AdMob for client side templates.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns object containing the image content data.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns the names of the available assets.
        /// </summary>
        List<String> GetAvailableAssetNames();

        /// <summary>
        /// Returns the string value of the field with the corresponding key.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Performs useful actions when the given view is clicked.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records native custom template impression
        /// </summary>
        void RecordImpression();
    }
}
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position of an ad anchored on screen.</summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender parameter for requesting ads based on gender.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
    /// <summary>
    /// Enum specifying the type of native ad that you want to create.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CustomTemplate is the only member, so its underlying value is 0.
        /// </summary>
        CustomTemplate,
    };
}
public enum Appearance
{
    Scale,
    Move
}
public enum Anchor
{
    Right,
    Left,
    Top,
    Bottom,
    /// <summary>
    /// None is the fifth member, so its underlying value is 4.
    /// </summary>
    None
}
