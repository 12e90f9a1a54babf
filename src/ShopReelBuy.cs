/*
 * Builds the reel shop from the database's map-0 reel list, so every reel is listed whether owned
 * or not. Each button gets its database index and the shared shop confirmation dialog. A purchase
 * through BuyReelButton calls RefreshOwnedStatus here to show the new owned marker. Start performs
 * the first build and each later enable rebuilds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopReelBuy : MonoBehaviour
{
    public ReelDatabaseSO reelDatabaseSO;

    public Inventory inventory;

    public UIAnimationController uIAnimationController;

    public GameObject reelBuyButton;

    public GameObject shopContentPanel;

    /// <summary>
    /// Parallel to the database's map-0 reel list: entry i is reel i's owned marker.
    /// </summary>
    List<GameObject> reelBuyOwnedImage;

    /// <summary>
    /// This prevents a build in the first OnEnable, which Unity runs before Start.
    /// </summary>
    bool isStartCalled;

    void OnEnable()
    {
        if (isStartCalled)
        {
            InitialiseReelShop();
        }
    }

    void Start()
    {
        isStartCalled = true;
        InitialiseReelShop();
    }

    /// <summary>
    /// This is called by BuyReelButton after a purchase. It only turns markers on, by database
    /// index. If the database list were longer than at build time, the marker lookup would throw.
    /// </summary>
    public void RefreshOwnedStatus()
    {
        for (int i = 0; i < reelDatabaseSO.reelPerWorldMapLocalMap[0].reel.Count; i++)
        {
            if (inventory.GetOwnedStatusOfAReel(0, i))
            {
                reelBuyOwnedImage[i].SetActive(true);
            }
        }
    }

    void InitialiseReelShop()
    {
        GameObject tempReelBuyButton = null;
        GameObject tempReelImage = null;
        GameObject tempReelName = null;
        GameObject tempReelPrice = null;
        Image tempReelButtonImage = null;
        Text tempReelNameText = null;
        Text tempReelPriceText = null;
        GameObject tempReelOwnedImage;

        BuyReelButton tempBuyReelButton;

        // This dialog is found under the active Shop(Panel) even if the dialog itself is inactive,
        // and it is shared by all the reel buttons.
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        reelBuyOwnedImage = new List<GameObject>();

        // i runs over database reels in map 0, so it is the same index that BuyReelButton uses for
        // ownership and price.
        for (int i = 0; i < reelDatabaseSO.reelPerWorldMapLocalMap[0].reel.Count; i++)
        {
            tempReelBuyButton = Instantiate(reelBuyButton, shopContentPanel.transform.position, Quaternion.identity);
            tempReelBuyButton.transform.SetParent(shopContentPanel.transform);
            tempReelBuyButton.GetComponent<RectTransform>().localScale = Vector3.one;

            tempBuyReelButton = tempReelBuyButton.GetComponent<BuyReelButton>();

            tempReelImage = tempReelBuyButton.transform.Find("ReelImage(Image)").gameObject;
            tempReelName = tempReelBuyButton.transform.Find("ReelName(Text)").gameObject;
            tempReelPrice = tempReelBuyButton.transform.Find("ReelPrice(Text)").gameObject;

            tempReelButtonImage = tempReelImage.GetComponent<Image>();

            tempReelNameText = tempReelName.GetComponent<Text>();

            tempReelPriceText = tempReelPrice.GetComponent<Text>();

            tempReelButtonImage.sprite = reelDatabaseSO.GetImageOfAReel(0, i);

            tempReelNameText.text = string.Empty + reelDatabaseSO.GetNameOfAReel(0, i);

            // The third argument is 0; the sell list passes the current map index instead.
            tempReelPriceText.text = string.Empty + reelDatabaseSO.GetPriceOfAReel(0, i, 0);

            // The first reel's price label is switched off.
            if (i == 0)
            {
                tempReelPrice.SetActive(false);
            }

            tempReelOwnedImage = tempReelBuyButton.transform.Find("Owned(Image)").gameObject;

            // Markers are only switched on here; otherwise the prefab's default state remains.
            if (inventory.GetOwnedStatusOfAReel(0, i))
            {
                tempReelOwnedImage.SetActive(true);
            }

            // The marker is added whether it is hidden or not, so list positions match database
            // indices.
            reelBuyOwnedImage.Add(tempReelOwnedImage);

            tempBuyReelButton.SetIndexes(i);
            tempBuyReelButton.SetConfirmationScreen(shopConfirmationScreen);

            // Five animation components are queued per entry.
            uIAnimationController.uIAnimation_Temp.Add(tempReelBuyButton.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempReelImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempReelName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempReelPrice.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempReelOwnedImage.GetComponent<UIAnimation>());
        }
    }
}
