/*
 * Asset holding one shop's name, vendor image and vendor message, with getters that return the
 * serialized fields as they are.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ShopDataPerShopSO", menuName = "ScriptableObjects/ShopDataPerShopSO", order = 2)]
public class ShopDataPerShopSO : ScriptableObject
{
    public string shopName;
    public Sprite vendorImage;
    public string vendorMessage;

    public string GetShopName()
    {
        return shopName;
    }

    public Sprite GetVendorImage()
    {
        return vendorImage;
    }

    public string GetVendorMessage()
    {
        return vendorMessage;
    }
}
