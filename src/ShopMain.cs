using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop screen holding the databases and map indices used for names and prices.
/// </summary>
public class ShopMain : MonoBehaviour
{
    public FishDatabaseSO fishDatabaseSO; // the fish database
    public ShopDatabaseSO shopDatabaseSO; // the shop database

    public Text shopName;
    public Image vendorImage;
    public Text vendorMessage;


    // the indices
    public int worldMapIndex;
    public int worldMapLocalMapIndex;



    // show this island's shop name, vendor image and message each time the shop opens
    private void OnEnable()
    {
        InitializeShop();
    }



    // initialise the shop
    private void InitializeShop()
    {
        // set the shop name
        shopName.text = shopDatabaseSO.GetShopName(GeneralInformationHolder.currentWorldMapLocalMapIndex);

        // set the vendor image and message
        vendorImage.sprite = shopDatabaseSO.GetVendorImage(GeneralInformationHolder.currentWorldMapLocalMapIndex);
        vendorMessage.text = shopDatabaseSO.GetVendorMessage(GeneralInformationHolder.currentWorldMapLocalMapIndex);
    } // InitialiseShop()



    // get the price of a fish
    public int GetPriceOfAFish(int fishType, int fishIndexInType)
    {
        // The local map index is passed twice, as both the fish's map and the map the price is
        // asked for.
        return fishDatabaseSO.GetPriceOfAFish(worldMapLocalMapIndex, fishType, fishIndexInType, worldMapLocalMapIndex);
    } // GetPriceOfAFish()


    // set the shop panel active status
    public void ShopPanelSetActive(bool activeStatus)
    {
        gameObject.SetActive(activeStatus);
    } // ShopPanelSetActive()

} // ShopMain class
