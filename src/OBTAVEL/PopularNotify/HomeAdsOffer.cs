/*
 * Scene offer for the HomeADSBox scene, tied to a set holding only FinalHelloween.
 * ForceShowNextScene either flags the registered offer for forced showing or registers a new
 * forced one, so repeated calls reuse the same offer.
 */
using OBTAVEL.SceneManagement;
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL.PopularNotify
{
    [InitializeSceneOffer]
    public class HomeAdsOffer : HomeAdsBaseOffer
    {
        const Scenes home_ads_scene = Scenes.HomeADSBox;
        /// <summary>
        /// Equals float.MaxValue, the largest finite float.
        /// </summary>
        const float time_interval = 3.4028235E+38f;

        readonly HashSet<string> home_ads_after_end;

        public HomeAdsOffer() : base()
        {
            // Both constructors build the same one-scene set.
            home_ads_after_end = new HashSet<string>()
            {
                Scenes.FinalHelloween.ToString()
            };
        }

        public HomeAdsOffer(bool is_force_show) : base(is_force_show)
        {
            home_ads_after_end = new HashSet<string>()
            {
                Scenes.FinalHelloween.ToString()
            };
        }

        protected override bool ExtraConditions(string current_scene, string target_scene)
        {
            bool flag = true;

            // flag is always true, so this returns exactly the base result.
            return flag && base.ExtraConditions(current_scene, target_scene);
        }

        public static void ForceShowNextScene()
        {
            // Looks up an already registered offer first, so a second instance is not added.
            HomeAdsOffer home_ads = SceneLoaderBase.FindOffer<HomeAdsOffer>();

            if (home_ads == null)
            {
                SceneLoaderBase.AddOffer(new HomeAdsOffer(true));
            }
            else
            {
                home_ads.is_force_show = true;
            }
        }

        public override string OfferScene()
        {
            return Scenes.HomeADSBox.ToString();
        }

        public override HashSet<string> ScenesList()
        {
            return home_ads_after_end;
        }

        public override float Interval()
        {
            return time_interval;
        }
    }
}
