/*
 * Stores bait definitions as groups, one group per world-map/local-map index, each holding a list
 * of Bait entries. Every Bait carries a pricePerShop list whose position n is its price in shop n.
 * OnAddShop, OnRemoveShop and OnReorderShop apply the same change to every bait in every group, so
 * they must run whenever a shop is added, removed or moved, or the lists fall out of line with the
 * shops. The getters read one bait by group index and bait index.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Bait
{    
    public Sprite baitImage;    
    public GameObject baitPrefab;
    public string baitName = "New Bait";
    public string description = string.Empty;
    
    /// <summary>
    /// Its length must match the shop count kept through the three shop methods, or GetPriceOfABait
    /// throws for a shop with no entry.
    /// </summary>
    public List<int> pricePerShop = new List<int>(); 
    public int chanceForFishType;
    public float chanceIncrease;
}

[System.Serializable]
public class BaitPerWorldMapLocalMap
{
    public List<Bait> bait = new List<Bait>();
}

[CreateAssetMenu(fileName = "BaitDatabaseSO", menuName = "ScriptableObjects/BaitDatabaseSO", order = 7)]
public class BaitDatabaseSO : ScriptableObject
{    
    public List<BaitPerWorldMapLocalMap> baitPerWorldMapLocalMap = new List<BaitPerWorldMapLocalMap>();

    /// <summary>
    /// Five rarity names, ordered from common to legendary.
    /// </summary>
    public string[] fishTypes = { "common", "uncommon", "rare", "epic", "legendary" };

    public void OnAddShop()
    {
        if (baitPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < baitPerWorldMapLocalMap.Count; i++)
            {
                if (baitPerWorldMapLocalMap[i].bait != null)
                {                    
                    for (int j = 0; j < baitPerWorldMapLocalMap[i].bait.Count; j++)
                    {
                        // A new shop is appended last, so each bait gets a price of 0 at the end
                        // of its list.
                        baitPerWorldMapLocalMap[i].bait[j].pricePerShop.Add(0);
                    }                    
                }
            }
        }
    }

    public void OnRemoveShop(int shopIndex)
    {
        if (baitPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < baitPerWorldMapLocalMap.Count; i++)
            {
                if (baitPerWorldMapLocalMap[i].bait != null)
                {                    
                    for (int j = 0; j < baitPerWorldMapLocalMap[i].bait.Count; j++)
                    {                        
                        // Every list needs an entry at shopIndex. An out-of-range index throws
                        // ArgumentOutOfRangeException after the baits already visited have lost
                        // their entry, leaving lists of different lengths.
                        baitPerWorldMapLocalMap[i].bait[j].pricePerShop.RemoveAt(shopIndex);
                    }                    
                }
            }
        }
    }

    public void OnReorderShop(int oldIndex, int newIndex)
    {
        if (baitPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < baitPerWorldMapLocalMap.Count; i++)
            {
                if (baitPerWorldMapLocalMap[i].bait != null)
                {
                    for (int j = 0; j < baitPerWorldMapLocalMap[i].bait.Count; j++)
                    {
                        // This moves one price. With [10, 20, 30], oldIndex 0 and newIndex 2, temp
                        // is 10, RemoveAt gives [20, 30] and Insert at 2 gives [20, 30, 10].
                        // newIndex counts positions after the removal.
                        int temp = baitPerWorldMapLocalMap[i].bait[j].pricePerShop[oldIndex];
                        baitPerWorldMapLocalMap[i].bait[j].pricePerShop.RemoveAt(oldIndex);
                        baitPerWorldMapLocalMap[i].bait[j].pricePerShop.Insert(newIndex, temp);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This getter returns null only when the group list or the chosen group is null, as
    /// GetNameOfABait returns string.Empty and GetPriceOfABait returns 0. An index out of range, or
    /// a null bait list inside the group, throws instead.
    /// </summary>
    public Sprite GetImageOfABait(int worldMapLocalMapIndex, int baitIndex)
    {
        if (baitPerWorldMapLocalMap != null)
        {
            if (baitPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return baitPerWorldMapLocalMap[worldMapLocalMapIndex].bait[baitIndex].baitImage;
            }
            else
            {
                return null;
            }
        } else
        {
            return null;
        }
    }

    public string GetNameOfABait(int worldMapLocalMapIndex, int baitIndex)
    {
        if (baitPerWorldMapLocalMap != null)
        {
            if (baitPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return baitPerWorldMapLocalMap[worldMapLocalMapIndex].bait[baitIndex].baitName;
            }
            else
            {
                return string.Empty;
            }
        }
        else
        {
            return string.Empty;
        }
    }

    public int GetPriceOfABait(int worldMapLocalMapIndex, int baitIndex, int shopIndex)
    {
        if (baitPerWorldMapLocalMap != null)
        {
            if (baitPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return baitPerWorldMapLocalMap[worldMapLocalMapIndex].bait[baitIndex].pricePerShop[shopIndex];
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// This getter and the three below have no null checks, so a null anywhere along the path
    /// throws NullReferenceException.
    /// </summary>
    public int GetChanceForFishTypeOfABait(int worldMapLocalMapIndex, int baitIndex)
    {
        return baitPerWorldMapLocalMap[worldMapLocalMapIndex].bait[baitIndex].chanceForFishType; 
    }

    public float GetChanceIncreaseOfABait(int worldMapLocalMapIndex, int baitIndex)
    {
        return baitPerWorldMapLocalMap[worldMapLocalMapIndex].bait[baitIndex].chanceIncrease;
    }

    public GameObject GetPrefabOfABait(int worldMapLocalMapIndex, int baitIndex)
    {
        return baitPerWorldMapLocalMap[worldMapLocalMapIndex].bait[baitIndex].baitPrefab;
    }

    public string GetDescription(int worldMapLocalMapIndex, int index)
    {
        return baitPerWorldMapLocalMap[worldMapLocalMapIndex].bait[index].description;
    }
}
