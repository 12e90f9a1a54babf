/*
 * Editable asset holding rods grouped per map entry. Each rod has an image, a material, a health
 * increase, a name, a description and one price per shop. The shop hooks add, remove or reorder a
 * price position across all rods so every price list stays lined up with the shop list. The
 * getters read one rod field by map index and rod index.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "RodsDatabaseSO", menuName = "ScriptableObjects/RodsDatabaseSO", order = 6)]
public class RodsDatabaseSO : ScriptableObject
{
    /// <summary>
    /// The outer index is the map entry and the inner index is the rod within it.
    /// </summary>
    public List<RodPerWorldMapLocalMap> rodPerWorldMapLocalMap = new List<RodPerWorldMapLocalMap>();

    //Adds a price per shop
    public void OnAddShop()
    {
        if (rodPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < rodPerWorldMapLocalMap.Count; i++)
            {
                if (rodPerWorldMapLocalMap[i].rod != null)
                {
                    for (int j = 0; j < rodPerWorldMapLocalMap[i].rod.Count; j++)
                    {
                        // A zero price is appended to every rod for the new last shop.
                        rodPerWorldMapLocalMap[i].rod[j].pricePerShop.Add(0);
                    }
                }
            }
        }
    }

    //Removes a price per shop
    public void OnRemoveShop(int shopIndex)
    {
        if (rodPerWorldMapLocalMap != null)
        {
            for (int i = 0; i < rodPerWorldMapLocalMap.Count; i++)
            {
                if (rodPerWorldMapLocalMap[i].rod != null)
                {
                    for (int j = 0; j < rodPerWorldMapLocalMap[i].rod.Count; j++)
                    {
                        // RemoveAt throws on any rod with no price at shopIndex.
                        rodPerWorldMapLocalMap[i].rod[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
            }
        }
    }

    //Reorders the price per shops
    public void OnReorderShop(int oldIndex, int newIndex)
    {
        if (rodPerWorldMapLocalMap != null)
        {
            int valuePriceTemporal;
            for (int i = 0; i < rodPerWorldMapLocalMap.Count; i++)
            {
                if (rodPerWorldMapLocalMap[i].rod != null)
                {
                    for (int j = 0; j < rodPerWorldMapLocalMap[i].rod.Count; j++)
                    {
                        // For [1,2,3] moved from 0 to 1, the result is [2,1,3]; the insert index
                        // is measured after the removal.
                        valuePriceTemporal = rodPerWorldMapLocalMap[i].rod[j].pricePerShop[oldIndex];
                        rodPerWorldMapLocalMap[i].rod[j].pricePerShop.RemoveAt(oldIndex);
                        rodPerWorldMapLocalMap[i].rod[j].pricePerShop.Insert(newIndex, valuePriceTemporal);
                    }
                }
            }
        }
    }

    //Gets an image of a rod
    public Sprite GetImageOfARod(int worldMapLocalMapIndex, int rodIndex)
    {
        if (rodPerWorldMapLocalMap != null)
        {
            // Only a null list or group takes the fallback; an index outside a list throws.
            if (rodPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return rodPerWorldMapLocalMap[worldMapLocalMapIndex].rod[rodIndex].rodImage;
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

    //Gets the name of a rod
    public string GetNameOfARod(int worldMapLocalMapIndex, int rodIndex)
    {
        if (rodPerWorldMapLocalMap != null)
        {
            if (rodPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return rodPerWorldMapLocalMap[worldMapLocalMapIndex].rod[rodIndex].rodName;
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

    //Gets the price per shop of a rod
    public int GetPriceOfARod(int worldMapLocalMapIndex, int rodIndex, int shopIndex)
    {
        if (rodPerWorldMapLocalMap != null)
        {
            if (rodPerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return rodPerWorldMapLocalMap[worldMapLocalMapIndex].rod[rodIndex].pricePerShop[shopIndex];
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

    //Gets the health increase of a rod
    public float GetHealthIncreaseOfARod(int worldMapLocalMapIndex, int rodIndex)
    {
        // No null checks on these getters, so missing data throws.
        return rodPerWorldMapLocalMap[worldMapLocalMapIndex].rod[rodIndex].healthIncrease;
    }

    //Gets the material of a rod
    public Material GetMaterialOfARod(int worldMapLocalMapIndex, int rodIndex)
    {
        return rodPerWorldMapLocalMap[worldMapLocalMapIndex].rod[rodIndex].rodMaterial;
    }

    public string GetDescription(int worldMapLocalMapIndex, int index)
    {
        return rodPerWorldMapLocalMap[worldMapLocalMapIndex].rod[index].description;
    }
}

[System.Serializable]
public class Rod
{
    public Sprite rodImage;
    /// <summary>
    /// Material applied to the rod's model.
    /// </summary>
    public Material rodMaterial;
    public float healthIncrease;
    public string rodName = "New Rod";
    public string description = string.Empty;
    /// <summary>
    /// Starts empty; OnAddShop fills only rods that already exist.
    /// </summary>
    public List<int> pricePerShop = new List<int>();
}

[System.Serializable]
public class RodPerWorldMapLocalMap
{
    public List<Rod> rod = new List<Rod>();
}
