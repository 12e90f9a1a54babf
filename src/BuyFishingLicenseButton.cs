/*
 * Builds the buy dialog for one fishing license of the current map and, when the player confirms,
 * charges soft currency and adds the license to the inventory. Awake finds the shared scene
 * objects by name. The shop panel that creates this row then calls SetIndexes and
 * SetConfirmationScreen, and both calls must come before InitializeConfirmationScreen runs. Every
 * database and inventory lookup pairs GeneralInformationHolder.currentWorldMapLocalMapIndex with
 * the stored license index. After a purchase, the currency display and the shop's Owned markers
 * are refreshed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;







public class BuyFishingLicenseButton : MonoBehaviour
{
    public FishingLicenseDatabaseSO fishingLicenseDatabaseSO;

    Inventory inventory;

    SoftCurrencyController softCurrencyController;
    ShopFishingLicenseBuy shopFishingLicenseBuy;

    ShopMain shopMain;

    ShopConfirmationScreen shopConfirmationScreen;

    /// <summary>
    /// Position of this license in the current map's license list, which is the same i the shop
    /// loop used when it built the row.
    /// </summary>
    int fishingLicenseIndex;





    /// <summary>
    /// GameObject.Find only sees active objects, so each named object must be active when Awake
    /// runs, or the GetComponent call that follows throws.
    /// </summary>
    void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();

        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
        shopFishingLicenseBuy = GameObject.Find("FishingLicenseAndBoatsBuyContent(Panel)").GetComponent<ShopFishingLicenseBuy>();
        shopMain = GameObject.Find("Shop(Panel)").GetComponent<ShopMain>();
    }





    public void SetIndexes(int newFishingLicenseIndex)
    {
        fishingLicenseIndex = newFishingLicenseIndex;
    }

    public void SetConfirmationScreen(ShopConfirmationScreen newShopConfirmationScreen)
    {
        shopConfirmationScreen = newShopConfirmationScreen;
    }





    /// <summary>
    /// If the license is already owned, nothing happens and no dialog opens. With enough currency
    /// the dialog gets Yes/No buttons and BuyFishingLicense as its confirm action. Otherwise it
    /// gets a single Ok button, the text "Not enough money" and a null action. For example, a
    /// balance of 500 and a price of 600 takes the second branch.
    /// </summary>
    public void InitializeConfirmationScreen()
    {
        if (inventory.GetOwnedStatusOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
            fishingLicenseIndex) == false)
        {
            // The test is >=, so a balance exactly equal to the price is enough. The current map
            // index is passed twice: once as the map the license belongs to and once as the map
            // where it is bought.
            if (softCurrencyController.GetSoftCurrency() >= fishingLicenseDatabaseSO.GetPriceOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
                fishingLicenseIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex))
            {
                shopConfirmationScreen.SetupScreen(true, //yes/no buttons, or ok button
                    true, //buy/sell, otherwise false for the other parameter below
                    "No",
                    "Yes",
                    fishingLicenseDatabaseSO.GetNameOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
                    fishingLicenseIndex),
                    "Do you want to buy this Fishing License?",
                    fishingLicenseDatabaseSO.GetDescription(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
                    fishingLicenseIndex),
                    fishingLicenseDatabaseSO.GetImageOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
                    fishingLicenseIndex),
                    BuyFishingLicense);
            }
            else
            {
                shopConfirmationScreen.SetupScreen(false, //yes/no buttons, or ok button
                    true, //buy/sell, otherwise false for the other parameter below
                    "No",
                    "Ok",
                    fishingLicenseDatabaseSO.GetNameOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
                    fishingLicenseIndex),
                    "Not enough money",
                    fishingLicenseDatabaseSO.GetDescription(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
                    fishingLicenseIndex),
                    fishingLicenseDatabaseSO.GetImageOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
                    fishingLicenseIndex),
                    null);
            }
        }
    }

    /// <summary>
    /// Reached through the dialog's confirm action. It does not recheck ownership or balance, so it
    /// relies on the checks made when the dialog was built.
    /// </summary>
    public void BuyFishingLicense()
    {
        softCurrencyController.RemoveSoftCurrency(fishingLicenseDatabaseSO.GetPriceOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
            fishingLicenseIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex));
        inventory.AddFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, 
            fishingLicenseIndex);

        softCurrencyController.RefreshUI();
        shopFishingLicenseBuy.RefreshOwnedStatus();
    }
}
