/*
 * Stores boat definitions grouped per world-map/local-map index, each Boat with a pricePerShop
 * list kept in step with the shops by OnAddShop, OnRemoveShop and OnReorderShop. RefreshAllBoats
 * flattens every group into allBoatsData, which pairs each boat's name with its group and
 * position, and into the parallel allBoats name array. A single index into allBoats then finds a
 * boat's two-level address. The getters read a boat by group index and boat index.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Boat
{    
    public Sprite boatImage;
    public string boatName = "New Boat";
    public string description = string.Empty;

    public List<int> pricePerShop = new List<int>();
}

[System.Serializable]
public class BoatPerWorldMapLocalMap
{
    public List<Boat> boat = new List<Boat>();
}

[System.Serializable]
public class AllBoats
{
    public string boatName = string.Empty;
    /// <summary>
    /// Both indices stay -1 when the constructor is given only a name.
    /// </summary>
    public int worldMapLocalMapIndex = -1;
    public int boatIndex = -1;

    public AllBoats(string newBoatName, int newWorldMapLocalMapIndex = -1, int newBoatIndex = -1)
    {
        boatName = newBoatName; 
        worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        boatIndex = newBoatIndex;
    }
}

[CreateAssetMenu(fileName = "BoatDatabaseSO", menuName = "ScriptableObjects/BoatDatabaseSO", order = 8)]
public class BoatDatabaseSO : ScriptableObject
{
    /// <summary>
    /// Right after RefreshAllBoats, allBoats[k] equals allBoatsData[k].boatName. Both go stale when
    /// boats are added, removed or renamed, until RefreshAllBoats runs again.
    /// </summary>
    public List<AllBoats> allBoatsData;

    public string[] allBoats = new string[0];
    public List<BoatPerWorldMapLocalMap> boatPerWorldMapLocalMap = new List<BoatPerWorldMapLocalMap>();

    public void RefreshAllBoats()
    {
        // The list is rebuilt from scratch in group order, then boat order. Groups [[A, B], [C]]
        // give (A, 0, 0), (B, 0, 1), (C, 1, 0) and allBoats [A, B, C]. Unlike the shop methods, it
        // does not check boatPerWorldMapLocalMap or the boat lists for null.
        allBoatsData = new List<AllBoats>();

        for (int i = 0; i < boatPerWorldMapLocalMap.Count; i++)
        {
            for (int j = 0; j < boatPerWorldMapLocalMap[i].boat.Count; j++)
            {
                allBoatsData.Add(new AllBoats(boatPerWorldMapLocalMap[i].boat[j].boatName, i, j));
            }            
        }

        allBoats = new string[allBoatsData.Count];

        for (int i = 0; i < allBoatsData.Count; i++)
        {
            allBoats[i] = allBoatsData[i].boatName;
        }
    }

    public void OnAddShop()
    {
        if (boatPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < boatPerWorldMapLocalMap.Count; i++)
            {
                if (boatPerWorldMapLocalMap[i].boat != null)
                {                 
                    for (int j = 0; j < boatPerWorldMapLocalMap[i].boat.Count; j++)
                    {
                        // A new shop is appended last, so its price starts at 0 for every boat.
                        boatPerWorldMapLocalMap[i].boat[j].pricePerShop.Add(0);
                    }                   
                }
            }
        }
    }

    public void OnRemoveShop(int shopIndex)
    {
        if (boatPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < boatPerWorldMapLocalMap.Count; i++)
            {
                if (boatPerWorldMapLocalMap[i].boat != null)
                {                    
                    for (int j = 0; j < boatPerWorldMapLocalMap[i].boat.Count; j++)
                    {                        
                        // Each list needs an entry at shopIndex. Otherwise
                        // ArgumentOutOfRangeException stops the loop after earlier boats have
                        // already been shortened.
                        boatPerWorldMapLocalMap[i].boat[j].pricePerShop.RemoveAt(shopIndex);
                    }                    
                }
            }
        }
    }

    public void OnReorderShop(int oldIndex, int newIndex)
    {
        if (boatPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < boatPerWorldMapLocalMap.Count; i++)
            {
                if (boatPerWorldMapLocalMap[i].boat != null)
                {
                    for (int j = 0; j < boatPerWorldMapLocalMap[i].boat.Count; j++)
                    {
                        // newIndex is a position after RemoveAt. Prices [4, 6] with oldIndex 1 and
                        // newIndex 0 become [6, 4].
                        int temp = boatPerWorldMapLocalMap[i].boat[j].pricePerShop[oldIndex];
                        boatPerWorldMapLocalMap[i].boat[j].pricePerShop.RemoveAt(oldIndex);
                        boatPerWorldMapLocalMap[i].boat[j].pricePerShop.Insert(newIndex, temp);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A null group list or null group gives null here, string.Empty from GetNameOfABoat and 0 from
    /// GetPriceOfABoat. Bad indices still throw.
    /// </summary>
    public Sprite GetImageOfABoat(int worldMapLocalMapIndex, int boatIndex)
    {
        if (boatPerWorldMapLocalMap != null)
        {
            if (boatPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return boatPerWorldMapLocalMap[worldMapLocalMapIndex].boat[boatIndex].boatImage;
            }
            else
            {
                return null;
            }            
        }
        else
        {
            return null;
        }        
    }

    public string GetNameOfABoat(int worldMapLocalMapIndex, int boatIndex)
    {
        if (boatPerWorldMapLocalMap != null)
        {
            if (boatPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return boatPerWorldMapLocalMap[worldMapLocalMapIndex].boat[boatIndex].boatName;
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

    public int GetPriceOfABoat(int worldMapLocalMapIndex, int boatIndex, int shopIndex)
    {
        if (boatPerWorldMapLocalMap != null)
        {
            if (boatPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return boatPerWorldMapLocalMap[worldMapLocalMapIndex].boat[boatIndex].pricePerShop[shopIndex];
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
    /// This getter has no null checks, so a null group list or boat list throws
    /// NullReferenceException.
    /// </summary>
    public string GetDescription(int worldMapLocalMapIndex, int index)
    {
        return boatPerWorldMapLocalMap[worldMapLocalMapIndex].boat[index].description;
    }
}
