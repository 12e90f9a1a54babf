using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Shop button for one boat of the current map, opening the confirmation screen and buying on
/// "Yes".
/// </summary>
public class BuyBoatButton : MonoBehaviour {

    public BoatDatabaseSO boatDatabaseSO;

    private Inventory inventory;
    private SoftCurrencyController softCurrencyController;
    private ShopBoatBuy shopBoatBuy;
    private ShopMain shopMain;
    private ShopConfirmationScreen shopConfirmationScreen;

    private int boatIndex;                                  // After the Button is set-up, the sets the Confirmation Screen's Yes/No button's indexes

    /// <summary>
    /// Needs scene objects with exactly these names; Find returns null for inactive or renamed
    /// objects, so every later call would then fail.
    /// </summary>
    private void Awake() {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
        shopBoatBuy = GameObject.Find("FishingLicenseAndBoatsBuyContent(Panel)").GetComponent<ShopBoatBuy>();
        shopMain = GameObject.Find("Shop(Panel)").GetComponent<ShopMain>();
    }

    public void SetIndexes(int newBoatIndex) {
        this.boatIndex = newBoatIndex;
    }

    public void SetConfirmationScreen(ShopConfirmationScreen newShopConfirmationScreen) {
        shopConfirmationScreen = newShopConfirmationScreen;
    }

    /// <summary>
    /// Owned boats open no screen at all. Without enough money, the screen shows "Ok" with no
    /// action.
    /// </summary>
    public void InitializeConfirmationScreen() {
        // If you don't have the boat yet
        if (!inventory.GetOwnedStatusOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex)) {

            // Use the Bool in the local map, in the Confirmation Screen to determine the 'text' to display

            // Enough currency
            if(softCurrencyController.GetSoftCurrency() >= boatDatabaseSO.GetPriceOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex)) {
                // Price is checked with >=, so a player with exactly the price, for example 500
                // against 500, can buy.
                shopConfirmationScreen.SetupScreen(true, true, "No", "Yes", boatDatabaseSO.GetNameOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex),
                    "Do you want to buy this Boat?", boatDatabaseSO.GetDescription(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex),
                    boatDatabaseSO.GetImageOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex), BuyBoat);
                    
            }
            else 
            {
                shopConfirmationScreen.SetupScreen(false, true, "No", "Ok", boatDatabaseSO.GetNameOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex),
                    "Not enough money", boatDatabaseSO.GetDescription(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex), 
                    boatDatabaseSO.GetImageOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex), null);
            }
        }
    }
    
    // 'Buy Boat' after pressing 'Yes'
    public void BuyBoat() {
        // Money is taken before the boat is added; the funds check was only made when the screen
        // opened.
        softCurrencyController.RemoveSoftCurrency(boatDatabaseSO.GetPriceOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex));
        // The boat is stored under the current map, so changing maps between opening and
        // confirming changes which boat is added.
        inventory.AddBoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, boatIndex);

        // Refresh Soft Currency to display the new amount
        softCurrencyController.RefreshUI();

        // Refresh Boat View,, to show the OWNED image / green-check mark

        shopBoatBuy.RefreshOwnedStatus();

    }
}
