using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists every boat of the current map for buying and keeps owned marks indexed by database boat
/// index.
/// </summary>
public class ShopBoatBuy : MonoBehaviour {

    public BoatDatabaseSO boatDatabaseSO;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;

    public GameObject boatBuyButton;                                            // Buy-Boat button/holder prefab, & its content-panel
    public GameObject shopContentPanel;

    private List<GameObject> boatBuyOwnedImage;                                 // Owned has been bought, stop showing up for buying 
    private bool isStartCalled;

    /// <summary>
    /// Reopening rebuilds for whatever map is current then; old buttons are not removed here.
    /// </summary>
    private void OnEnable() {
        if (isStartCalled) {
            InitialiseBoatShop();
        }
    }

    void Start() {
        isStartCalled = true;
        InitialiseBoatShop();
    }

    // Refresh View whenever is clicked equip/closed
    public void RefreshOwnedStatus() {
        // Uses the current map, so calling this after a map change without a rebuild can index
        // past the owned-mark list.
        for (int i = 0; i < boatDatabaseSO.boatPerWorldMapLocalMap[GeneralInformationHolder.currentWorldMapLocalMapIndex].boat.Count; i++) {

            // If you do have boat in inventory, then set it as "Owned = On".
            if (inventory.GetOwnedStatusOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, i)) {
                // Only switches marks on, as a bought boat stays owned.
                boatBuyOwnedImage[i].SetActive(true);
            }
        }
    }

    void InitialiseBoatShop() {
        GameObject boatBuyGameObject = null;
        GameObject boatBuyImage = null;
        GameObject boatBuyName = null;
        GameObject boatBuyPrice = null;

        Image boatBuyActualImage = null;
        Text boatBuyActualName = null;
        Text boatBuyActualPrice = null;

        // Confirmation Screen
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        // Rebuilt with the buttons so index i matches boat i of the current map.
        boatBuyOwnedImage = new List<GameObject>();

        for (int i = 0; i < boatDatabaseSO.boatPerWorldMapLocalMap[GeneralInformationHolder.currentWorldMapLocalMapIndex].boat.Count; i++) {

            // Deal with FishingLicenseAndBoats SCROLLER GENERATION //

            // INSTANTIATE GENERIC INVENTORY'S BUTTON
            boatBuyGameObject = Instantiate(boatBuyButton, shopContentPanel.transform.position, Quaternion.identity);

            boatBuyGameObject.transform.SetParent(shopContentPanel.transform);
            boatBuyGameObject.GetComponent<RectTransform>().localScale = Vector3.one;       // Because when generated and set the parent, sometimes it's sized small

            // Get the script to send the indexes, and adding more script needed
            BuyBoatButton thisBoatBuyButtonScript = boatBuyGameObject.GetComponent<BuyBoatButton>();

            // Get the image and the text inside the 'BoatBuyHolder'
            boatBuyImage = boatBuyGameObject.transform.Find("BoatImage(Image)").gameObject;
            boatBuyName = boatBuyGameObject.transform.Find("BoatName(Text)").gameObject;
            boatBuyPrice = boatBuyGameObject.transform.Find("BoatPrice(Text)").gameObject;

            // Create
            boatBuyActualImage = boatBuyImage.GetComponent<Image>();
            boatBuyActualName = boatBuyName.GetComponent<Text>();
            boatBuyActualPrice = boatBuyPrice.GetComponent<Text>();

            // Setting
            boatBuyActualImage.sprite = boatDatabaseSO.GetImageOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, i);
            boatBuyActualName.text = "" + boatDatabaseSO.GetNameOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, i);
            // Map index is passed twice: once to pick the boat and once as the pricing map.
            boatBuyActualPrice.text = "" + boatDatabaseSO.GetPriceOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, i, GeneralInformationHolder.currentWorldMapLocalMapIndex);

            // Green check mark, means you already own this boat
            GameObject ownedInvetoryImage = boatBuyGameObject.transform.Find("Owned(Image)").gameObject;

            // Only display the ownedInventoryImage, on the boat you already own
            if (inventory.GetOwnedStatusOfABoat(GeneralInformationHolder.currentWorldMapLocalMapIndex, i)) {
                ownedInvetoryImage.SetActive(true);
            }

            boatBuyOwnedImage.Add(ownedInvetoryImage);

            // The button gets the database boat index, matching both the owned marks and the buy
            // call.
            thisBoatBuyButtonScript.SetIndexes(i);
            thisBoatBuyButtonScript.SetConfirmationScreen(shopConfirmationScreen);

            // Animation
            uIAnimationController.uIAnimation_Temp.Add(boatBuyGameObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(boatBuyImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(boatBuyName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(boatBuyPrice.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(ownedInvetoryImage.GetComponent<UIAnimation>());
        }
    }
}
