using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists every bait of map 0 for buying, one button per database entry, and keeps the owned marks
/// so a purchase can update them in place.
/// </summary>
public class ShopBaitBuy : MonoBehaviour {

    public BaitDatabaseSO baitDatabaseSO;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;

    public GameObject baitBuyButton;                                            // Buy-Bait button/holder prefab, & its content-panel
    public GameObject shopContentPanel;

    private List<GameObject> baitBuyOwnedImage;                                 // Owned has been bought, stop showing up for buying 
    private bool isStartCalled;

    /// <summary>
    /// The first build happens in Start and every later enable rebuilds; earlier buttons are not
    /// removed here.
    /// </summary>
    private void OnEnable() {
        if (isStartCalled) {
            InitialiseBaitShop();
        }
    }

    void Start() {
        isStartCalled = true;
        InitialiseBaitShop();
    }

    // Refresh View whenever is clicked equip/closed
    public void RefreshOwnedStatus() {
        // Loops over map 0 only, matching the build loop, so the owned-mark list index equals the
        // database bait index.
        for (int i = 0; i < baitDatabaseSO.baitPerWorldMapLocalMap[0].bait.Count; i++) {

            // If you do have bait in inventory, then set it as "Owned = On".
            if (inventory.GetOwnedStatusOfABait(0, i)) {
                // Marks are only switched on, since owning a bait is not undone by this view.
                baitBuyOwnedImage[i].SetActive(true);
            }
        }
    }

    void InitialiseBaitShop() {
        GameObject baitBuyGameObject = null;
        GameObject baitBuyImage = null;
        GameObject baitBuyName = null;
        GameObject baitBuyPrice = null;

        Image baitBuyActualImage = null;
        Text baitBuyActualName = null;
        Text baitBuyActualPrice = null;

        // Confirmation Screen
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        // Rebuilt with the buttons so index i is always the ith bait of map 0.
        baitBuyOwnedImage = new List<GameObject>();

        for (int i = 0; i < baitDatabaseSO.baitPerWorldMapLocalMap[0].bait.Count; i++) {

            // Deal with 'Bait Panel Scroller' generation //

            // INSTANTIATE GENERIC INVENTORY'S BUTTON - BAIT
            baitBuyGameObject = Instantiate(baitBuyButton, shopContentPanel.transform.position, Quaternion.identity);

            baitBuyGameObject.transform.SetParent(shopContentPanel.transform);
            baitBuyGameObject.GetComponent<RectTransform>().localScale = Vector3.one;       // Because when generated and set the parent, sometimes it's sized small

            // Get the script to send the indexes, and adding more script needed
            BuyBaitButton thisBaitBuyButtonScript = baitBuyGameObject.GetComponent<BuyBaitButton>();

            // Get the image and the text inside the 'BaitBuyHolder'
            baitBuyImage = baitBuyGameObject.transform.Find("BaitImage(Image)").gameObject;
            baitBuyName = baitBuyGameObject.transform.Find("BaitName(Text)").gameObject;
            baitBuyPrice = baitBuyGameObject.transform.Find("BaitPrice(Text)").gameObject;

            // Create
            baitBuyActualImage = baitBuyImage.GetComponent<Image>();
            baitBuyActualName = baitBuyName.GetComponent<Text>();
            baitBuyActualPrice = baitBuyPrice.GetComponent<Text>();

            // Setting
            baitBuyActualImage.sprite = baitDatabaseSO.GetImageOfABait(0, i);
            baitBuyActualName.text = "" + baitDatabaseSO.GetNameOfABait(0, i);
            // The third argument is the map used for pricing, fixed to 0 here.
            baitBuyActualPrice.text = "" + baitDatabaseSO.GetPriceOfABait(0, i, 0);

            // The first bait is free, so its price is hidden
            if (i == 0) {
                baitBuyPrice.SetActive(false);
            }

            // Green check mark, means you already own this bait
            GameObject ownedInvetoryImage = baitBuyGameObject.transform.Find("Owned(Image)").gameObject;

            // Only display the ownedInventoryImage, on the bait you already own
            if (inventory.GetOwnedStatusOfABait(0, i)) {
                ownedInvetoryImage.SetActive(true);
            }

            baitBuyOwnedImage.Add(ownedInvetoryImage);

            // This index is the database bait index on map 0, which the buy button and the owned
            // marks both use.
            thisBaitBuyButtonScript.SetIndexes(i);
            thisBaitBuyButtonScript.SetConfirmationScreen(shopConfirmationScreen);

            // Animation
            uIAnimationController.uIAnimation_Temp.Add(baitBuyGameObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(baitBuyImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(baitBuyName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(baitBuyPrice.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(ownedInvetoryImage.GetComponent<UIAnimation>());
        }
    }
}
