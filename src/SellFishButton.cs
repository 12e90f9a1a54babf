/*
 * Represents one sellable fish row. It keeps the fish's map index, rarity and index-in-type, and
 * opens the restaurant confirmation screen with itself as the target. That screen calls SellFish
 * back to credit the price and update the inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.SimpleLocalization.Scripts;

public class SellFishButton : MonoBehaviour
{
    public FishDatabaseSO fishDatabaseSO;

    public Text fishOwnedAmount;

    private Inventory inventory;

    private SoftCurrencyController softCurrencyController;

    private int worldMapLocalMapIndex;
    private int fishType;
    private int fishIndexInType;

    RestaurantConfirmationScreen restaurantConfirmationScreen;

    private void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        softCurrencyController = GameObject.Find("SoftCurrencyController").GetComponent<SoftCurrencyController>();
    }

    public void SetConfirmationScreen(RestaurantConfirmationScreen newRestaurantConfirmationScreen)
    {
        restaurantConfirmationScreen = newRestaurantConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        restaurantConfirmationScreen.SetupScreen(worldMapLocalMapIndex, fishType, fishIndexInType, this);
    }

    public void SetIndexes(int newWorldMapLocalMapIndex, int newFishType, int newFishIndexInType)
    {
        worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        fishType = newFishType;
        fishIndexInType = newFishIndexInType;
    }

    /// <summary>
    /// price is credited exactly as given. soldAmount matters only when isSoldAll is false.
    /// </summary>
    public void SellFish(float soldAmount, int price, bool isSoldAll)
    {
        softCurrencyController.AddSoftCurrency(price);
        softCurrencyController.RefreshUI();

        // Selling everything removes the inventory entry and destroys this row. Otherwise the
        // weight is reduced and the label is re-read from Inventory, without fixed-decimal
        // formatting.
        if (isSoldAll)
        {
            inventory.RemoveFish(worldMapLocalMapIndex, fishType, fishIndexInType);
            Destroy(this.gameObject);
        }
        else
        {
            inventory.DecreaseFishAmount(worldMapLocalMapIndex, fishType, fishIndexInType, soldAmount);
            fishOwnedAmount.text = "" + inventory.GetOwnedAmountOfAFish(worldMapLocalMapIndex, fishType, fishIndexInType);
        }
    }
}
