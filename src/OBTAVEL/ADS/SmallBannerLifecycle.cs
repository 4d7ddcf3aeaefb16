/*
 * Small-banner lifecycle that hides the banner on a fixed set of scenes and forces bottom-center
 * placement on two others, leaving every other scene to the base class. StaticAwake marks the type
 * done and registers one instance as a ServiceFade receiver.
 */
using System.Collections.Generic;

namespace OBTAVEL.ADS
{
    public class SmallBannerLifecycle : ADS.Core.SmallBannerAdLifecycle
    {
        /// <summary>
        /// Scene names come from Scenes.ToString(), so they must match scene_name exactly,
        /// including case.
        /// </summary>
        readonly HashSet<string> not_allowed_scenes;
        readonly Dictionary<string, AdPosition> position_override_scenes;

        public SmallBannerLifecycle() : base()
        {
            not_allowed_scenes = new HashSet<string>() {
                Scenes.MainMenu.ToString(),
                Scenes.PurchaseMeNew.ToString(),
                Scenes.RateMeScene.ToString(),
                Scenes.HomeADSBox.ToString(),
                Scenes.shop_inside.ToString(),
                Scenes.cashbox.ToString()
            };

            position_override_scenes = new Dictionary<string, AdPosition>
            {
                { Scenes.shop_inside.ToString(), AdPosition.BOTTOM_CENTER },
                { Scenes.LivingRoom2.ToString(), AdPosition.BOTTOM_CENTER },
            };
        }

        [AwakeStatic(false)]
        public static void StaticAwake()
        {
            AwakeStatic.Done(typeof(SmallBannerLifecycle));
            ServiceFade.AddReceiver(new SmallBannerLifecycle());
        }

        protected override bool IsVisibleOnScene(string scene_name)
        {
            // Checked before the base, so a listed scene stays hidden whatever the base would
            // return.
            if (not_allowed_scenes.Contains(scene_name))
                return false;

            return base.IsVisibleOnScene(scene_name);
        }

        protected override AdPosition GetPositionOnScene(string scene_name)
        {
            // For example LivingRoom2 gives BOTTOM_CENTER; unlisted scenes use the base position.
            if (position_override_scenes.ContainsKey(scene_name))
                return position_override_scenes[scene_name];

            return base.GetPositionOnScene(scene_name);
        }
    }
}
