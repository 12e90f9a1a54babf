/*
 * Serializable data for fishing licenses: each holds an image, name, description and prices, and a
 * container class groups them in a list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FishingLicense
{
    public Sprite fishingLicenseImage;
    public string fishingLicenseName = "New Fishing License";
    public string description = string.Empty;
    /// <summary>
    /// Holds one price per shop, and the list starts empty.
    /// </summary>
    public List<int> pricePerShop = new List<int>();
}

[System.Serializable]
public class FishingLicensePerWorldMapLocalMap
{
    public List<FishingLicense> fishingLicense = new List<FishingLicense>();
}
