/*
 * Data types for BobberDatabaseSO: a Bobber with art, prefab, name, description, one price per
 * shop and a healthIncrease, plus one bobber list per world-map/local-map group.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Bobber
{    
    public Sprite bobberImage;    
    public GameObject bobberPrefab;    
    public string bobberName = "New Bobber";
    public string description = string.Empty;

    public List<int> pricePerShop = new List<int>();    
    public float healthIncrease;
}

[System.Serializable]
public class BobberPerWorldMapLocalMap
{
    public List<Bobber> bobber = new List<Bobber>();
}
