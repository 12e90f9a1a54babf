/*
 * Serializable record of an owned fish, identified by a type and an index within that type, plus a
 * world-map local-map index.
 */
using UnityEngine;

[System.Serializable]
public class FishInInventory
{
    public int worldMapLocalMapIndex;
    public int fishType;
    public int fishIndexInType;
    /// <summary>
    /// Kept as a float, so fractional amounts can be stored.
    /// </summary>
    public float amountOwned;


    public FishInInventory(int newWorldMapLocalMapIndex, int newFishType, int newFishIndexInType, float newAmount)
    {
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.fishType = newFishType;
        this.fishIndexInType = newFishIndexInType;
        this.amountOwned = newAmount;
    }
}
