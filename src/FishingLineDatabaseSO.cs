/*
 * Editable asset holding fishing lines grouped per map entry. Each line has an image, a prefab, a
 * health increase, a name, a description and one price per shop. The shop hooks add, remove or
 * move one price position across every line so each price list stays in step with the shop list.
 * The getters read one field of a line by map index and line index.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "FishingLineDatabaseSO", menuName = "ScriptableObjects/FishingLineDatabaseSO", order = 10)]
public class FishingLineDatabaseSO : ScriptableObject
{
    /// <summary>
    /// The outer index is the map entry and the inner index is the line within it.
    /// </summary>
    public List<FishingLinePerWorldMapLocalMap> fishingLinePerWorldMapLocalMap = new List<FishingLinePerWorldMapLocalMap>();

    //Adds a price per shop
    public void OnAddShop()
    {
        if (fishingLinePerWorldMapLocalMap != null)
        {
            for (int i = 0; i < fishingLinePerWorldMapLocalMap.Count; i++)
            {
                if (fishingLinePerWorldMapLocalMap[i].fishingLine != null)
                {
                    for (int j = 0; j < fishingLinePerWorldMapLocalMap[i].fishingLine.Count; j++)
                    {
                        // A zero price goes at the end of every line, so existing shops keep their
                        // positions.
                        fishingLinePerWorldMapLocalMap[i].fishingLine[j].pricePerShop.Add(0);
                    }
                }
            }
        }
    }

    //Removes a price per shop
    public void OnRemoveShop(int shopIndex)
    {
        if (fishingLinePerWorldMapLocalMap != null)
        {
            for (int i = 0; i < fishingLinePerWorldMapLocalMap.Count; i++)
            {
                if (fishingLinePerWorldMapLocalMap[i].fishingLine != null)
                {
                    for (int j = 0; j < fishingLinePerWorldMapLocalMap[i].fishingLine.Count; j++)
                    {
                        // RemoveAt throws on any line whose price list has no entry at shopIndex.
                        fishingLinePerWorldMapLocalMap[i].fishingLine[j].pricePerShop.RemoveAt(shopIndex);
                    }
                }
            }
        }
    }

    //Reorders the price per shops
    public void OnReorderShop(int oldIndex, int newIndex)
    {
        if (fishingLinePerWorldMapLocalMap != null)
        {
            int valuePriceTemporal;
            for (int i = 0; i < fishingLinePerWorldMapLocalMap.Count; i++)
            {
                if (fishingLinePerWorldMapLocalMap[i].fishingLine != null)
                {
                    for (int j = 0; j < fishingLinePerWorldMapLocalMap[i].fishingLine.Count; j++)
                    {
                        // With [5,6,7], moving from 2 to 0 gives [7,5,6], since the insert
                        // position is counted after the removal.
                        valuePriceTemporal = fishingLinePerWorldMapLocalMap[i].fishingLine[j].pricePerShop[oldIndex];
                        fishingLinePerWorldMapLocalMap[i].fishingLine[j].pricePerShop.RemoveAt(oldIndex);
                        fishingLinePerWorldMapLocalMap[i].fishingLine[j].pricePerShop.Insert(newIndex, valuePriceTemporal);
                    }
                }
            }
        }
    }

    //Gets an image of a fishing line
    public Sprite GetImageOfAFishingLine(int worldMapLocalMapIndex, int fishingLineIndex)
    {
        if (fishingLinePerWorldMapLocalMap != null)
        {
            // Only a null list or group yields the fallback; a bad index throws an out-of-range
            // error.
            if (fishingLinePerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return fishingLinePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLine[fishingLineIndex].fishingLineImage;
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

    //Gets the name of a fishing line
    public string GetNameOfAFishingLine(int worldMapLocalMapIndex, int fishingLineIndex)
    {
        if (fishingLinePerWorldMapLocalMap != null)
        {
            if (fishingLinePerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return fishingLinePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLine[fishingLineIndex].fishingLineName;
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

    //Gets the price per shop of a fishing line
    public int GetPriceOfAFishingLine(int worldMapLocalMapIndex, int fishingLineIndex, int shopIndex)
    {
        if (fishingLinePerWorldMapLocalMap != null)
        {
            if (fishingLinePerWorldMapLocalMap[worldMapLocalMapIndex] != null)
            {
                return fishingLinePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLine[fishingLineIndex].pricePerShop[shopIndex];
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

    //Gets the health increase of a fishing line
    public float GetHealthIncreaseOfAFishingLine(int worldMapLocalMapIndex, int fishingLineIndex)
    {
        // Without any null check, a missing list or bad index throws here.
        return fishingLinePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLine[fishingLineIndex].healthIncrease;
    }

    public string GetDescription(int worldMapLocalMapIndex, int index)
    {
        return fishingLinePerWorldMapLocalMap[worldMapLocalMapIndex].fishingLine[index].description;
    }
}

/// <summary>
/// One fishing line's serialized data, edited in the inspector.
/// </summary>
[System.Serializable]
public class FishingLine
{
    public Sprite fishingLineImage;
    public GameObject fishingLinePrefab;
    public float healthIncrease;
    public string fishingLineName = "New FishingLine";
    public string description = string.Empty;
    /// <summary>
    /// New entries start with no prices; OnAddShop only extends lines that already exist.
    /// </summary>
    public List<int> pricePerShop = new List<int>();
}

[System.Serializable]
public class FishingLinePerWorldMapLocalMap
{
    /// <summary>
    /// The lines belonging to one map entry.
    /// </summary>
    public List<FishingLine> fishingLine = new List<FishingLine>();
}
