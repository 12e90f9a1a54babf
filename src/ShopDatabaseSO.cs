/*
 * Asset listing shops, each with a name, a vendor message and a vendor image. The getters read by
 * list position, so shopIndex must fall inside the list or the call throws.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ShopDatabase", menuName = "ScriptableObjects/ShopDatabase", order = 3)]
public class ShopDatabaseSO : ScriptableObject
{
    public List<Shop> shops;

    public string GetShopName(int shopIndex)
    {
        return shops[shopIndex].shopName;
    }

    public Sprite GetVendorImage(int shopIndex)
    {
        return shops[shopIndex].vendorImage;
    }

    public string GetVendorMessage(int shopIndex)
    {
        return shops[shopIndex].vendorMessage;
    }
}

/// <summary>
/// One shop's serialized display data.
/// </summary>
[System.Serializable]
public class Shop
{
    public string shopName;
    public string vendorMessage;
    public Sprite vendorImage;
}
