/*
 * Rate-me scene offer for RateMeScene, tied to a set holding only FinalHelloween. Constructing it
 * sets RateMeModule's interval to 500; it adds no conditions and does nothing when the dialog
 * shows.
 */
using System.Collections.Generic;
using OBTAVEL;
using OBTAVEL.SceneManagement;

namespace RateMePlugin
{
    [InitializeSceneOffer]
    public class RateMeOffer : RataMeBaseOffer
    {
        const Scenes rateme_scene = Scenes.RateMeScene;
        const float time_interval = 500;

        readonly HashSet<string> rate_me_after_end;

        public RateMeOffer() : base()
        {
            rate_me_after_end = new HashSet<string>()
            {
                Scenes.FinalHelloween.ToString()
            };

            // Runs on every construction, so each new offer sets the interval again.
            RateMeModule.SetInterval(time_interval);
        }

        protected override bool ExtraConditions(string current_scene, string target_scene)
        {
            // Returns true without consulting the base conditions.
            return true;
        }

        protected override void OnShowDialog(string current_scene, string target_scene)
        {
        }

        public override HashSet<string> ScenesList()
        {
            return rate_me_after_end;
        }

        public override string OfferScene()
        {
            return rateme_scene.ToString();
        }
    }
}
