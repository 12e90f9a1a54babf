/*
 * Builds the license shop list for the current map, with one row for each license the database
 * defines there. Each row shows the license's image, name and price, plus an Owned marker when the
 * inventory holds it. OnEnable rebuilds the list on every activation, including the first. Each
 * row's BuyFishingLicenseButton receives its license index and the shop dialog. After a purchase,
 * that button calls RefreshOwnedStatus here to turn on the marker. Row parts are registered with
 * the animation controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;







public class ShopFishingLicenseBuy : MonoBehaviour
{
    public FishingLicenseDatabaseSO fishingLicenseDatabaseSO;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;

    public GameObject fishingLicenseBuyButton;
    public GameObject shopContentPanel;

    /// <summary>
    /// One Owned(Image) object per row, in database order for the current map. Entry i belongs to
    /// license index i, the same value passed to that row's SetIndexes.
    /// </summary>
    List<GameObject> fishingLicenseBuyOwnedImage;




    void OnEnable()
    {
        InitialiseFishingLicenseShop();
    }





    /// <summary>
    /// Loops over the current map's license count and uses the same i to index the marker list, so
    /// the list must have been built for that same map; a shorter list throws. Markers are only
    /// switched on, never off. For example, with three licenses and a purchase of index 1, marker 1
    /// turns on and the others keep their state.
    /// </summary>
    public void RefreshOwnedStatus()
    {
        for (int i = 0; i < fishingLicenseDatabaseSO.fishingLicensePerWorldMapLocalMap[GeneralInformationHolder.currentWorldMapLocalMapIndex].fishingLicense.Count; i++)
        {
            if (inventory.GetOwnedStatusOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, i))
            {
                fishingLicenseBuyOwnedImage[i].SetActive(true);
            }
        }
    }

    void InitialiseFishingLicenseShop()
    {
        GameObject newFishingLicenseShopPanel = null;

        GameObject fishingLicenseImageButtonObject = null;
        GameObject fishingLicenseNameTextObject = null;
        GameObject fishingLicensePriceTextObject = null;

        Image fishingLicenseImage = null;
        Text fishingLicenseName = null;
        Text fishingLicensePrice = null;

        // Passing true to GetComponentInChildren includes inactive children, so the dialog is
        // found while it is hidden. Shop(Panel) must be active for GameObject.Find.
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);



        // Cleared before each build so marker positions match the new rows.
        fishingLicenseBuyOwnedImage = new List<GameObject>();



        // The row count comes from the database for the current map, not from the inventory, so
        // unowned licenses are listed too.
        for (int i = 0; i < fishingLicenseDatabaseSO.fishingLicensePerWorldMapLocalMap[GeneralInformationHolder.currentWorldMapLocalMapIndex].fishingLicense.Count; i++)
        {
            newFishingLicenseShopPanel = Instantiate(fishingLicenseBuyButton, shopContentPanel.transform.position, Quaternion.identity);
            newFishingLicenseShopPanel.transform.SetParent(shopContentPanel.transform);
            newFishingLicenseShopPanel.GetComponent<RectTransform>().localScale = Vector3.one;
            GameObject newFishingLicenseShopOwnedImage = newFishingLicenseShopPanel.transform.Find("Owned(Image)").gameObject;

            BuyFishingLicenseButton newFishingLicenseShopButton = newFishingLicenseShopPanel.GetComponent<BuyFishingLicenseButton>();

            fishingLicenseImageButtonObject = newFishingLicenseShopPanel.transform.Find("FishingLicenseImage(Image)").gameObject;
            fishingLicenseNameTextObject = newFishingLicenseShopPanel.transform.Find("FishingLicenseName(Text)").gameObject;
            fishingLicensePriceTextObject = newFishingLicenseShopPanel.transform.Find("FishingLicensePrice(Text)").gameObject;

            fishingLicenseImage = fishingLicenseImageButtonObject.GetComponent<Image>();
            fishingLicenseName = fishingLicenseNameTextObject.GetComponent<Text>();
            fishingLicensePrice = fishingLicensePriceTextObject.GetComponent<Text>();



            fishingLicenseImage.sprite = fishingLicenseDatabaseSO.GetImageOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, i);
            fishingLicenseName.text = string.Empty + fishingLicenseDatabaseSO.GetNameOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, i);
            // The current map index is passed twice, as the license's map and as the map where it
            // is sold, just as in the buy check.
            fishingLicensePrice.text = string.Empty + fishingLicenseDatabaseSO.GetPriceOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, i, 
                GeneralInformationHolder.currentWorldMapLocalMapIndex);

            if (inventory.GetOwnedStatusOfAFishingLicense(GeneralInformationHolder.currentWorldMapLocalMapIndex, i))
            {
                newFishingLicenseShopOwnedImage.SetActive(true);
            }
            // Every row's marker is added, owned or not, so RefreshOwnedStatus can index the list
            // by license index.
            fishingLicenseBuyOwnedImage.Add(newFishingLicenseShopOwnedImage);



            // This is the database index within the current map, unlike the inventory panels,
            // which pass inventory positions.
            newFishingLicenseShopButton.SetIndexes(i);
            newFishingLicenseShopButton.SetConfirmationScreen(shopConfirmationScreen);


            uIAnimationController.uIAnimation_Temp.Add(newFishingLicenseShopPanel.GetComponent<UIAnimation>());

            uIAnimationController.uIAnimation_Temp.Add(fishingLicenseImageButtonObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishingLicenseNameTextObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishingLicensePriceTextObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(newFishingLicenseShopOwnedImage.GetComponent<UIAnimation>());
        }
    }
}
