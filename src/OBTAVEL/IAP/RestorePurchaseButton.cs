/*
 * Shown only in the iOS player and hidden everywhere else, including the editor; a click asks
 * BillingManagerBase to restore purchased products.
 */
using UnityEngine;

namespace OBTAVEL.IAP
{
    [AddComponentMenu("UI/OBTAVEL/Restore Purchase Button")]
    public class RestorePurchaseButton : OBTAVEL.ButtonClickHandler
    {
        void Start()
        {
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                gameObject.SetActive(false);
            }
        }

        protected override void OnButtonClick()
        {
            BillingManagerBase.RestoreProducts();
        }
    }
}
