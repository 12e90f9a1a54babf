/*
 * Serializable record holding a fishing license index together with a world-map local-map index,
 * both set by its constructor.
 */
using UnityEngine;

[System.Serializable]
public class FishingLicenseInInventory
{
    public int worldMapLocalMapIndex;
    public int fishingLicenseIndex;


    public FishingLicenseInInventory(int newWorldMapLocalMapIndex, int newFishingLicenseIndex)
    {
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.fishingLicenseIndex = newFishingLicenseIndex;
    }
}
