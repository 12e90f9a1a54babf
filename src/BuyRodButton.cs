/*
 * Runs one rod entry in the shop, the same way the reel button does. The list that builds the rod
 * shop gives it a database index and the shared confirmation dialog. A click checks ownership and
 * affordability to choose the dialog mode. Confirming spends the price, adds the rod to the
 * inventory and redraws the currency and owned markers.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyRodButton : MonoBehaviour
{
    public RodsDatabaseSO rodsDatabaseSO;

    Inventory inventory;

    SoftCurrencyController softCurrencyController;

    ShopRodBuy shopRodBuy;

    ShopMain shopMain;

    ShopConfirmationScreen shopConfirmationScreen;

    int rodIndex;

    void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
        shopRodBuy = GameObject.Find("RodsBuyContent(Panel)").GetComponent<ShopRodBuy>();
        shopMain = GameObject.Find("Shop(Panel)").GetComponent<ShopMain>();
    }

    public void SetIndexes(int newRodIndex)
    {
        rodIndex = newRodIndex;
    }

    public void SetConfirmationScreen(ShopConfirmationScreen newShopConfirmationScreen)
    {
        shopConfirmationScreen = newShopConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        // Owned rods produce no dialog.
        if (!inventory.GetOwnedStatusOfARod(0, rodIndex))
        {
            // The check is inclusive: a balance equal to the price is enough.
            if (softCurrencyController.GetSoftCurrency() >= rodsDatabaseSO.GetPriceOfARod(0, rodIndex, 0))
            {
                shopConfirmationScreen.SetupScreen(true, true, "No", "Yes", rodsDatabaseSO.GetNameOfARod(0, rodIndex), "Do you want to buy this Fishing Rod?", rodsDatabaseSO.GetDescription(0, rodIndex), rodsDatabaseSO.GetImageOfARod(0, rodIndex), new UnityEngine.Events.UnityAction(BuyRod));
            }
            else
            {
                // With a null callback and the first flag false, this dialog cannot complete a
                // purchase.
                shopConfirmationScreen.SetupScreen(false, true, "No", "Ok", rodsDatabaseSO.GetNameOfARod(0, rodIndex), "Not enough money", rodsDatabaseSO.GetDescription(0, rodIndex), rodsDatabaseSO.GetImageOfARod(0, rodIndex), null);
            }
        }

    }

    public void BuyRod()
    {
        // The currency is removed first, then the rod is added. Neither step re-checks funds or
        // ownership, so callers must go through the dialog's checks.
        softCurrencyController.RemoveSoftCurrency(rodsDatabaseSO.GetPriceOfARod(0, rodIndex, 0));
        inventory.AddRod(0, rodIndex);
        softCurrencyController.RefreshUI();
        // The owned markers are refreshed after AddRod so the new rod shows as owned.
        shopRodBuy.RefreshOwnedStatus();
    }
}
