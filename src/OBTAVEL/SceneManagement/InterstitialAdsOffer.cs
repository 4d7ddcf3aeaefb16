/*
 * Interstitial-ad scene offer whose scene list is a fixed set of five names: None, MainMenu,
 * RateMeScene, PurchaseMeNew and HomeADSBox. It does nothing extra when the dialog shows.
 */
using System.Collections.Generic;

namespace OBTAVEL.SceneManagement
{
    [InitializeSceneOffer]
    public class InterstitialAdsOffer : ADS.Core.InterstitialAdsBaseOffer
    {
        readonly HashSet<string> not_allowed_interstitial;

        public InterstitialAdsOffer() : base()
        {
            // Names come from Scenes.ToString(), so they must match scene names exactly.
            not_allowed_interstitial = new HashSet<string>()
            {
                Scenes.None.ToString(),
                Scenes.MainMenu.ToString(),
                Scenes.RateMeScene.ToString(),
                Scenes.PurchaseMeNew.ToString(),
                Scenes.HomeADSBox.ToString()
            };
        }

        public override HashSet<string> ScenesList()
        {
            return not_allowed_interstitial;
        }

        protected override void OnShowDialog(string current_scene, string target_scene)
        {
            
        }
    }
}
