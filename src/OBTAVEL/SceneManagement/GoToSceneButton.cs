using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL.SceneManagement
{
    /// <summary>
    /// Трансфертная "кухня" которая позволяет через инспектор сменить сцену,на конкретную,без скриптов.
    /// </summary>
    [RequireComponent(typeof(Button))]
    [AddComponentMenu("UI/OBTAVEL/Go To Scene Button")]
    public class GoToSceneButton : OBTAVEL.ButtonClickHandler
    {
        /// <summary>
        /// Scene opened on click, set in the inspector.
        /// </summary>
        public Scenes target;

        protected override void OnButtonClick()
        {
            SceneLoader.SwitchToScene(target);
        }
    }
}
