/*
 * Handles one buy row in the fish shop. ShopFishBuy gives it a rarity, an index within that rarity
 * and the shared confirmation screen. A click opens that screen, and the screen can then call
 * BuyFish. The price is looked up for the map index currently in GeneralInformationHolder.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.SimpleLocalization.Scripts;


public class BuyFishButton : MonoBehaviour
{
    public FishDatabaseSO fishDatabaseSO;

    private Inventory inventory;

    private SoftCurrencyController softCurrencyController;

    private ShopFishBuy shopFishBuy;

    private ShopMain shopMain;

    private ShopConfirmationScreen shopConfirmationScreen;

    private int fishType;
    private int fishIndexInType;

    /// <summary>
    /// Collaborators are found by exact scene object name. If a name is missing, Find returns null
    /// and the GetComponent call throws.
    /// </summary>
    private void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
        shopFishBuy = GameObject.Find("FishesBuyContent(Panel)").GetComponent<ShopFishBuy>();
        shopMain = GameObject.Find("Shop(Panel)").GetComponent<ShopMain>();
    }


    public void SetIndexes(int newFishType, int newFishIndexInType)
    {
        fishType = newFishType;
        fishIndexInType = newFishIndexInType;
    }

    public void SetConfirmationScreen(ShopConfirmationScreen newShopConfirmationScreen)
    {
        shopConfirmationScreen = newShopConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        // An exact match counts as affordable: with 50 coins and a price of 50, the purchase
        // dialog opens.
        if (softCurrencyController.GetSoftCurrency() >= fishDatabaseSO.GetPriceOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndexInType, GeneralInformationHolder.currentWorldMapLocalMapIndex))
        {
            // BuyFish is handed to the screen as a callback, so paying happens from the dialog,
            // not from this click.
            shopConfirmationScreen.SetupScreen(true, true, "No", "Yes", "YOU CANT", "Do you want to buy this fish?", "YOU CANT BU FISH IN THIS GAME", null, BuyFish);
        }
        else
        {
            // No callback is passed here, so this dialog cannot trigger a payment.
            shopConfirmationScreen.SetupScreen(false, true, "No", "Ok", "YOU CANT", "Not enough money", "YOU CANT BUY FISH IN THIS GAME", null, null);
        }
    }

    public void BuyFish()
    {
        // The price is read again rather than cached, so the charge uses the map index current at
        // confirm time.
        softCurrencyController.RemoveSoftCurrency(fishDatabaseSO.GetPriceOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, fishIndexInType, GeneralInformationHolder.currentWorldMapLocalMapIndex));
        softCurrencyController.RefreshUI();

        shopFishBuy.RefreshOwnedAmount();
    }
}
