/*
 * Holds a fish catalogue as a ScriptableObject asset and answers lookups about it. Fish are
 * grouped by world-map local map in fishPerLocalMap, then by rarity into five lists; each fish has
 * a price for each shop and a catch chance for each local map. OnAddShop, OnRemoveShop and
 * OnReorderShop keep every pricePerShop list aligned with the shop list position by position.
 * GetListOfChances and GetSumOfChances give per-fish chances and their total, optionally boosting
 * one rarity, and the two BasedOnChance methods map a chance value back to a rarity and a fish
 * index.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "FishDatabase", menuName = "ScriptableObjects/FishDatabase", order = 1)]
public class FishDatabaseSO : ScriptableObject
{
    public ChaptersDatabaseSO chaptersDatabaseSO;
    public ShopDatabaseSO shopDatabaseSO;
    /// <summary>
    /// These five flat rarity lists are what OnAddFish appends to and what GetAmountOfAFish counts.
    /// Every other lookup in this class reads the per-map lists in fishPerLocalMap instead.
    /// </summary>
    public List<Fish> common;
    public List<Fish> uncommon;
    public List<Fish> rare;
    public List<Fish> epic;
    public List<Fish> legendary;
    /// <summary>
    /// Indexed by worldMapLocalMapIndex. Inside each fish, pricePerShop is indexed by shop and
    /// chancePerLocalMap by localMapIndex, so a chance lookup reads
    /// fishPerLocalMap[w].&lt;rarity&gt;[i].chancePerLocalMap[l].
    /// </summary>
    public List<FishPerLocalMap> fishPerLocalMap = new List<FishPerLocalMap>();

    public FishDatabaseSO()
    {

    }

    /// <summary>
    /// Appends a blank fish to the flat list chosen by type, which is a FishType value cast to int.
    /// A type outside the five rarities falls through the switch and adds nothing. The target list
    /// must already exist. Only pricePerShop is filled in; the name, image, size and weight keep
    /// their defaults and chancePerLocalMap stays null.
    /// </summary>
    public void OnAddFish(int type, int shopsCount)
    {
        switch (type)
        {
            case (int)FishType.Common:
                common.Add(new Fish());
                // Fish has no initializer for pricePerShop, so after new Fish() the field is null
                // and must be created before the zero prices are added.
                common[common.Count - 1].pricePerShop = new List<int>();
                // One zero price per shop keeps the new fish aligned with the shop list; with
                // shopsCount 3, pricePerShop becomes [0, 0, 0].
                for (int z = 0; z < shopsCount; z++)
                {
                    common[common.Count - 1].pricePerShop.Add(0);
                }
                break;
            case (int)FishType.Uncommon:
                uncommon.Add(new Fish());
                uncommon[uncommon.Count - 1].pricePerShop = new List<int>();
                for (int z = 0; z < shopsCount; z++)
                {
                    uncommon[uncommon.Count - 1].pricePerShop.Add(0);
                }
                break;
            case (int)FishType.Rare:
                rare.Add(new Fish());
                rare[rare.Count - 1].pricePerShop = new List<int>();
                for (int z = 0; z < shopsCount; z++)
                {
                    rare[rare.Count - 1].pricePerShop.Add(0);
                }
                break;
            case (int)FishType.Epic:
                epic.Add(new Fish());
                epic[epic.Count - 1].pricePerShop = new List<int>();
                for (int z = 0; z < shopsCount; z++)
                {
                    epic[epic.Count - 1].pricePerShop.Add(0);
                }
                break;
            case (int)FishType.Legendary:
                legendary.Add(new Fish());
                legendary[legendary.Count - 1].pricePerShop = new List<int>();
                for (int z = 0; z < shopsCount; z++)
                {
                    legendary[legendary.Count - 1].pricePerShop.Add(0);
                }
                break;
        }
    }

    /// <summary>
    /// Runs after a shop has been appended. It adds a 0 price at the end of pricePerShop for every
    /// fish in every fishPerLocalMap entry, so the new shop's index reads 0 everywhere. Null rarity
    /// lists are skipped, but each fish that is present must have a non-null pricePerShop. The flat
    /// rarity lists are not touched.
    /// </summary>
    public void OnAddShop()
    {
        if (fishPerLocalMap != null)
        {
            // The same pass is repeated for each rarity, so a change to how prices are aligned has
            // to be made in all five blocks here and in the remove and reorder methods.
            for (int i = 0; i < fishPerLocalMap.Count; i++)
            {
                if (fishPerLocalMap[i].common != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].common.Count; j++)
                    {
                        fishPerLocalMap[i].common[j].pricePerShop.Add(0);
                    }
                }
                if (fishPerLocalMap[i].uncommon != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].uncommon.Count; j++)
                    {
                        fishPerLocalMap[i].uncommon[j].pricePerShop.Add(0);
                    }
                }
                if (fishPerLocalMap[i].rare != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].rare.Count; j++)
                    {
                        fishPerLocalMap[i].rare[j].pricePerShop.Add(0);
                    }
                }
                if (fishPerLocalMap[i].epic != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].epic.Count; j++)
                    {
                        fishPerLocalMap[i].epic[j].pricePerShop.Add(0);
                    }
                }
                if (fishPerLocalMap[i].legendary != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].legendary.Count; j++)
                    {
                        fishPerLocalMap[i].legendary[j].pricePerShop.Add(0);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Removes the price at shopIndex from every fish in fishPerLocalMap, so later prices move down
    /// one slot and stay matched to the shops that also moved down. For example, prices [5, 8, 9]
    /// with shopIndex 1 become [5, 9]. An index outside any fish's list throws
    /// ArgumentOutOfRangeException, and fish processed before that point stay changed.
    /// </summary>
    public void OnRemoveShop(int shopIndex)
    {
        if (fishPerLocalMap != null)
        {
            for (int i = 0; i < fishPerLocalMap.Count; i++)
            {
                if (fishPerLocalMap[i].common != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].common.Count; j++)
                    {
                        fishPerLocalMap[i].common[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
                if (fishPerLocalMap[i].uncommon != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].uncommon.Count; j++)
                    {
                        fishPerLocalMap[i].uncommon[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
                if (fishPerLocalMap[i].rare != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].rare.Count; j++)
                    {
                        fishPerLocalMap[i].rare[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
                if (fishPerLocalMap[i].epic != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].epic.Count; j++)
                    {
                        fishPerLocalMap[i].epic[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
                if (fishPerLocalMap[i].legendary != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].legendary.Count; j++)
                    {
                        fishPerLocalMap[i].legendary[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Moves one shop's price to a new slot in every fish, matching a reorder of the shop list.
    /// newIndex applies after the removal: [a, b, c] with oldIndex 0 and newIndex 2 becomes [b, c]
    /// and then [b, c, a]. Both indexes must be in range for every fish, or RemoveAt or Insert
    /// throws.
    /// </summary>
    public void OnReorderShop(int oldIndex, int newIndex)
    {
        if (fishPerLocalMap != null)
        {
            for (int i = 0; i < fishPerLocalMap.Count; i++)
            {
                if (fishPerLocalMap[i].common != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].common.Count; j++)
                    {
                        // The value is read before RemoveAt because the removal shifts the list,
                        // and the slot would then hold the next shop's price.
                        int temp = fishPerLocalMap[i].common[j].pricePerShop[oldIndex];
                        fishPerLocalMap[i].common[j].pricePerShop.RemoveAt(oldIndex);
                        fishPerLocalMap[i].common[j].pricePerShop.Insert(newIndex, temp);
                    }
                }
                if (fishPerLocalMap[i].uncommon != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].uncommon.Count; j++)
                    {
                        int temp = fishPerLocalMap[i].uncommon[j].pricePerShop[oldIndex];
                        fishPerLocalMap[i].uncommon[j].pricePerShop.RemoveAt(oldIndex);
                        fishPerLocalMap[i].uncommon[j].pricePerShop.Insert(newIndex, temp);
                    }
                }
                if (fishPerLocalMap[i].rare != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].rare.Count; j++)
                    {
                        int temp = fishPerLocalMap[i].rare[j].pricePerShop[oldIndex];
                        fishPerLocalMap[i].rare[j].pricePerShop.RemoveAt(oldIndex);
                        fishPerLocalMap[i].rare[j].pricePerShop.Insert(newIndex, temp);
                    }
                }
                if (fishPerLocalMap[i].epic != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].epic.Count; j++)
                    {
                        int temp = fishPerLocalMap[i].epic[j].pricePerShop[oldIndex];
                        fishPerLocalMap[i].epic[j].pricePerShop.RemoveAt(oldIndex);
                        fishPerLocalMap[i].epic[j].pricePerShop.Insert(newIndex, temp);
                    }
                }
                if (fishPerLocalMap[i].legendary != null)
                {
                    for (int j = 0; j < fishPerLocalMap[i].legendary.Count; j++)
                    {
                        int temp = fishPerLocalMap[i].legendary[j].pricePerShop[oldIndex];
                        fishPerLocalMap[i].legendary[j].pricePerShop.RemoveAt(oldIndex);
                        fishPerLocalMap[i].legendary[j].pricePerShop.Insert(newIndex, temp);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Counts the flat rarity lists, not fishPerLocalMap. Any type outside the five rarities
    /// returns 0 instead of throwing.
    /// </summary>
    public int GetAmountOfAFish(int type)
    {
        switch (type)
        {
            case (int)FishType.Common:
                return common.Count;
            case (int)FishType.Uncommon:
                return uncommon.Count;
            case (int)FishType.Rare:
                return rare.Count;
            case (int)FishType.Epic:
                return epic.Count;
            case (int)FishType.Legendary:
                return legendary.Count;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Reads one fish by world-map local map, rarity and position within that rarity list. An
    /// unknown fishType returns null, while an index that is out of range throws. The name, price,
    /// size and weight getters below use the same lookup.
    /// </summary>
    public Sprite GetImageOfAFish(int worldMapLocalMapIndex, int fishType, int fishIndexInType)
    {
        switch (fishType)
        {
            case (int)FishType.Common:
                return fishPerLocalMap[worldMapLocalMapIndex].common[fishIndexInType].fishImage;
            case (int)FishType.Uncommon:
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon[fishIndexInType].fishImage;
            case (int)FishType.Rare:
                return fishPerLocalMap[worldMapLocalMapIndex].rare[fishIndexInType].fishImage;
            case (int)FishType.Epic:
                return fishPerLocalMap[worldMapLocalMapIndex].epic[fishIndexInType].fishImage;
            case (int)FishType.Legendary:
                return fishPerLocalMap[worldMapLocalMapIndex].legendary[fishIndexInType].fishImage;
            default:
                return null;
        }
    }

    /// <summary>
    /// An unknown fishType returns null.
    /// </summary>
    public string GetNameOfAFish(int worldMapLocalMapIndex, int fishType, int fishIndexInType)
    {
        switch (fishType)
        {
            case (int)FishType.Common:
                return fishPerLocalMap[worldMapLocalMapIndex].common[fishIndexInType].fishName;
            case (int)FishType.Uncommon:
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon[fishIndexInType].fishName;
            case (int)FishType.Rare:
                return fishPerLocalMap[worldMapLocalMapIndex].rare[fishIndexInType].fishName;
            case (int)FishType.Epic:
                return fishPerLocalMap[worldMapLocalMapIndex].epic[fishIndexInType].fishName;
            case (int)FishType.Legendary:
                return fishPerLocalMap[worldMapLocalMapIndex].legendary[fishIndexInType].fishName;
            default:
                return null;
        }
    }

    /// <summary>
    /// shopIndex selects from pricePerShop, so it depends on the alignment that the shop hooks
    /// maintain. An unknown fishType returns 0, which cannot be told apart from a real price of 0.
    /// </summary>
    public int GetPriceOfAFish(int worldMapLocalMapIndex, int fishType, int fishIndexInType, int shopIndex)
    {
        switch (fishType)
        {
            case (int)FishType.Common:
                return fishPerLocalMap[worldMapLocalMapIndex].common[fishIndexInType].pricePerShop[shopIndex];
            case (int)FishType.Uncommon:
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon[fishIndexInType].pricePerShop[shopIndex];
            case (int)FishType.Rare:
                return fishPerLocalMap[worldMapLocalMapIndex].rare[fishIndexInType].pricePerShop[shopIndex];
            case (int)FishType.Epic:
                return fishPerLocalMap[worldMapLocalMapIndex].epic[fishIndexInType].pricePerShop[shopIndex];
            case (int)FishType.Legendary:
                return fishPerLocalMap[worldMapLocalMapIndex].legendary[fishIndexInType].pricePerShop[shopIndex];
            default:
                return 0;
        }
    }

    /// <summary>
    /// An unknown fishType returns 0. The min and max are read by separate calls, and nothing here
    /// checks that min is at most max.
    /// </summary>
    public float GetSizeMinOfAFish(int worldMapLocalMapIndex, int fishType, int fishIndexInType)
    {
        switch (fishType)
        {
            case (int)FishType.Common:
                return fishPerLocalMap[worldMapLocalMapIndex].common[fishIndexInType].sizeMin;
            case (int)FishType.Uncommon:
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon[fishIndexInType].sizeMin;
            case (int)FishType.Rare:
                return fishPerLocalMap[worldMapLocalMapIndex].rare[fishIndexInType].sizeMin;
            case (int)FishType.Epic:
                return fishPerLocalMap[worldMapLocalMapIndex].epic[fishIndexInType].sizeMin;
            case (int)FishType.Legendary:
                return fishPerLocalMap[worldMapLocalMapIndex].legendary[fishIndexInType].sizeMin;
            default:
                return 0;
        }
    }

    public float GetSizeMaxOfAFish(int worldMapLocalMapIndex, int fishType, int fishIndexInType)
    {
        switch (fishType)
        {
            case (int)FishType.Common:
                return fishPerLocalMap[worldMapLocalMapIndex].common[fishIndexInType].sizeMax;
            case (int)FishType.Uncommon:
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon[fishIndexInType].sizeMax;
            case (int)FishType.Rare:
                return fishPerLocalMap[worldMapLocalMapIndex].rare[fishIndexInType].sizeMax;
            case (int)FishType.Epic:
                return fishPerLocalMap[worldMapLocalMapIndex].epic[fishIndexInType].sizeMax;
            case (int)FishType.Legendary:
                return fishPerLocalMap[worldMapLocalMapIndex].legendary[fishIndexInType].sizeMax;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Weight bounds are read the same way as size bounds, and an unknown fishType also returns 0.
    /// </summary>
    public float GetWeightMinOfAFish(int worldMapLocalMapIndex, int fishType, int fishIndexInType)
    {
        switch (fishType)
        {
            case (int)FishType.Common:
                return fishPerLocalMap[worldMapLocalMapIndex].common[fishIndexInType].weightMin;
            case (int)FishType.Uncommon:
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon[fishIndexInType].weightMin;
            case (int)FishType.Rare:
                return fishPerLocalMap[worldMapLocalMapIndex].rare[fishIndexInType].weightMin;
            case (int)FishType.Epic:
                return fishPerLocalMap[worldMapLocalMapIndex].epic[fishIndexInType].weightMin;
            case (int)FishType.Legendary:
                return fishPerLocalMap[worldMapLocalMapIndex].legendary[fishIndexInType].weightMin;
            default:
                return 0;
        }
    }

    public float GetWeightMaxOfAFish(int worldMapLocalMapIndex, int fishType, int fishIndexInType)
    {
        switch (fishType)
        {
            case (int)FishType.Common:
                return fishPerLocalMap[worldMapLocalMapIndex].common[fishIndexInType].weightMax;
            case (int)FishType.Uncommon:
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon[fishIndexInType].weightMax;
            case (int)FishType.Rare:
                return fishPerLocalMap[worldMapLocalMapIndex].rare[fishIndexInType].weightMax;
            case (int)FishType.Epic:
                return fishPerLocalMap[worldMapLocalMapIndex].epic[fishIndexInType].weightMax;
            case (int)FishType.Legendary:
                return fishPerLocalMap[worldMapLocalMapIndex].legendary[fishIndexInType].weightMax;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Adds chancePerLocalMap[localMapIndex] for every fish of every rarity in one world-map local
    /// map. When chanceForFishType names a rarity, chanceIncrease is added once for each fish of
    /// that rarity, not once in total. Example: common chances 10 and 20, rare 5, Common boosted by
    /// 3 gives 10+3 + 20+3 + 5 = 41. Every fish needs a chance entry at localMapIndex, or the index
    /// throws.
    /// </summary>
    public float GetSumOfChancesPerWorldMapLocalMap(int worldMapLocalMapIndex, int localMapIndex, int chanceForFishType, float chanceIncrease)
    {
        // The sum starts at 0, so a map with no fish returns 0.
        float sum = 0;

        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].common.Count; i++)
        {
            sum += fishPerLocalMap[worldMapLocalMapIndex].common[i].chancePerLocalMap[localMapIndex];
            // This check runs inside the loop, so the boost scales with the number of fish of that
            // rarity and matches the per-entry boost in GetListOfChancesPerWorldMapLocalMap.
            if (chanceForFishType == (int)FishType.Common)
            {
                sum += chanceIncrease;
            }
        }
        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].uncommon.Count; i++)
        {
            sum += fishPerLocalMap[worldMapLocalMapIndex].uncommon[i].chancePerLocalMap[localMapIndex];
            if (chanceForFishType == (int)FishType.Uncommon)
            {
                sum += chanceIncrease;
            }
        }
        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].rare.Count; i++)
        {
            sum += fishPerLocalMap[worldMapLocalMapIndex].rare[i].chancePerLocalMap[localMapIndex];
            if (chanceForFishType == (int)FishType.Rare)
            {
                sum += chanceIncrease;
            }
        }
        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].epic.Count; i++)
        {
            sum += fishPerLocalMap[worldMapLocalMapIndex].epic[i].chancePerLocalMap[localMapIndex];
            if (chanceForFishType == (int)FishType.Epic)
            {
                sum += chanceIncrease;
            }
        }
        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].legendary.Count; i++)
        {
            sum += fishPerLocalMap[worldMapLocalMapIndex].legendary[i].chancePerLocalMap[localMapIndex];
            if (chanceForFishType == (int)FishType.Legendary)
            {
                sum += chanceIncrease;
            }
        }

        return sum;
    }

    /// <summary>
    /// Returns one chance per fish in the order common, uncommon, rare, epic, legendary, keeping
    /// list order within each rarity. Its length therefore equals GetFishAmountPerWorldMapLocalMap
    /// and its total equals GetSumOfChancesPerWorldMapLocalMap for the same arguments. With the
    /// numbers from the sum example, the list is [13, 23, 5].
    /// </summary>
    public List<float> GetListOfChancesPerWorldMapLocalMap(int worldMapLocalMapIndex, int localMapIndex, int chanceForFishType, float chanceIncrease)
    {
        List<float> list = new List<float>();

        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].common.Count; i++)
        {
            // Only fish of the boosted rarity get chanceIncrease added; the others are copied
            // unchanged, and the BasedOnChance methods rely on that difference.
            if (chanceForFishType == (int)FishType.Common)
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].common[i].chancePerLocalMap[localMapIndex] + chanceIncrease);
            }
            else
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].common[i].chancePerLocalMap[localMapIndex]);

            }
        }
        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].uncommon.Count; i++)
        {
            if (chanceForFishType == (int)FishType.Uncommon)
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].uncommon[i].chancePerLocalMap[localMapIndex] + chanceIncrease);
            }
            else
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].uncommon[i].chancePerLocalMap[localMapIndex]);
            }
        }
        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].rare.Count; i++)
        {
            if (chanceForFishType == (int)FishType.Rare)
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].rare[i].chancePerLocalMap[localMapIndex] + chanceIncrease);
            }
            else
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].rare[i].chancePerLocalMap[localMapIndex]);
            }
        }
        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].epic.Count; i++)
        {
            if (chanceForFishType == (int)FishType.Epic)
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].epic[i].chancePerLocalMap[localMapIndex] + chanceIncrease);
            }
            else
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].epic[i].chancePerLocalMap[localMapIndex]);
            }
        }
        for (int i = 0; i < fishPerLocalMap[worldMapLocalMapIndex].legendary.Count; i++)
        {
            if (chanceForFishType == (int)FishType.Legendary)
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].legendary[i].chancePerLocalMap[localMapIndex] + chanceIncrease);
            }
            else
            {
                list.Add(fishPerLocalMap[worldMapLocalMapIndex].legendary[i].chancePerLocalMap[localMapIndex]);
            }
        }

        return list;
    }

    /// <summary>
    /// Maps each rarity to the chance of the first fish in that rarity list and ignores the other
    /// fish. Every rarity list must hold at least one fish, or the [0] index throws.
    /// </summary>
    public Dictionary<int, float> GetDictionaryOfChancesPerWorldMapLocalMap(int worldMapLocalMapIndex, int localMapIndex)
    {
        Dictionary<int, float> dict = new Dictionary<int, float>();
        dict.Add((int)FishType.Common, fishPerLocalMap[worldMapLocalMapIndex].common[0].chancePerLocalMap[localMapIndex]);
        dict.Add((int)FishType.Uncommon, fishPerLocalMap[worldMapLocalMapIndex].uncommon[0].chancePerLocalMap[localMapIndex]);
        dict.Add((int)FishType.Rare, fishPerLocalMap[worldMapLocalMapIndex].rare[0].chancePerLocalMap[localMapIndex]);
        dict.Add((int)FishType.Epic, fishPerLocalMap[worldMapLocalMapIndex].epic[0].chancePerLocalMap[localMapIndex]);
        dict.Add((int)FishType.Legendary, fishPerLocalMap[worldMapLocalMapIndex].legendary[0].chancePerLocalMap[localMapIndex]);

        return dict;
    }

    /// <summary>
    /// Counts fish across all five rarity lists of one world-map local map, which is the length of
    /// the chance list.
    /// </summary>
    public int GetFishAmountPerWorldMapLocalMap(int worldMapLocalMapIndex)
    {
        int sum = 0;
        sum += fishPerLocalMap[worldMapLocalMapIndex].common.Count;
        sum += fishPerLocalMap[worldMapLocalMapIndex].uncommon.Count;
        sum += fishPerLocalMap[worldMapLocalMapIndex].rare.Count;
        sum += fishPerLocalMap[worldMapLocalMapIndex].epic.Count;
        sum += fishPerLocalMap[worldMapLocalMapIndex].legendary.Count;

        return sum;
    }

    /// <summary>
    /// Maps a chance value back to the rarity of a fish that has that chance. It checks common
    /// first and legendary last, so if fish of two rarities share a value the earlier rarity wins.
    /// Example: with Common boosted by 3, a chance of 13 gives 13-3=10, which matches a common
    /// fish, so the result is Common.
    /// </summary>
    public int GetFishTypeBasedOnChance(int worldMapLocalMapIndex, int localMapIndex, float chance, int chanceForFishType, float chanceIncrease)
    {
        if (chanceForFishType == (int)FishType.Common)
        {
            // For the boosted rarity, the increase is subtracted and compared with
            // Mathf.Approximately, because adding and then subtracting chanceIncrease may not give
            // back the exact stored float.
            if (fishPerLocalMap[worldMapLocalMapIndex].common.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return (int)FishType.Common;
            }
        }
        else
        {
            // Other rarities compare with ==, because their list values were copied unchanged from
            // chancePerLocalMap.
            if (fishPerLocalMap[worldMapLocalMapIndex].common.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return (int)FishType.Common;
            }
        }
        if (chanceForFishType == (int)FishType.Uncommon)
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].uncommon.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return (int)FishType.Uncommon;
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].uncommon.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return (int)FishType.Uncommon;
            }
        }
        if (chanceForFishType == (int)FishType.Rare)
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].rare.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return (int)FishType.Rare;
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].rare.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return (int)FishType.Rare;
            }
        }
        if (chanceForFishType == (int)FishType.Epic)
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].epic.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return (int)FishType.Epic;
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].epic.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return (int)FishType.Epic;
            }

        }
        if (chanceForFishType == (int)FishType.Legendary)
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].legendary.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return (int)FishType.Legendary;
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].legendary.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return (int)FishType.Legendary;
            }
        }

        // Reached when no fish of any rarity has the given chance at localMapIndex; the method
        // logs and returns the int value of FishType.NONE.
        Debug.Log("BUG FOUND IN GetFishTypeBasedOnChance FUNCTION");
        return (int)FishType.NONE;

    }

    /// <summary>
    /// Uses the same rarity order and the same comparisons as GetFishTypeBasedOnChance, so for one
    /// set of arguments the two calls resolve to the same fish: that method gives the rarity and
    /// this one gives the position in that rarity's list. FindIndex returns the first match, so two
    /// fish in one rarity with equal chances always resolve to the earlier one.
    /// </summary>
    public int GetFishIndexInTypeBasedOnChance(int worldMapLocalMapIndex, int localMapIndex, float chance, int chanceForFishType, float chanceIncrease)
    {
        if (chanceForFishType == (int)FishType.Common)
        {
            // Exists and FindIndex use the same predicate, so inside this branch FindIndex cannot
            // return -1.
            if (fishPerLocalMap[worldMapLocalMapIndex].common.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].common.FindIndex(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease));
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].common.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].common.FindIndex(x => x.chancePerLocalMap[localMapIndex] == chance);
            }
        }
        if (chanceForFishType == (int)FishType.Uncommon)
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].uncommon.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon.FindIndex(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease));
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].uncommon.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].uncommon.FindIndex(x => x.chancePerLocalMap[localMapIndex] == chance);
            }
        }
        if (chanceForFishType == (int)FishType.Rare)
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].rare.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].rare.FindIndex(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease));
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].rare.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].rare.FindIndex(x => x.chancePerLocalMap[localMapIndex] == chance);
            }
        }
        if (chanceForFishType == (int)FishType.Epic)
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].epic.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].epic.FindIndex(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease));
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].epic.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].epic.FindIndex(x => x.chancePerLocalMap[localMapIndex] == chance);
            }

        }
        if (chanceForFishType == (int)FishType.Legendary)
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].legendary.Exists(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease)))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].legendary.FindIndex(x => Mathf.Approximately(x.chancePerLocalMap[localMapIndex], chance - chanceIncrease));
            }
        }
        else
        {
            if (fishPerLocalMap[worldMapLocalMapIndex].legendary.Exists(x => x.chancePerLocalMap[localMapIndex] == chance))
            {
                return fishPerLocalMap[worldMapLocalMapIndex].legendary.FindIndex(x => x.chancePerLocalMap[localMapIndex] == chance);
            }

        }

        // On no match, the result is the int value of FishType.NONE, the same value the rarity
        // lookup returns. Callers must check for it before using the result as a list index.
        Debug.Log("BUG FOUND IN GetFishIndexInTypeBasedOnChance FUNCTION");
        return (int)FishType.NONE;

    }
}
