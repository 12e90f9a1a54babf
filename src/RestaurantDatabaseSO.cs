/*
 * Asset listing restaurants, each with a name, a vendor message and a vendor image. Every getter
 * reads by list position, so an index outside the list throws an out-of-range error.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "RestaurantDatabaseSO", menuName = "ScriptableObjects/RestaurantDatabaseSO", order = 12)]
public class RestaurantDatabaseSO : ScriptableObject
{
    public List<Restaurant> restaurants;

    public string GetRestaurantName(int restaurantIndex)
    {
        return restaurants[restaurantIndex].restaurantName;
    }

    public Sprite GetVendorImage(int restaurantIndex)
    {
        return restaurants[restaurantIndex].vendorImage;
    }

    public string GetVendorMessage(int restaurantIndex)
    {
        return restaurants[restaurantIndex].vendorMessage;
    }
}

/// <summary>
/// One restaurant's serialized display data.
/// </summary>
[System.Serializable]
public class Restaurant
{
    public string restaurantName;
    public string vendorMessage;
    public Sprite vendorImage;
}
