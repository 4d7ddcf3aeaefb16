/*
 * Purchase button for one product that hides itself once that product is owned. Start sets the
 * initial state, then the static billing events keep it in step: success hides it, cancel shows
 * it. Awake subscribes and OnDestroy unsubscribes, so a destroyed button is not left on the static
 * events.
 */
using OBTAVEL;
using UnityEngine;

namespace OBTAVEL.IAP
{
    [AddComponentMenu("UI/OBTAVEL/Purchase Button")]
    public class PurchaseButton : OBTAVEL.ButtonClickHandler
    {
        public Products product = Products.SKU_ADMOB;

        void Awake()
        {
            base.Awake();
            BillingManagerBase.OnPurchaseSucceded += OnPurchaseSucceded;
            BillingManagerBase.OnPurchaseCanceled += OnPurchaseCancelled;
        }

        // Use this for initialization
        void Start()
        {
            // Stays false outside the editor and mobile platforms, which hides a non-consumable
            // button there.
            bool purchase_status = false;
			if (Application.isEditor || Application.isMobilePlatform)
			{
				purchase_status = !BillingManager.IsProductPurchased(product);
			}

            EnableButton(BillingManager.GetProperty(product), purchase_status);
        }

        void OnDestroy()
        {
            BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;
            BillingManagerBase.OnPurchaseCanceled -= OnPurchaseCancelled;
        }

        void Action()
        {
            if (Application.isEditor || Application.isMobilePlatform)
            {
                BillingManagerBase.Purchase(product.ToString());
            }
        }

        void OnPurchaseSucceded(ProductProperties prop)
        {
            EnableButton(prop, false);
        }

        void OnPurchaseCancelled(ProductProperties prop)
        {
            EnableButton(prop, true);
        }

        void EnableButton(ProductProperties prop, bool enable)
        {
            // Events for other products, and consumable products, leave the object as it is.
            if (prop.product == product.ToString() && prop.type == ProductType.non_consumable)
            {
                gameObject.SetActive(enable);
            }
        }

        protected override void OnButtonClick()
        {
            Action();
        }
    }    
}
