/*
 * Handles buying one bait from a shop list. On a tap, it checks two things: whether the bait at
 * the stored index is already owned, and whether the player's soft currency covers its price. It
 * then fills a shared confirmation screen, either with a No/Yes offer whose confirm action is
 * BuyBait, or with a not-enough-money notice that has no action. Awake looks up the scene
 * references by object name. The bait index and the confirmation screen must be injected through
 * the setters before the tap.
 */
using UnityEngine;
using UnityEngine.Events;

public class BuyBaitButton : MonoBehaviour
{
    public BaitDatabaseSO baitDatabaseSO;
    private Inventory inventory;
    private SoftCurrencyController softCurrencyController;
    private ShopBaitBuy shopBaitBuy;
    private ShopMain shopMain;
    private ShopConfirmationScreen shopConfirmationScreen;

    private int baitIndex;

    private void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
        shopBaitBuy = GameObject.Find("BaitsBuyContent(Panel)").GetComponent<ShopBaitBuy>();
        shopMain = GameObject.Find("Shop(Panel)").GetComponent<ShopMain>();
    }

    public void SetIndexes(int newBaitIndex)
    {
        baitIndex = newBaitIndex;
    }

    public void SetConfirmationScreen(ShopConfirmationScreen newShopConfirmationScreen)
    {
        shopConfirmationScreen = newShopConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        // An owned bait opens no screen at all, so the tap does nothing.
        if (!inventory.GetOwnedStatusOfABait(0, baitIndex))
        {
            // Equal funds are enough: with 100 coins and a price of 100, the buy offer is shown.
            if (softCurrencyController.GetSoftCurrency() >= baitDatabaseSO.GetPriceOfABait(0, baitIndex, 0))
            {
                shopConfirmationScreen.SetupScreen(true, true, "No", "Yes", baitDatabaseSO.GetNameOfABait(0, baitIndex),
                    "Do you want to buy this Bait?", baitDatabaseSO.GetDescription(0, baitIndex), baitDatabaseSO.GetImageOfABait(0, baitIndex), BuyBait);
            }
            else
            {
                shopConfirmationScreen.SetupScreen(false, true, "No", "Ok", baitDatabaseSO.GetNameOfABait(0, baitIndex),
                    "Not enough money", baitDatabaseSO.GetDescription(0, baitIndex), baitDatabaseSO.GetImageOfABait(0, baitIndex), null);
            }
        }
    }

    /// <summary>
    /// The price is read again here and charged before the bait is added. The currency display and
    /// the shop's owned markers refresh last, so they show the new state.
    /// </summary>
    public void BuyBait()
    {
        softCurrencyController.RemoveSoftCurrency(baitDatabaseSO.GetPriceOfABait(0, baitIndex, 0));
        inventory.AddBait(0, baitIndex);
        softCurrencyController.RefreshUI();
        shopBaitBuy.RefreshOwnedStatus();
    }
}
