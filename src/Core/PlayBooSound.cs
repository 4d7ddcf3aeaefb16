/*
 * Plays the FX sound named "pp - Booh" each time PlayBoo is called.
 */
using UnityEngine;
using OBTAVEL;

namespace Core
{
    public class PlayBooSound : MonoBehaviour
    {
        public void PlayBoo()
        {
            AudioController.PlaySound("pp - Booh", StreamGroup.FX);
        }
    }
}
