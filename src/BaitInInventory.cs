/*
 * Serializable record holding a bait index together with a world-map local-map index, both set by
 * its constructor.
 */
using UnityEngine;

[System.Serializable]
public class BaitInInventory
{
    public int worldMapLocalMapIndex;
    public int baitIndex;


    public BaitInInventory(int newWorldMapLocalMapIndex, int newBaitIndex)
    {
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.baitIndex = newBaitIndex;
    }
}
