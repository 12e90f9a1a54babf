/*
 * Builds the fishing-line shop from the database's map-0 list, not from the inventory, so every
 * line appears whether owned or not. Each button shows the image, name and map-0 price, and an
 * owned marker where the inventory reports ownership. It gets its database index and the shop's
 * confirmation dialog. The first build happens in Start and later enables rebuild. The
 * owned-marker list lets RefreshOwnedStatus update markers by database index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopFishingLineBuy : MonoBehaviour
{
    public FishingLineDatabaseSO fishingLineDatabaseSO;

    public Inventory inventory;

    public UIAnimationController uIAnimationController;

    public GameObject fishingLineBuyButton;

    public GameObject shopContentPanel;

    /// <summary>
    /// Index i is the owned marker of database line i in map 0. The list is recreated on each
    /// build.
    /// </summary>
    List<GameObject> fishingLineBuyOwnedImage;

    /// <summary>
    /// This guard skips the OnEnable that runs before Start on first activation, so the first build
    /// happens in Start.
    /// </summary>
    bool isStartCalled;

    void OnEnable()
    {
        if (isStartCalled)
        {
            InitialiseFishingLineShop();
        }
    }

    void Start()
    {
        isStartCalled = true;
        InitialiseFishingLineShop();
    }

    /// <summary>
    /// This only switches markers on; an entry no longer owned keeps its marker. It walks the
    /// database list again, so that list must not have grown since the build, or indexing the
    /// marker list throws.
    /// </summary>
    public void RefreshOwnedStatus()
    {
        for (int i = 0; i < fishingLineDatabaseSO.fishingLinePerWorldMapLocalMap[0].fishingLine.Count; i++)
        {
            if (inventory.GetOwnedStatusOfAFishingLine(0, i))
            {
                fishingLineBuyOwnedImage[i].SetActive(true);
            }
        }
    }

    void InitialiseFishingLineShop()
    {
        GameObject tempFishingLineBuyButton = null;
        GameObject tempFishingLineImage = null;
        GameObject tempFishingLineName = null;
        GameObject tempFishingLinePrice = null;
        Image tempFishingLineButtonImage = null;
        Text tempFishingLineNameText = null;
        Text tempFishingLinePriceText = null;
        GameObject tempFishingLineOwnedImage;

        BuyFishingLineButton tempBuyFishingLineButton;

        // GameObject.Find needs Shop(Panel) active. The true argument lets GetComponentInChildren
        // return the dialog even while it is inactive. All buttons built here share this one
        // dialog.
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        fishingLineBuyOwnedImage = new List<GameObject>();

        // The loop runs over database entries, so i is a database index in map 0.
        for (int i = 0; i < fishingLineDatabaseSO.fishingLinePerWorldMapLocalMap[0].fishingLine.Count; i++)
        {
            tempFishingLineBuyButton = Instantiate(fishingLineBuyButton, shopContentPanel.transform.position, Quaternion.identity);
            tempFishingLineBuyButton.transform.SetParent(shopContentPanel.transform);
            tempFishingLineBuyButton.GetComponent<RectTransform>().localScale = Vector3.one;

            tempBuyFishingLineButton = tempFishingLineBuyButton.GetComponent<BuyFishingLineButton>();

            tempFishingLineImage = tempFishingLineBuyButton.transform.Find("FishingLineImage(Image)").gameObject;
            tempFishingLineName = tempFishingLineBuyButton.transform.Find("FishingLineName(Text)").gameObject;
            tempFishingLinePrice = tempFishingLineBuyButton.transform.Find("FishingLinePrice(Text)").gameObject;

            tempFishingLineButtonImage = tempFishingLineImage.GetComponent<Image>();

            tempFishingLineNameText = tempFishingLineName.GetComponent<Text>();

            tempFishingLinePriceText = tempFishingLinePrice.GetComponent<Text>();

            tempFishingLineButtonImage.sprite = fishingLineDatabaseSO.GetImageOfAFishingLine(0, i);

            // Concatenating with string.Empty turns the value into text.
            tempFishingLineNameText.text = string.Empty + fishingLineDatabaseSO.GetNameOfAFishingLine(0, i);

            // The third price argument is 0 here, while the sell screens pass the current map
            // index.
            tempFishingLinePriceText.text = string.Empty + fishingLineDatabaseSO.GetPriceOfAFishingLine(0, i, 0);

            // The price of the first database entry is hidden; its name and image still show.
            if (i == 0)
            {
                tempFishingLinePrice.SetActive(false);
            }

            tempFishingLineOwnedImage = tempFishingLineBuyButton.transform.Find("Owned(Image)").gameObject;

            // The marker is shown only when owned and is never hidden here, so an unowned entry
            // shows the prefab's default marker state.
            if (inventory.GetOwnedStatusOfAFishingLine(0, i))
            {
                tempFishingLineOwnedImage.SetActive(true);
            }

            // The marker is added even when hidden, so the list stays aligned with database
            // indices.
            fishingLineBuyOwnedImage.Add(tempFishingLineOwnedImage);

            tempBuyFishingLineButton.SetIndexes(i);
            tempBuyFishingLineButton.SetConfirmationScreen(shopConfirmationScreen);

            // Five animations are queued per entry: button, image, name, price, marker.
            uIAnimationController.uIAnimation_Temp.Add(tempFishingLineBuyButton.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempFishingLineImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempFishingLineName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempFishingLinePrice.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempFishingLineOwnedImage.GetComponent<UIAnimation>());
        }
    }
}
