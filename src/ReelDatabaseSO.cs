/*
 * Editable asset holding reels grouped per map entry. Each reel has an image, a prefab, a health
 * increase, a name, a description and a price per shop. The shop hooks apply one price insert,
 * removal or move to every reel so their price lists match the shop list. The getters read one
 * reel field by map index and reel index.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ReelDatabaseSO", menuName = "ScriptableObjects/ReelDatabaseSO", order = 9)]
public class ReelDatabaseSO : ScriptableObject
{
    /// <summary>
    /// The outer index selects a map entry and the inner index selects a reel within it.
    /// </summary>
    public List<ReelPerWorldMapLocalMap> reelPerWorldMapLocalMap = new List<ReelPerWorldMapLocalMap>();

    //Adds a price per shop
    public void OnAddShop()
    {
        if (reelPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < reelPerWorldMapLocalMap.Count; i++)
            {
                if (reelPerWorldMapLocalMap[i].reel != null)
                {
                    for (int j = 0; j < reelPerWorldMapLocalMap[i].reel.Count; j++)
                    {
                        // Every reel gains a zero price at the end for the newly added shop.
                        reelPerWorldMapLocalMap[i].reel[j].pricePerShop.Add(0);
                    }
                }
            }
        }
    }

    //Removes a price per shop
    public void OnRemoveShop(int shopIndex)
    {
        if (reelPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < reelPerWorldMapLocalMap.Count; i++)
            {
                if (reelPerWorldMapLocalMap[i].reel != null)
                {
                    for (int j = 0; j < reelPerWorldMapLocalMap[i].reel.Count; j++)
                    {
                        // The same shop position is dropped from every reel; a short price list
                        // makes RemoveAt throw.
                        reelPerWorldMapLocalMap[i].reel[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
            }
        }
    }

    //Reorders the price per shops
    public void OnReorderShop(int oldIndex, int newIndex)
    {
        if (reelPerWorldMapLocalMap != null)
        {
            int valuePriceTemporal;
            for (int i = 0; i < reelPerWorldMapLocalMap.Count; i++)
            {
                if (reelPerWorldMapLocalMap[i].reel != null)
                {
                    for (int j = 0; j < reelPerWorldMapLocalMap[i].reel.Count; j++)
                    {
                        // Moving from 1 to 2 in [4,8,9] gives [4,9,8], because the insert index
                        // applies after the removal.
                        valuePriceTemporal = reelPerWorldMapLocalMap[i].reel[j].pricePerShop[oldIndex];
                        reelPerWorldMapLocalMap[i].reel[j].pricePerShop.RemoveAt(oldIndex);
                        reelPerWorldMapLocalMap[i].reel[j].pricePerShop.Insert(newIndex, valuePriceTemporal);
                    }
                }
            }
        }
    }

    //Gets an image of a reel
    public Sprite GetImageOfAReel(int worldMapLocalMapIndex, int reelIndex)
    {
        if (reelPerWorldMapLocalMap != null)
        {
            // A null group gives the fallback value, but an out-of-range index still throws.
            if (reelPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return reelPerWorldMapLocalMap[worldMapLocalMapIndex].reel[reelIndex].reelImage;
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

    //Gets the name of a reel
    public string GetNameOfAReel(int worldMapLocalMapIndex, int reelIndex)
    {
        if (reelPerWorldMapLocalMap != null)
        {
            if (reelPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return reelPerWorldMapLocalMap[worldMapLocalMapIndex].reel[reelIndex].reelName;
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

    //Gets the price per shop of a reel
    public int GetPriceOfAReel(int worldMapLocalMapIndex, int reelIndex, int shopIndex)
    {
        if (reelPerWorldMapLocalMap != null)
        {
            if (reelPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return reelPerWorldMapLocalMap[worldMapLocalMapIndex].reel[reelIndex].pricePerShop[shopIndex];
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

    //Gets the health increase of a reel
    public float GetHealthIncreaseOfAReel(int worldMapLocalMapIndex, int reelIndex)
    {
        // These last getters skip null checks, so missing data throws.
        return reelPerWorldMapLocalMap[worldMapLocalMapIndex].reel[reelIndex].healthIncrease;
    }

    //Gets the reel prefab of a reel
    public GameObject GetPrefabOfAReel(int worldMapLocalMapIndex, int reelIndex)
    {
        return reelPerWorldMapLocalMap[worldMapLocalMapIndex].reel[reelIndex].reelPrefab;
    }

    public string GetDescription(int worldMapLocalMapIndex, int index)
    {
        return reelPerWorldMapLocalMap[worldMapLocalMapIndex].reel[index].description;
    }
}

[System.Serializable]
public class Reel
{
    /// <summary>
    /// Sprite shown for this reel in lists and on confirmation screens.
    /// </summary>
    public Sprite reelImage;
    public GameObject reelPrefab;
    public float healthIncrease;
    public string reelName = "New Reel";
    public string description = string.Empty;
    /// <summary>
    /// Empty for new reels; OnAddShop only extends reels that already exist.
    /// </summary>
    public List<int> pricePerShop = new List<int>();
}

[System.Serializable]
public class ReelPerWorldMapLocalMap
{
    public List<Reel> reel = new List<Reel>();
}
