/*
 * Mirrors scene-load progress in the required Image's fillAmount. It resets to 0 on enable, then
 * follows SceneLoaderBase.OnLoadProgressChange until disabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL.SceneManagement
{
    [RequireComponent(typeof(Image))]
    public class LoadingIndicator : MonoBehaviour
    {
        Image indicator;

        void Awake()
        {
            indicator = GetComponent<Image>();
        }

        void UpdateIndicator(float progress)
        {
            indicator.fillAmount = progress;
        }

        void OnEnable()
        {
            UpdateIndicator(0);
            SceneLoaderBase.OnLoadProgressChange += UpdateIndicator;
        }

        void OnDisable()
        {
            // Unsubscribing here keeps the static event from calling a disabled or destroyed
            // indicator.
            SceneLoaderBase.OnLoadProgressChange -= UpdateIndicator;
        }
    }

}
