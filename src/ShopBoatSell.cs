using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rebuilds the boat sell list on each enable, one holder per owned boat.
/// </summary>
public class ShopBoatSell : MonoBehaviour {

    public BoatDatabaseSO boatDatabaseSO;
    public Inventory inventory;

    public GameObject boatSellButton;                                           // 'Sell-Boat' button/holder prefab, & its content-panel
    public GameObject shopContetPanel;

    private void OnEnable() {
        // No Start guard: runs on the first enable too, and adds buttons without clearing old
        // ones.
        InitialiseBoatShopSell();
    }

    void InitialiseBoatShopSell() {
        GameObject boatSellGameObject = null;
        GameObject boatSellImage = null;
        GameObject boatSellPrice = null;

        Image boatSellActualImage = null;
        Text boatSellActualPrice = null;

        // Confirmation Screen
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        // for each Boat the player owns, display sell Boat holder/button
        for (int i = 0; i < inventory.boatInInventory.Count; i++) {

            // Deal with 'Boat Panel Scroller' generation //

            // INSTANTIATE GENERIC INVENTORY'S BUTTON - BOAT
            boatSellGameObject = Instantiate(boatSellButton, shopContetPanel.transform.position, Quaternion.identity);

            boatSellGameObject.transform.SetParent(shopContetPanel.transform);
            boatSellGameObject.GetComponent<RectTransform>().localScale = Vector3.one;       // Because when generated and set the parent, sometimes it's sized small

            // Get the image and the text inside the 'BoatSellHolder'
            boatSellImage = boatSellGameObject.transform.Find("BoatImage(Image)").gameObject;
            boatSellPrice = boatSellGameObject.transform.Find("BoatPrice(Text)").gameObject;

            // Create
            boatSellActualImage = boatSellImage.GetComponent<Image>();
            boatSellActualPrice = boatSellPrice.GetComponent<Text>();

            // Setting
            boatSellActualImage.sprite = boatDatabaseSO.GetImageOfABoat(inventory.boatInInventory[i].worldMapLocalMapIndex, inventory.boatInInventory[i].boatIndex);
            // The price depends on the current map, so it can differ from the map where the boat
            // was bought.
            boatSellActualPrice.text = "" + boatDatabaseSO.GetPriceOfABoat(inventory.boatInInventory[i].worldMapLocalMapIndex, inventory.boatInInventory[i].boatIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex);
        }
    }
}
