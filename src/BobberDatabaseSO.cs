/*
 * Holds bobber definitions grouped per world-map/local-map index and keeps each bobber's
 * pricePerShop list aligned with the shop list. OnAddShop appends a price of 0, OnRemoveShop drops
 * the removed shop's price, and OnReorderShop moves a price to its new position, each for every
 * bobber in every group. The getters read one bobber by group index and bobber index.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BobberDatabaseSO", menuName = "ScriptableObjects/BobberDatabaseSO", order = 11)]
public class BobberDatabaseSO : ScriptableObject
{
    public List<BobberPerWorldMapLocalMap> bobberPerWorldMapLocalMap = new List<BobberPerWorldMapLocalMap>();

    public void OnAddShop()
    {
        if (bobberPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < bobberPerWorldMapLocalMap.Count; i++)
            {
                if (bobberPerWorldMapLocalMap[i].bobber != null)
                {
                    for (int x = 0; x < bobberPerWorldMapLocalMap[i].bobber.Count; x++)
                    {
                        // New shops are appended last, so each bobber's price for a new shop
                        // starts at 0.
                        bobberPerWorldMapLocalMap[i].bobber[x].pricePerShop.Add(0);
                    }
                }

            }
        }

    }

    public void OnRemoveShop(int shopIndex)
    {
        if (bobberPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < bobberPerWorldMapLocalMap.Count; i++)
            {
                if (bobberPerWorldMapLocalMap[i].bobber != null)
                {
                    for (int x = 0; x < bobberPerWorldMapLocalMap[i].bobber.Count; x++)
                    {
                        // Every list needs an entry at shopIndex. An out-of-range index throws
                        // after the bobbers already visited have lost their entry, leaving lists
                        // of different lengths.
                        bobberPerWorldMapLocalMap[i].bobber[x].pricePerShop.RemoveAt(shopIndex);
                    }
                }

            }
        }
    }

    public void OnReorderShop(int oldIndex, int newIndex)
    {
        if (bobberPerWorldMapLocalMap != null)
        {
            // This holds one price while it is removed and reinserted. [5, 7, 9] with oldIndex 2
            // and newIndex 0 gives [9, 5, 7], because newIndex is a position in the list after
            // RemoveAt.
            int price;
            for (int i = 0; i < bobberPerWorldMapLocalMap.Count; i++)
            {
                if (bobberPerWorldMapLocalMap[i].bobber != null)
                {
                    for (int x = 0; x < bobberPerWorldMapLocalMap[i].bobber.Count; x++)
                    {
                        price = bobberPerWorldMapLocalMap[i].bobber[x].pricePerShop[oldIndex];
                        bobberPerWorldMapLocalMap[i].bobber[x].pricePerShop.RemoveAt(oldIndex);
                        bobberPerWorldMapLocalMap[i].bobber[x].pricePerShop.Insert(newIndex, price);

                    }
                }
            }
        }
    }





    #region GetMethods
    /// <summary>
    /// A null group list or null group gives null here, string.Empty from GetNameOfABobber and 0
    /// from GetPriceOfABobber. Bad indices or a null bobber list still throw.
    /// </summary>
    public Sprite GetImageOfABobber(int worldMapLocalMapIndex, int bobberIndex)
    {
        if (bobberPerWorldMapLocalMap != null)
        {
            if (bobberPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return bobberPerWorldMapLocalMap[worldMapLocalMapIndex].bobber[bobberIndex].bobberImage;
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

    public string GetNameOfABobber(int worldMapLocalMapIndex, int bobberIndex)
    {
        if (bobberPerWorldMapLocalMap != null)
        {
            if (bobberPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return bobberPerWorldMapLocalMap[worldMapLocalMapIndex].bobber[bobberIndex].bobberName;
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

    public int GetPriceOfABobber(int worldMapLocalMapIndex, int bobberIndex, int shopIndex)
    {
        if (bobberPerWorldMapLocalMap != null)
        {
            if (bobberPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return bobberPerWorldMapLocalMap[worldMapLocalMapIndex].bobber[bobberIndex].pricePerShop[shopIndex];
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
    /// This getter and the two below skip the null checks, so a null along the path throws
    /// NullReferenceException.
    /// </summary>
    public float GetHealthIncreaseOfABobber(int worldMapLocalMapIndex, int bobberIndex)
    {
        return bobberPerWorldMapLocalMap[worldMapLocalMapIndex].bobber[bobberIndex].healthIncrease;
    }

    public GameObject GetPrefabOfABobber(int worldMapLocalMapIndex, int bobberIndex)
    {
        return bobberPerWorldMapLocalMap[worldMapLocalMapIndex].bobber[bobberIndex].bobberPrefab;
    }

    public string GetDescription(int worldMapLocalMapIndex, int index)
    {
        return bobberPerWorldMapLocalMap[worldMapLocalMapIndex].bobber[index].description;
    }

    #endregion
}
