/*
 * Serializable record holding a boat index together with a world-map local-map index, both set by
 * its constructor.
 */
using UnityEngine;

[System.Serializable]
public class BoatInInventory
{
    public int worldMapLocalMapIndex;
    public int boatIndex;


    public BoatInInventory(int newWorldMapLocalMapIndex, int newBoatIndex)
    {
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.boatIndex = newBoatIndex;
    }
}
