using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Shop button for one bobber; all lookups use map 0.
/// </summary>
public class BuyBobberButton : MonoBehaviour {

    public BobberDatabaseSO bobberDatabaseSO;

    private Inventory inventory;
    private SoftCurrencyController softCurrencyController;
    private ShopBobberBuy shopBobberBuy;
    private ShopMain shopMain;
    private ShopConfirmationScreen shopConfirmationScreen;

    private int bobberIndex;                                  // After the Button is set-up, the sets the Confirmation Screen's Yes/No button's indexes

    /// <summary>
    /// Relies on scene objects with these exact names existing and active at Awake.
    /// </summary>
    private void Awake() {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
        shopBobberBuy = GameObject.Find("Accessories(Panel)").GetComponent<ShopBobberBuy>();
        shopMain = GameObject.Find("Shop(Panel)").GetComponent<ShopMain>();
    }

    public void SetIndexes(int newBobberIndex) {
        this.bobberIndex = newBobberIndex;
    }

    public void SetConfirmationScreen(ShopConfirmationScreen newShopConfirmationScreen) {
        shopConfirmationScreen = newShopConfirmationScreen;
    }

    /// <summary>
    /// Owned bobbers open nothing. Without enough money, "Ok" is shown with no action.
    /// </summary>
    public void InitializeConfirmationScreen() {
        // If you don't have the bobber yet
        if (!inventory.GetOwnedStatusOfABobber(0, bobberIndex)) {

            // Use the Bool in the local map, in the Confirmation Screen to determine the 'text' to display

            // Enough currency
            if(softCurrencyController.GetSoftCurrency() >= bobberDatabaseSO.GetPriceOfABobber(0, bobberIndex, 0)) {
                shopConfirmationScreen.SetupScreen(true, true, "No", "Yes", bobberDatabaseSO.GetNameOfABobber(0, bobberIndex),
                    "Do you want to buy this Bobber?", bobberDatabaseSO.GetDescription(0, bobberIndex),
                    bobberDatabaseSO.GetImageOfABobber(0, bobberIndex), BuyBobber);
                    
            }
            else 
            {
                shopConfirmationScreen.SetupScreen(false, true, "No", "Ok", bobberDatabaseSO.GetNameOfABobber(0, bobberIndex),
                    "Not enough money", bobberDatabaseSO.GetDescription(0, bobberIndex), 
                    bobberDatabaseSO.GetImageOfABobber(0, bobberIndex), null);
            }
        }
    }
    
    // 'Buy Bobber' after pressing 'Yes'
    public void BuyBobber() {
        // Deducted first, then added; the balance is not checked again when "Yes" is pressed.
        softCurrencyController.RemoveSoftCurrency(bobberDatabaseSO.GetPriceOfABobber(0, bobberIndex, 0));
        inventory.AddBobber(0, bobberIndex);

        // Refresh Soft Currency to display the new amount
        softCurrencyController.RefreshUI();

        // Refresh Bobber View,, to show the OWNED image / green-check mark

        shopBobberBuy.RefreshOwnedStatus();

    }
}
