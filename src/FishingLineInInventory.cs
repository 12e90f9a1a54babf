/*
 * Serializable record holding a fishing line index together with a world-map local-map index, both
 * set by its constructor.
 */
using UnityEngine;

[System.Serializable]
public class FishingLineInInventory
{
    public int worldMapLocalMapIndex;
    public int fishingLineIndex;


    public FishingLineInInventory(int newWorldMapLocalMapIndex, int newFishingLineIndex)
    {
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.fishingLineIndex = newFishingLineIndex;
    }
}
