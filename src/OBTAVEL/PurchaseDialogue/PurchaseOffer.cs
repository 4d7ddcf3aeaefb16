/*
 * Scene offer for PurchaseMeNew, tied to a set holding only cashbox. It adds no conditions of its
 * own and does nothing when the dialog shows.
 */
using OBTAVEL.SceneManagement;
using System.Collections.Generic;

namespace OBTAVEL.PurchaseDialogue
{
    [InitializeSceneOffer]
    public class PurchaseOffer : PurchaseBaseOffer
    {
        const Scenes purchase_scene = Scenes.PurchaseMeNew;

        readonly HashSet<string> purchase_dialogue_after;

        public PurchaseOffer() : base()
        {
            purchase_dialogue_after = new HashSet<string>()
            {
                Scenes.cashbox.ToString()
            };
        }

        protected override bool ExtraConditions(string current_scene, string target_scene)
        {
            // Returns true without calling the base, so no base conditions are applied.
            return true;
        }

        protected override void OnShowDialog(string current_scene, string target_scene)
        {
        }

        public override string OfferScene()
        {
            return purchase_scene.ToString();
        }

        public override HashSet<string> ScenesList()
        {
            return purchase_dialogue_after;
        }
    }
}
