using UnityEngine;
using Xunit;

namespace Fishing.Tests
{
    public class InventoryTests : Bench
    {
        static Inventory NewInventory() { return new GameObject("Inventory").AddComponent<Inventory>(); }

        /// <summary>A new player starts with one rod, bait, reel, line and bobber equipped; what the
        /// inventory holds when its object is destroyed (scene change, quit) is what the next one loads.</summary>
        [Fact]
        public void WhatTheInventoryHoldsIsLoadedAgainAfterItsObjectIsDestroyed()
        {
            Inventory first = NewInventory();
            Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { first.GetRodIndexOfEquippedRod(), first.GetBaitIndexOfEquippedBait(),
                first.GetReelIndexOfEquippedReel(), first.GetFishingLineIndexOfEquippedFishingLine(), first.GetBobberIndexOfEquippedBobber() });
            first.AddRod(0, 1);
            first.EquipRod(1);
            first.AddBait(0, 2);
            first.EquipBait(1);
            first.AddFish(1, 2, 0, 3.5f);
            first.AddFish(1, 2, 0, 1.5f);
            first.AddFishingLicense(0, 0);
            first.AddBoat(0, 0);
            string held = JsonUtility.ToJson(first);
            Object.Destroy(first.gameObject);
            Engine.Frame();

            Inventory second = NewInventory();
            Assert.Equal(held, JsonUtility.ToJson(second));
            Assert.Equal(1, second.GetRodIndexOfEquippedRod());
            Assert.Equal(5f, Assert.Single(second.fishInInventory).amountOwned);
        }
    }
}
