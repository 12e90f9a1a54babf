using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Fishing.Tests
{
    using Assets = FishingPlayer.Assets;

    public class UnlockRulesTests : Bench
    {
        [System.Serializable]
        class MapSave { public List<WorldMapsUnlockStatus> savedWorldMapsUnlockStatus; }

        /// <summary>The map's unlock check for the data's rules: none always open; a licence or a boat
        /// open when that very item (island, index) is owned; a map when the required map is open;
        /// both when the licence is owned and the map open. Items are owned as the shops add them.</summary>
        [Theory]
        [InlineData("boat 0 1", "Coral Reef,Hidden Lagoon,Misty Isle,Misty Cliffs,Sunken Wreck,Volcano Isle,Steam Vents,Fire Trench")]
        [InlineData("boat 0 0", "Misty Isle,Misty Cliffs,Sunken Wreck,Volcano Isle,Steam Vents,Fire Trench")]
        [InlineData("licence 0 0,licence 1 0", "Coral Reef,Hidden Lagoon,Misty Cliffs,Sunken Wreck,Volcano Isle,Steam Vents,Fire Trench")]
        [InlineData("boat 0 0,licence 0 1,licence 1 0", "Misty Isle,Sunken Wreck,Volcano Isle,Fire Trench")]
        [InlineData("boat 0 0,boat 1 0,licence 0 0,licence 0 1,licence 1 0,licence 2 0", "")]
        public void MapsOpenByTheirCriteria(string owned, string locked)
        {
            Assets.Load(DataDir);
            Assert.Equal(locked, LockedMaps(owned));
        }

        /// <summary>The rules the data does not use: Sunny Isle needing a map (Lava Shore) that the
        /// check decides later, so only the backward pass opens it; the world map needing a licence
        /// and Lava Shore needing the world map; Misty Isle marked unlocked in the database, its
        /// licence missing.</summary>
        [Fact]
        public void RulesTheDataDoesNotUseOpenMapsToo()
        {
            Assets.Load(DataDir);
            WorldMaps world = Assets.Get<ChaptersDatabaseSO>().worldMaps[0];
            List<WorldMapLocalMaps> islands = world.worldMapLocalMaps;
            islands[0].unlockCriteria = criteria.map;
            islands[0].requiredWorldMapLocalMapIndexes = new List<int> { 10 };
            world.isUnlocked = false;
            world.unlockCriteria = criteria.fishingLicense;
            world.requiredFishingLicenseIndexes = new List<int> { 3 };
            islands[2].localMaps[0].unlockCriteria = criteria.map;
            islands[2].localMaps[0].requiredLocalMapIndexes = new List<int> { 0 };
            islands[1].isUnlocked = true;

            Assert.Equal("Coral Archipelago,Sunny Isle,Coral Reef,Hidden Lagoon,Misty Cliffs,Sunken Wreck,Volcano Isle,Lava Shore,Steam Vents,Fire Trench", LockedMaps(""));
            Assert.Equal("Coral Reef,Hidden Lagoon,Misty Cliffs,Sunken Wreck,Volcano Isle,Steam Vents", LockedMaps("licence 2 0"));
        }

        /// <summary>The maps still locked after the map panel's check, with these items owned.</summary>
        string LockedMaps(string owned)
        {
            Inventory inventory = new GameObject("Inventory").AddComponent<Inventory>();
            foreach (string[] item in owned.Split(',', System.StringSplitOptions.RemoveEmptyEntries).Select(i => i.Split(' ')))
                if (item[0] == "boat") inventory.AddBoat(int.Parse(item[1]), int.Parse(item[2]));
                else inventory.AddFishingLicense(int.Parse(item[1]), int.Parse(item[2]));
            UIMapController map = new GameObject("Map").AddComponent<UIMapController>();
            map.chaptersDatabaseSO = Assets.Get<ChaptersDatabaseSO>();
            map.fishingLicenseDatabaseSO = Assets.Get<FishingLicenseDatabaseSO>();
            map.boatDatabaseSO = Assets.Get<BoatDatabaseSO>();
            map.inventory = inventory;

            // As the map panel opens (EnableAndInitialise); the status is saved when it is destroyed.
            map.CheckMapUnlockStatus();
            map.CheckMapUnlockStatusBackwards();
            Object.Destroy(map.gameObject);
            Engine.Frame();

            List<WorldMapsUnlockStatus> status = JsonUtility.FromJson<MapSave>(File.ReadAllText(Path.Combine(DataPath, "mapSave.dat"))).savedWorldMapsUnlockStatus;
            IEnumerable<string> lockedNow = map.chaptersDatabaseSO.allMapsData2.Where(m =>
                m.localMapIndex != -1 ? !status[m.worldMapIndex].worldMapLocalMapsUnlockStatus[m.worldMapLocalMapIndex].localMapsUnlockStatus[m.localMapIndex].isUnlocked
                : m.worldMapLocalMapIndex != -1 ? !status[m.worldMapIndex].worldMapLocalMapsUnlockStatus[m.worldMapLocalMapIndex].isUnlocked
                : !status[m.worldMapIndex].isUnlocked).Select(m => m.mapName);
            return string.Join(",", lockedNow);
        }
    }
}
