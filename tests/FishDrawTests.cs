using System.Collections.Generic;
using Xunit;

namespace Fishing.Tests
{
    using Assets = FishingPlayer.Assets;

    public class FishDrawTests
    {
        /// <summary>For every spot of the data and a bait boosting each rarity: the chance list holds
        /// one entry per fish in rarity order, the boost added to the boosted rarity's fish only;
        /// each entry leads back to its own fish; and a roll at the top of the range (the sum, which
        /// Random.Range can give) still lands on a fish.</summary>
        [Theory]
        [InlineData(0, 3f)]
        [InlineData(1, 5f)]
        [InlineData(2, 6f)]
        [InlineData(3, 2f)]
        [InlineData(4, 4f)]
        public void EachChanceOfASpotDrawsItsOwnFish(int boosted, float boost)
        {
            Assets.Load(Bench.DataDir);
            FishDatabaseSO db = Assets.Get<FishDatabaseSO>();
            List<WorldMapLocalMaps> islands = Assets.Get<ChaptersDatabaseSO>().worldMaps[0].worldMapLocalMaps;
            for (int island = 0; island < islands.Count; island++)
            {
                FishPerLocalMap fish = db.fishPerLocalMap[island];
                List<Fish>[] byRarity = { fish.common, fish.uncommon, fish.rare, fish.epic, fish.legendary };
                for (int spot = 0; spot < islands[island].localMaps.Count; spot++)
                {
                    List<float> chances = db.GetListOfChancesPerWorldMapLocalMap(island, spot, boosted, boost);
                    float left = db.GetSumOfChancesPerWorldMapLocalMap(island, spot, boosted, boost);
                    int i = 0;
                    for (int type = 0; type < byRarity.Length; type++)
                        for (int index = 0; index < byRarity[type].Count; index++, i++)
                        {
                            Assert.Equal(byRarity[type][index].chancePerLocalMap[spot] + (type == boosted ? boost : 0f), chances[i]);
                            Assert.Equal((type, index), (db.GetFishTypeBasedOnChance(island, spot, chances[i], boosted, boost),
                                db.GetFishIndexInTypeBasedOnChance(island, spot, chances[i], boosted, boost)));
                            left -= chances[i];
                        }
                    Assert.Equal(i, chances.Count);
                    Assert.True(left <= 0f, $"island {island} spot {spot}: a roll of the whole sum is {left} past the last fish");
                }
            }
        }

        /// <summary>A chance that is no fish's (here the legendary's own chance, looked up with the
        /// legendary boost on) draws NONE, which the result panel shows as the boot.</summary>
        [Fact]
        public void AChanceOfNoFishDrawsNone()
        {
            Assets.Load(Bench.DataDir);
            FishDatabaseSO db = Assets.Get<FishDatabaseSO>();
            float legendary = db.fishPerLocalMap[0].legendary[0].chancePerLocalMap[0];
            Assert.Equal((int)FishType.NONE, db.GetFishTypeBasedOnChance(0, 0, legendary, (int)FishType.Legendary, 4f));
            Assert.Equal((int)FishType.NONE, db.GetFishIndexInTypeBasedOnChance(0, 0, legendary, (int)FishType.Legendary, 4f));
        }
    }
}
