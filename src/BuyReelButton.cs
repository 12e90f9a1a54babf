/*
 * Runs one reel entry in the shop. The owning list gives it a database index and a shared
 * confirmation dialog. A click opens that dialog in either buy mode or not-enough-money mode.
 * Confirming spends the currency, records the reel in the inventory, then redraws the currency
 * display and the shop's owned markers.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyReelButton : MonoBehaviour
{
    public ReelDatabaseSO reelDatabaseSO;

    Inventory inventory;

    SoftCurrencyController softCurrencyController;

    ShopReelBuy shopReelBuy;

    ShopMain shopMain;

    ShopConfirmationScreen shopConfirmationScreen;

    int reelIndex;

    void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
        shopReelBuy = GameObject.Find("Accessories(Panel)").GetComponent<ShopReelBuy>();
        shopMain = GameObject.Find("Shop(Panel)").GetComponent<ShopMain>();
    }

    public void SetIndexes(int newReelIndex)
    {
        reelIndex = newReelIndex;
    }

    public void SetConfirmationScreen(ShopConfirmationScreen newShopConfirmationScreen)
    {
        shopConfirmationScreen = newShopConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        // An owned reel opens no dialog, so the click has no effect.
        if (!inventory.GetOwnedStatusOfAReel(0, reelIndex))
        {
            // The comparison is inclusive: with 100 currency and a price of 100 the purchase is
            // offered and would leave 0.
            if (softCurrencyController.GetSoftCurrency() >= reelDatabaseSO.GetPriceOfAReel(0, reelIndex, 0))
            {
                shopConfirmationScreen.SetupScreen(true, true, "No", "Yes", reelDatabaseSO.GetNameOfAReel(0, reelIndex), "Do you want to buy this Reel?", reelDatabaseSO.GetDescription(0, reelIndex), reelDatabaseSO.GetImageOfAReel(0, reelIndex), new UnityEngine.Events.UnityAction(BuyReel));
            }
            else
            {
                // No callback is passed here, so this mode only informs the player and cannot buy.
                shopConfirmationScreen.SetupScreen(false, true, "No", "Ok", reelDatabaseSO.GetNameOfAReel(0, reelIndex), "Not enough money", reelDatabaseSO.GetDescription(0, reelIndex), reelDatabaseSO.GetImageOfAReel(0, reelIndex), null);
            }
        }
    }

    public void BuyReel()
    {
        // No ownership or funds check is repeated here, so this relies on being reached only
        // through the buy-mode dialog, which passed those checks. It deducts the same price, with
        // the same arguments, that the affordability check compared against.
        softCurrencyController.RemoveSoftCurrency(reelDatabaseSO.GetPriceOfAReel(0, reelIndex, 0));
        inventory.AddReel(0, reelIndex);
        softCurrencyController.RefreshUI();
        // This runs after AddReel so that the shop's refresh sees the new ownership.
        shopReelBuy.RefreshOwnedStatus();
    }
}
