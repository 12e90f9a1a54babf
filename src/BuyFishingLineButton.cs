/*
 * Builds the buy dialog for one fishing line and, when the player confirms, charges soft currency
 * and adds the line to the inventory. Unlike licenses, every lookup here uses map index 0 rather
 * than the current map. The spawning panel must call SetIndexes and SetConfirmationScreen before
 * InitializeConfirmationScreen. After a purchase, the currency text and the accessories panel's
 * owned state are refreshed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;







public class BuyFishingLineButton : MonoBehaviour
{
    public FishingLineDatabaseSO fishingLineDatabaseSO;

    Inventory inventory;

    SoftCurrencyController softCurrencyController;
    ShopFishingLineBuy shopFishingLineBuy;

    ShopMain shopMain;

    ShopConfirmationScreen shopConfirmationScreen;

    /// <summary>
    /// Position of this line in the database list for map 0.
    /// </summary>
    int fishingLineIndex;





    void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();

        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
        shopFishingLineBuy = GameObject.Find("Accessories(Panel)").GetComponent<ShopFishingLineBuy>();
        shopMain = GameObject.Find("Shop(Panel)").GetComponent<ShopMain>();
    }





    public void SetIndexes(int newFishingLineIndex)
    {
        fishingLineIndex = newFishingLineIndex;
    }

    public void SetConfirmationScreen(ShopConfirmationScreen newShopConfirmationScreen)
    {
        shopConfirmationScreen = newShopConfirmationScreen;
    }





    public void InitializeConfirmationScreen()
    {
        // Owned lines get no dialog at all.
        if (inventory.GetOwnedStatusOfAFishingLine(0,
            fishingLineIndex) == false)
        {
            // A balance equal to the price passes. Map 0 is given both as the line's map and as
            // the selling map, so the price does not change with the player's location.
            if (softCurrencyController.GetSoftCurrency() >= fishingLineDatabaseSO.GetPriceOfAFishingLine(0, 
                fishingLineIndex, 0))
            {
                shopConfirmationScreen.SetupScreen(true, //yes/no buttons, or ok button
                    true, //buy/sell, otherwise false for the other parameter below
                    "No",
                    "Yes",
                    fishingLineDatabaseSO.GetNameOfAFishingLine(0,
                    fishingLineIndex),
                    "Do you want to buy this FishingLine?",
                    fishingLineDatabaseSO.GetDescription(0,
                    fishingLineIndex),
                    fishingLineDatabaseSO.GetImageOfAFishingLine(0,
                    fishingLineIndex),
                    BuyFishingLine);
            }
            else
            {
                shopConfirmationScreen.SetupScreen(false, //yes/no buttons, or ok button
                    true, //buy/sell, otherwise false for the other parameter below
                    "No",
                    "Ok",
                    fishingLineDatabaseSO.GetNameOfAFishingLine(0,
                    fishingLineIndex),
                    "Not enough money",
                    fishingLineDatabaseSO.GetDescription(0,
                    fishingLineIndex),
                    fishingLineDatabaseSO.GetImageOfAFishingLine(0,
                    fishingLineIndex),
                    null);
            }
        }
    }

    /// <summary>
    /// Runs only as the dialog's confirm action and relies on the balance check already done.
    /// Currency is removed before the line is added, then both displays are refreshed.
    /// </summary>
    public void BuyFishingLine()
    {
        softCurrencyController.RemoveSoftCurrency(fishingLineDatabaseSO.GetPriceOfAFishingLine(0, 
            fishingLineIndex, 0));
        inventory.AddFishingLine(0, 
            fishingLineIndex);

        softCurrencyController.RefreshUI();
        shopFishingLineBuy.RefreshOwnedStatus();
    }
}
