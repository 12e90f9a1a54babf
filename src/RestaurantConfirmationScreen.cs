/*
 * Runs the sell dialog for one fish. SetupScreen records the fish's indices, looks up its name,
 * image, rarity and price per kilogram, and shows the screen. AddAmount and RemoveAmount move the
 * chosen weight by the current step, clamped between 0 and the owned amount, and recompute the
 * rounded price. SellFish hands weight and price to the SellFishButton that opened the dialog.
 * SetupScreen must run before the other methods, since it sets the fish indices and
 * sellFishButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestaurantConfirmationScreen : MonoBehaviour
{    
    public FishDatabaseSO fishDatabaseSO;
   
    public Inventory inventory;
    public UITutorialPerScreen uITutorialPerScreen;

    public Text fishNameText;
    public Text fishRarityText;
    public Image fishImage;
    public Text fishOwnedAmountText;
    public Text fishPriceText;
    public Text currentAmountText;
    public Text currentPriceText;

    public Image amountImage_5;

    private SellFishButton sellFishButton;

    public Color onAmountSelectColor;    

    private float incDecAmount;
    private float currentAmount;
    private int currentPrice;

    private int fishWorldMapLocalMapIndex;
    private int fishType;
    private int fishIndexInType;
    private int fishPrice;

    private Image selectedAmountImage;

    public void SetupScreen(int newFishWorldMapLocalMapIndex, int newFishType, int newFishIndexInType, SellFishButton newSellFishButton)
    {
        if (!uITutorialPerScreen.GetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.RESTAURANT_SELL))
        {
            uITutorialPerScreen.SetTutorialScreenActive((int)UITutorialPerScreen.MainMenuScreenType.RESTAURANT_SELL);
            uITutorialPerScreen.SetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.RESTAURANT_SELL);
        }

        sellFishButton = newSellFishButton;

        fishWorldMapLocalMapIndex = newFishWorldMapLocalMapIndex;
        fishType = newFishType;
        fishIndexInType = newFishIndexInType;        

        incDecAmount = 5;
        currentAmount = 0;
        currentPrice = 0;
        // The last argument is GeneralInformationHolder.currentWorldMapLocalMapIndex, so the price
        // per kg depends on that value and not only on the fish's own indices.
        fishPrice = fishDatabaseSO.GetPriceOfAFish(fishWorldMapLocalMapIndex, fishType, fishIndexInType, GeneralInformationHolder.currentWorldMapLocalMapIndex);

        fishNameText.text = fishDatabaseSO.GetNameOfAFish(fishWorldMapLocalMapIndex, fishType, fishIndexInType);
        fishImage.sprite = fishDatabaseSO.GetImageOfAFish(fishWorldMapLocalMapIndex, fishType, fishIndexInType);
        fishOwnedAmountText.text = "Inventory: " + inventory.GetOwnedAmountOfAFish(fishWorldMapLocalMapIndex, fishType, fishIndexInType).ToString("F1");
        fishPriceText.text = "Price: " + fishPrice + "/ Kg";
        currentAmountText.text = currentAmount.ToString("F1") + " Kg";
        currentPriceText.text = currentPrice + "";

        // A fishType outside these five cases leaves fishRarityText showing whatever it held
        // before.
        switch (fishType)
        {
            case (int)FishType.Common:
                fishRarityText.text = "Common";
                break;
            case (int)FishType.Uncommon:
                fishRarityText.text = "Uncommon";
                break;
            case (int)FishType.Rare:
                fishRarityText.text = "Rare";
                break;
            case (int)FishType.Epic:
                fishRarityText.text = "Epic";
                break;
            case (int)FishType.Legendary:
                fishRarityText.text = "Legendary";
                break;
            default:
                break;
        }

        // SetupScreen always starts with a step of 5 and amountImage_5 highlighted. OnDisable
        // turns that highlight white again when the screen hides.
        amountImage_5.color = onAmountSelectColor;
        selectedAmountImage = amountImage_5;

        gameObject.SetActive(true);
    }

    public void SellFish()
    {     
        // Exact float equality holds when AddAmount has clamped currentAmount to the owned amount.
        // Selling everything passes true and closes the screen; a smaller amount passes false and
        // keeps the screen open.
        if (currentAmount == inventory.GetOwnedAmountOfAFish(fishWorldMapLocalMapIndex, fishType, fishIndexInType))
        {
            sellFishButton.SellFish(currentAmount, currentPrice, true);
            gameObject.SetActive(false);
        }
        else
        {
            sellFishButton.SellFish(currentAmount, currentPrice, false);
            fishOwnedAmountText.text = "Inventory: " + inventory.GetOwnedAmountOfAFish(fishWorldMapLocalMapIndex, fishType, fishIndexInType).ToString("F1");
            // What was sold is gone: the amount and price start again from 0, as in SetupScreen.
            currentAmount = 0;
            currentPrice = 0;
            currentAmountText.text = currentAmount.ToString("F1") + " Kg";
            currentPriceText.text = currentPrice + "";
        }
    }

    public void AddAmount()
    {        
        // For example, own 12.3 kg at 8 per kg with a step of 5. The first press gives 5 kg for 40
        // and the second 10 kg for 80. The next step would pass 12.3, so currentAmount becomes
        // 12.3 and the price is round(98.4) = 98.
        if (currentAmount + incDecAmount > inventory.GetOwnedAmountOfAFish(fishWorldMapLocalMapIndex, fishType, fishIndexInType))
        {
            currentAmount = inventory.GetOwnedAmountOfAFish(fishWorldMapLocalMapIndex, fishType, fishIndexInType);
        }
        else
        {
            currentAmount += incDecAmount;
        }

        currentPrice = (int)Mathf.Round(currentAmount * fishPrice);

        currentAmountText.text = currentAmount.ToString("F1") + " Kg";
        currentPriceText.text = currentPrice + "";
    }

    public void RemoveAmount()
    {        
        // The amount clamps at 0, so 3 kg minus a step of 5 gives 0 kg and a price of 0.
        if (currentAmount - incDecAmount < 0)
        {
            currentAmount = 0;
        }
        else
        {
            currentAmount -= incDecAmount;
        }

        currentPrice = (int)Mathf.Round(currentAmount * fishPrice);

        currentAmountText.text = currentAmount.ToString("F1") + " Kg";
        currentPriceText.text = currentPrice + "";
    }

    public void ChangeIncDecAmount(float newIncDecAmount)
    {
        incDecAmount = newIncDecAmount;
    }

    public void OnAmountSelect(Image image)
    {
        // Only one step image is highlighted at a time, so the previous one is turned white first.
        if (selectedAmountImage != null)
        {
            selectedAmountImage.color = Color.white;
        }

        image.color = onAmountSelectColor;
        selectedAmountImage = image;
    }

    public void OnAmountDeSelect(Image image)
    {
        image.color = Color.white;
        // With a step of 0, AddAmount and RemoveAmount leave the amount unchanged until
        // ChangeIncDecAmount sets a new step.
        incDecAmount = 0;
    }

    private void OnDisable()
    {
        if (selectedAmountImage != null)
        {
            selectedAmountImage.color = Color.white;
        }
    }
}
