using UnityEngine;

namespace FishingPlayer
{
    /// <summary>The MainMenu's shop, restaurant and inventory panels and their list-row prefabs.</summary>
    public static class ShopScene
    {
        public static void Build(GameObject canvas)
        {
        }
    }
}
