/*
 * Fills the restaurant sell list with one panel per fish entry in the inventory. Each panel shows
 * the fish's image, name, sell price and owned weight. Each panel's SellFishButton gets the fish's
 * three-part key and the restaurant dialog. Start builds the list and then sets startCalled, so
 * OnEnable rebuilds only on later activations. Every panel part is registered with the animation
 * controller. SetupFishPanel is a separate helper that builds a panel with a colored type outline.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;







public class ShopFishSell : MonoBehaviour
{
    public FishDatabaseSO fishData;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;

    public GameObject fishPanel;
    public GameObject shopContentPanel;

    /// <summary>
    /// Set after the first build in Start. The first OnEnable, which runs before Start, sees false
    /// and skips building.
    /// </summary>
    bool startCalled;



    void Start()
    {
        InitializeShop();

        startCalled = true;
    }

    void OnEnable()
    {
        if (startCalled)
        {
            InitializeShop();
        }
    }





    /// <summary>
    /// An empty fishInInventory creates no panels. The fish prefab must contain children named
    /// Fish(Image), FishName(Text), FishPrice(Text) and FishOwnedAmount(Text).
    /// </summary>
    void InitializeShop()
    {
        GameObject newFishPanel = null;

        GameObject fishImageObject = null;
        GameObject fishNameTextObject = null;
        GameObject fishPriceTextObject = null;
        GameObject fishOwnedAmountTextObject = null;

        Image fishImage = null;
        Text fishName = null;
        Text fishPrice = null;
        Text fishOwnedAmount = null;

        SellFishButton sellFishButton = null;

        // The dialog is searched once per build. Passing true to GetComponentInChildren includes
        // inactive children, so a hidden dialog is still found. Restaurant(Panel) itself must be
        // active for GameObject.Find to see it.
        RestaurantConfirmationScreen restaurantConfirmationScreen = GameObject.Find("Restaurant(Panel)").transform.GetComponentInChildren<RestaurantConfirmationScreen>(true);



        for (int i = 0; i < inventory.fishInInventory.Count; i++)
        {
            newFishPanel = Instantiate(fishPanel, shopContentPanel.transform.position, Quaternion.identity);
            newFishPanel.transform.SetParent(shopContentPanel.transform);
            newFishPanel.GetComponent<RectTransform>().localScale = Vector3.one;

            sellFishButton = newFishPanel.GetComponent<SellFishButton>();

            fishImageObject = newFishPanel.transform.Find("Fish(Image)").gameObject;
            fishNameTextObject = newFishPanel.transform.Find("FishName(Text)").gameObject;
            fishPriceTextObject = newFishPanel.transform.Find("FishPrice(Text)").gameObject;
            fishOwnedAmountTextObject = newFishPanel.transform.Find("FishOwnedAmount(Text)").gameObject;

            fishImage = fishImageObject.GetComponent<Image>();
            fishName = fishNameTextObject.GetComponent<Text>();
            fishPrice = fishPriceTextObject.GetComponent<Text>();
            fishOwnedAmount = fishOwnedAmountTextObject.GetComponent<Text>();



            // A fish is identified by three values: its map index, its type, and its index within
            // that type. All three are passed to every lookup and to the button.
            FishInInventory fish = inventory.fishInInventory[i];

            fishImage.sprite = fishData.GetImageOfAFish(fish.worldMapLocalMapIndex, fish.fishType, fish.fishIndexInType);
            fishName.text = string.Empty + fishData.GetNameOfAFish(fish.worldMapLocalMapIndex, fish.fishType, fish.fishIndexInType);
            // The price lookup takes both the map the fish came from and
            // currentWorldMapLocalMapIndex, the map where it is being sold.
            fishPrice.text = string.Empty + fishData.GetPriceOfAFish(fish.worldMapLocalMapIndex, fish.fishType, fish.fishIndexInType,
                GeneralInformationHolder.currentWorldMapLocalMapIndex);
            // F1 formats to one decimal place, so an amount of 12 shows as "12.0 Kg".
            fishOwnedAmount.text = fish.amountOwned.ToString("F1") + " Kg";



            sellFishButton.SetIndexes(fish.worldMapLocalMapIndex, fish.fishType, fish.fishIndexInType);
            sellFishButton.SetConfirmationScreen(restaurantConfirmationScreen);


            uIAnimationController.uIAnimation_Temp.Add(newFishPanel.GetComponent<UIAnimation>());

            uIAnimationController.uIAnimation_Temp.Add(fishImageObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishNameTextObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishPriceTextObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishOwnedAmountTextObject.GetComponent<UIAnimation>());
        }
    }

    /// <summary>
    /// The panel, button, image and text parameters are assigned new values inside. Since they are
    /// passed by value, the caller's variables stay unchanged and only the instantiated panel
    /// remains in the scene. The prefab must have a FishTypeOutline(Image) child. The owned amount
    /// is written as a raw number without a unit, and fishPrice is looked up but not given text.
    /// </summary>
    void SetupFishPanel(int fishType, int i, List<FishInInventory> tempFishInventory, SellFishButton sellFishButton,
        RestaurantConfirmationScreen restaurantConfirmationScreen, GameObject newFishPanel, Image fishTypeOutline,
        Image fishImage, Text fishPrice, Text fishOwnedAmount, Color outlineColor)
    {
        newFishPanel = Instantiate(fishPanel, shopContentPanel.transform.position, Quaternion.identity);
        newFishPanel.transform.SetParent(shopContentPanel.transform);
        newFishPanel.GetComponent<RectTransform>().localScale = Vector3.one;

        sellFishButton = newFishPanel.GetComponent<SellFishButton>();

        fishTypeOutline = newFishPanel.transform.Find("FishTypeOutline(Image)").GetComponent<Image>();
        fishImage = newFishPanel.transform.Find("Fish(Image)").GetComponent<Image>();
        fishPrice = newFishPanel.transform.Find("FishPrice(Text)").GetComponent<Text>();
        fishOwnedAmount = newFishPanel.transform.Find("FishOwnedAmount(Text)").GetComponent<Text>();

        sellFishButton.SetConfirmationScreen(restaurantConfirmationScreen);

        fishTypeOutline.color = outlineColor;
        fishOwnedAmount.text = string.Empty + tempFishInventory[i].amountOwned;
    }
}
