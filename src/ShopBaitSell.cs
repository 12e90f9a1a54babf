using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rebuilds the sell list on every enable, one holder per owned bait, with no Start guard.
/// </summary>
public class ShopBaitSell : MonoBehaviour {

    public BaitDatabaseSO baitDatabaseSO;
    public Inventory inventory;

    public GameObject baitSellButton;                                           // 'Sell-Bait' button/holder prefab, & its content-panel
    public GameObject shopContetPanel;

    private void OnEnable() {
        // Runs on each enable, including the first, and adds buttons without clearing earlier
        // ones.
        InitialiseBaitShopSell();
    }

    /// <summary>
    /// Each entry prices the owned bait by its own map and bait index, with the current map passed
    /// as the pricing map.
    /// </summary>
    void InitialiseBaitShopSell() {
        GameObject baitSellGameObject = null;
        GameObject baitSellImage = null;
        GameObject baitSellPrice = null;

        Image baitSellActualImage = null;
        Text baitSellActualPrice = null;

        // Confirmation Screen
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        // for each bait the player owns, display Sell-Bait holder/button
        for (int i = 0; i < inventory.baitInInventory.Count; i++) {

            // Deal with 'Bait Panel Scroller' generation //

            // INSTANTIATE GENERIC INVENTORY'S BUTTON - BAIT
            baitSellGameObject = Instantiate(baitSellButton, shopContetPanel.transform.position, Quaternion.identity);

            baitSellGameObject.transform.SetParent(shopContetPanel.transform);
            baitSellGameObject.GetComponent<RectTransform>().localScale = Vector3.one;       // Because when generated and set the parent, sometimes it's sized small

            // Get the image and the text inside the 'BaitSellHolder'
            baitSellImage = baitSellGameObject.transform.Find("BaitImage(Image)").gameObject;
            baitSellPrice = baitSellGameObject.transform.Find("BaitPrice(Text)").gameObject;

            // Create
            baitSellActualImage = baitSellImage.GetComponent<Image>();
            baitSellActualPrice = baitSellPrice.GetComponent<Text>();

            // Setting
            baitSellActualImage.sprite = baitDatabaseSO.GetImageOfABait(inventory.baitInInventory[i].worldMapLocalMapIndex, inventory.baitInInventory[i].baitIndex);
            // The same bait can show a different sell price depending on the map the player is
            // currently on.
            baitSellActualPrice.text = "" + baitDatabaseSO.GetPriceOfABait(inventory.baitInInventory[i].worldMapLocalMapIndex, inventory.baitInInventory[i].baitIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex);
        }
    }
}
