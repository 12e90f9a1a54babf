/*
 * Serializable record holding a rod index together with a world-map local-map index, both set by
 * its constructor.
 */
using UnityEngine;

[System.Serializable]
public class RodInInventory
{
    public int worldMapLocalMapIndex;
    public int rodIndex;


    public RodInInventory(int newWorldMapLocalMapIndex, int newRodIndex)
    {
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.rodIndex = newRodIndex;
    }
}
