using UnityEngine;

namespace FishingPlayer
{
    /// <summary>LaunchScene and MainMenu, built as the editor holds them.</summary>
    public static class MenuScenes
    {
        public static void Register()
        {
        }

        public static void FillAssets()
        {
        }
    }
}
