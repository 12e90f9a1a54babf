/*
 * Editable asset holding fishing licenses grouped per map entry, each license with a price list
 * indexed by shop. The shop hooks add, remove or move one price position in every license, which
 * keeps all price lists aligned with the shop list. The getters find a license by map index and
 * license index. RefreshAllLicenses flattens the groups into one list of names with both indexes,
 * plus a parallel array of names.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "FishingLicenseDatabaseSO", menuName = "ScriptableObjects/FishingLicenseDatabaseSO", order = 5)]
public class FishingLicenseDatabaseSO : ScriptableObject
{
    /// <summary>
    /// A flat copy built by RefreshAllLicenses; edits to the groups are not reflected until that
    /// method runs again.
    /// </summary>
    public List<AllLicenses> allLicensesData;
    public List<FishingLicensePerWorldMapLocalMap> fishingLicensePerWorldMapLocalMap = new List<FishingLicensePerWorldMapLocalMap>();
    /// <summary>
    /// Names in the same order as allLicensesData, so a position in this array also indexes that
    /// list.
    /// </summary>
    public string[] allLicenses = new string[0];

    //Recreates data used in the soft reset button
    public void RefreshAllLicenses()
    {
        // Entries follow map order, then license order. With two maps holding 2 and 1 licenses,
        // the entries are (0,0), (0,1) and (1,0).
        allLicensesData = new List<AllLicenses>();
        for (int i = 0; i < fishingLicensePerWorldMapLocalMap.Count; i++)
        {
            for (int j = 0; j < fishingLicensePerWorldMapLocalMap[i].fishingLicense.Count; j++)
            {
                allLicensesData.Add(new AllLicenses(fishingLicensePerWorldMapLocalMap[i].fishingLicense[j].fishingLicenseName, i, j));
            }
        }

        allLicenses = new string[allLicensesData.Count];
        for (int i = 0; i < allLicensesData.Count; i++)
        {
            allLicenses[i] = allLicensesData[i].licenseName;
        }
    }

    //Adds a price per shop
    public void OnAddShop()
    {
        // Appending a zero price to every license places the new shop's price at the end of each
        // list.
        if (fishingLicensePerWorldMapLocalMap != null)
        {
            for (int i = 0; i < fishingLicensePerWorldMapLocalMap.Count; i++)
            {
                if (fishingLicensePerWorldMapLocalMap[i].fishingLicense != null)
                {
                    for (int j = 0; j < fishingLicensePerWorldMapLocalMap[i].fishingLicense.Count; j++)
                    {
                        fishingLicensePerWorldMapLocalMap[i].fishingLicense[j].pricePerShop.Add(0);
                    }
                }
            }
        }
    }

    //Removes a price per shop
    public void OnRemoveShop(int shopIndex)
    {
        // The same position is removed from every license, and RemoveAt throws for any list
        // shorter than shopIndex + 1.
        if (fishingLicensePerWorldMapLocalMap != null)
        {
            for (int i = 0; i < fishingLicensePerWorldMapLocalMap.Count; i++)
            {
                if (fishingLicensePerWorldMapLocalMap[i].fishingLicense != null)
                {
                    for (int j = 0; j < fishingLicensePerWorldMapLocalMap[i].fishingLicense.Count; j++)
                    {
                        fishingLicensePerWorldMapLocalMap[i].fishingLicense[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
            }
        }
    }

    //Reorders the price per shops
    public void OnReorderShop(int oldIndex, int newIndex)
    {
        if (fishingLicensePerWorldMapLocalMap != null)
        {
            // A remove followed by an insert moves one price. For example, [10,20,30] with old 0
            // and new 2 becomes [20,30,10], because newIndex counts positions after the removal.
            int valuePriceTemporal;
            for (int i = 0; i < fishingLicensePerWorldMapLocalMap.Count; i++)
            {
                if (fishingLicensePerWorldMapLocalMap[i].fishingLicense != null)
                {
                    for (int j = 0; j < fishingLicensePerWorldMapLocalMap[i].fishingLicense.Count; j++)
                    {
                        valuePriceTemporal = fishingLicensePerWorldMapLocalMap[i].fishingLicense[j].pricePerShop[oldIndex];
                        fishingLicensePerWorldMapLocalMap[i].fishingLicense[j].pricePerShop.RemoveAt(oldIndex);
                        fishingLicensePerWorldMapLocalMap[i].fishingLicense[j].pricePerShop.Insert(newIndex, valuePriceTemporal);
                    }
                }
            }
        }
    }

    //Gets an image of a fishing license
    public Sprite GetImageOfAFishingLicense(int worldMapLocalMapIndex, int fishingLicenseIndex)
    {
        if (fishingLicensePerWorldMapLocalMap != null)
        {
            // The null checks cover only a missing list or group; an index outside a list still
            // throws.
            if (fishingLicensePerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return fishingLicensePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLicense[fishingLicenseIndex].fishingLicenseImage;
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

    //Gets the name of a fishing license
    public string GetNameOfAFishingLicense(int worldMapLocalMapIndex, int fishingLicenseIndex)
    {
        if (fishingLicensePerWorldMapLocalMap != null)
        {
            if (fishingLicensePerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return fishingLicensePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLicense[fishingLicenseIndex].fishingLicenseName;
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

    //Gets the price per shop of a fishing license
    public int GetPriceOfAFishingLicense(int worldMapLocalMapIndex, int fishingLicenseIndex, int shopIndex)
    {
        if (fishingLicensePerWorldMapLocalMap != null)
        {
            if (fishingLicensePerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                // A license without a price at shopIndex throws instead of returning 0.
                return fishingLicensePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLicense[fishingLicenseIndex].pricePerShop[shopIndex];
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

    public string GetDescription(int worldMapLocalMapIndex, int index)
    {
        // No null checks here, so a missing list or bad index throws.
        return fishingLicensePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLicense[index].description;
    }
}
