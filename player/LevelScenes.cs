using UnityEngine;

namespace FishingPlayer
{
    /// <summary>Level_0_Base and each spot's level scene, and the gear prefabs.</summary>
    public static class LevelScenes
    {
        public static void Register()
        {
        }

        public static void FillAssets()
        {
        }
    }
}
