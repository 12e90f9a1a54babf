/*
 * Builds the fishing-line sell list with one button per line in the inventory. Each button shows
 * the line's image and a price. The price is computed from the line's own map and index and the
 * map the player is currently on. Every enable builds, including the first, with no Start guard.
 * These buttons are given no index or dialog here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopFishingLineSell : MonoBehaviour
{
    public FishingLineDatabaseSO fishingLineDatabaseSO;

    public Inventory inventory;

    public GameObject fishingLineSellButton;

    public GameObject shopContetPanel;

    void OnEnable()
    {
        InitialiseFishingLineShopSell();
    }

    void InitialiseFishingLineShopSell()
    {
        GameObject tempFishingLineSellButton = null;
        Image tempFishingLineButtonImage = null;
        Text tempFishingLinePrice = null;

        // GameObject.Find requires Shop(Panel) to be active. The true argument also searches
        // inactive children.
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        // The loop runs over inventory entries, so an empty inventory creates no buttons.
        for (int i = 0; i < inventory.fishingLineInInventory.Count; i++)
        {
            tempFishingLineSellButton = Instantiate(fishingLineSellButton, shopContetPanel.transform.position, Quaternion.identity);
            tempFishingLineSellButton.transform.SetParent(shopContetPanel.transform);
            tempFishingLineSellButton.GetComponent<RectTransform>().localScale = Vector3.one;

            tempFishingLineButtonImage = tempFishingLineSellButton.transform.Find("FishingLineImage(Image)").GetComponent<Image>();
            tempFishingLinePrice = tempFishingLineSellButton.transform.Find("FishingLinePrice(Text)").GetComponent<Text>();

            tempFishingLineButtonImage.sprite = fishingLineDatabaseSO.GetImageOfAFishingLine(inventory.fishingLineInInventory[i].worldMapLocalMapIndex, inventory.fishingLineInInventory[i].fishingLineIndex);

            // The third argument is GeneralInformationHolder.currentWorldMapLocalMapIndex, so the
            // same line can show a different price on a different map. The buy screens always pass
            // 0.
            tempFishingLinePrice.text = string.Empty + fishingLineDatabaseSO.GetPriceOfAFishingLine(inventory.fishingLineInInventory[i].worldMapLocalMapIndex, inventory.fishingLineInInventory[i].fishingLineIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex);
        }
    }
}
