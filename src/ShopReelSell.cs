/*
 * Builds the reel sell list with one button per reel in the inventory. Each button shows the
 * reel's image and a price. The price depends on the reel's own map and index and the map the
 * player is currently on. It builds on every enable, including the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopReelSell : MonoBehaviour
{
    public ReelDatabaseSO reelDatabaseSO;

    public Inventory inventory;

    public GameObject reelSellButton;

    public GameObject shopContetPanel;

    void OnEnable()
    {
        InitialiseReelShopSell();
    }

    void InitialiseReelShopSell()
    {
        GameObject tempReelSellButton = null;
        Image tempReelButtonImage = null;
        Text tempReelPrice = null;

        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        // The loop runs over inventory entries; when the inventory has no reels, nothing is
        // created.
        for (int i = 0; i < inventory.reelInInventory.Count; i++)
        {
            tempReelSellButton = Instantiate(reelSellButton, shopContetPanel.transform.position, Quaternion.identity);
            tempReelSellButton.transform.SetParent(shopContetPanel.transform);
            tempReelSellButton.GetComponent<RectTransform>().localScale = Vector3.one;

            tempReelButtonImage = tempReelSellButton.transform.Find("ReelImage(Image)").GetComponent<Image>();
            tempReelPrice = tempReelSellButton.transform.Find("ReelPrice(Text)").GetComponent<Text>();

            // The sprite uses each entry's own map index rather than map 0.
            tempReelButtonImage.sprite = reelDatabaseSO.GetImageOfAReel(inventory.reelInInventory[i].worldMapLocalMapIndex, inventory.reelInInventory[i].reelIndex);

            // The price depends on GeneralInformationHolder.currentWorldMapLocalMapIndex, so
            // moving to another map can change the value shown.
            tempReelPrice.text = string.Empty + reelDatabaseSO.GetPriceOfAReel(inventory.reelInInventory[i].worldMapLocalMapIndex, inventory.reelInInventory[i].reelIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex);
        }
    }
}
