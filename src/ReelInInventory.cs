/*
 * Serializable record holding a reel index together with a world-map local-map index, both set by
 * its constructor.
 */
using UnityEngine;

[System.Serializable]
public class ReelInInventory
{
    public int worldMapLocalMapIndex;
    public int reelIndex;


    public ReelInInventory(int newWorldMapLocalMapIndex, int newReelIndex)
    {
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.reelIndex = newReelIndex;
    }
}
