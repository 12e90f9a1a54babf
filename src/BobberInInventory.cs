/*
 * Serializable record holding a bobber index together with a world-map local-map index, both set
 * by its constructor.
 */
using UnityEngine;

[System.Serializable]
public class BobberInInventory
{
    public int worldMapLocalMapIndex;
    public int bobberIndex;


    public BobberInInventory(int newWorldMapLocalMapIndex, int newBobberIndex)
    {
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.bobberIndex = newBobberIndex;
    }
}
