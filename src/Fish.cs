/*
 * Serializable fish record with a price for each shop, a catch chance for each local map, and size
 * and weight ranges. FishPerLocalMap sorts the fish of one world-map local map into five rarity
 * lists.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Fish
{
    public string fishName;
    public Sprite fishImage;
    public List<int> pricePerShop;
    public List<float> chancePerLocalMap;
    public float sizeMin;
    public float sizeMax;
    public float weightMin;
    public float weightMax;
}

[System.Serializable]
public class FishPerLocalMap
{
    public List<Fish> common = new List<Fish>();
    public List<Fish> uncommon = new List<Fish>();
    public List<Fish> rare = new List<Fish>();
    public List<Fish> epic = new List<Fish>();
    public List<Fish> legendary = new List<Fish>();
}
