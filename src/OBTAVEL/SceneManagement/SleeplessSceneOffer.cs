/*
 * Sleepless-scene offer listing seven scenes: FinalHelloween, LivingRoom, LivingRoom2,
 * ride_from_home_H, ride_from_shop, ride_to_shop and shop_inside. IsNeverSleepScreen returns false
 * in every case.
 */
using OBTAVEL.SceneManagement;
using System.Collections.Generic;

namespace OBTAVEL.SceneManagement
{
    [InitializeSceneOffer]
    public class SleeplessSceneOffer : SleeplessSceneBaseOffer
    {
        readonly HashSet<string> slepless_scenes;

        public SleeplessSceneOffer()
        {
            // Stored as Scenes.ToString() names, so they must match scene names exactly.
            slepless_scenes = new HashSet<string>()
            {
                Scenes.FinalHelloween.ToString(),
                Scenes.LivingRoom.ToString(),
                Scenes.LivingRoom2.ToString(),
                Scenes.ride_from_home_H.ToString(),
                Scenes.ride_from_shop.ToString(),
                Scenes.ride_to_shop.ToString(),
                Scenes.shop_inside.ToString(),
            };
        }

        public override bool IsNeverSleepScreen()
        {
            return false;
        }

        public override HashSet<string> ScenesList()
        {
            return slepless_scenes;
        }
    }
}
