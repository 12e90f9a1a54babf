/*
 * Builds one panel per owned fishing license in the sell content panel and rebuilds on every
 * activation through OnEnable. Each panel shows the license image and a price looked up with the
 * license's own map and the current map. The prefab must contain FishingLicenseImage(Image),
 * FishingLicensePrice(Text) and Owned(Image) children.
 */
using UnityEngine;
using UnityEngine.UI;







public class ShopFishingLicenseSell : MonoBehaviour
{
    public FishingLicenseDatabaseSO fishingLicenseDatabaseSO;
    public Inventory inventory;

    public GameObject fishPanel;
    public GameObject shopContentPanel;




    void OnEnable()
    {
        InitializeShop();
    }





    void InitializeShop()
    {
        GameObject newFishingLicensePanel = null;

        Image newFishingLicenseImage = null;
        Text newFishingLicensePrice = null;
        GameObject newFishingLicenseOwnedImage = null;

        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);


        // Entries come from the inventory, not the database, so only owned licenses appear, and an
        // empty inventory gives no panels.
        for (int i = 0; i < inventory.fishingLicenseInInventory.Count; i++)
        {
            newFishingLicensePanel = Instantiate(fishPanel, shopContentPanel.transform.position, Quaternion.identity);
            newFishingLicensePanel.transform.SetParent(shopContentPanel.transform);
            newFishingLicensePanel.GetComponent<RectTransform>().localScale = Vector3.one;

            newFishingLicenseImage = newFishingLicensePanel.transform.Find("FishingLicenseImage(Image)").GetComponent<Image>();
            newFishingLicensePrice = newFishingLicensePanel.transform.Find("FishingLicensePrice(Text)").GetComponent<Text>();
            newFishingLicenseOwnedImage = newFishingLicensePanel.transform.Find("Owned(Image)").gameObject;



            newFishingLicenseImage.sprite = fishingLicenseDatabaseSO.GetImageOfAFishingLicense(inventory.fishingLicenseInInventory[i].worldMapLocalMapIndex,
                inventory.fishingLicenseInInventory[i].fishingLicenseIndex);
            // The price uses the map stored with the license plus currentWorldMapLocalMapIndex,
            // the same two-map lookup the buy shop uses.
            newFishingLicensePrice.text = string.Empty + fishingLicenseDatabaseSO.GetPriceOfAFishingLicense(inventory.fishingLicenseInInventory[i].worldMapLocalMapIndex,
                inventory.fishingLicenseInInventory[i].fishingLicenseIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex);
        }
    }
}
