/*
 * Builds the rod shop from the database's map-0 rod list, so every rod appears with its image,
 * name and map-0 price. An owned marker shows where the inventory reports ownership. Each button
 * gets its database index and the shared confirmation dialog. BuyRodButton calls
 * RefreshOwnedStatus after a purchase. The build runs on every enable, first included, since there
 * is no Start guard.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopRodBuy : MonoBehaviour
{
    public RodsDatabaseSO rodsDatabaseSO;

    public Inventory inventory;

    public ShopMain shopMain;

    public UIAnimationController uIAnimationController;

    public GameObject rodBuyButton;

    public GameObject shopContetPanel;

    /// <summary>
    /// Index i holds the owned marker of database rod i in map 0. The list is recreated on each
    /// build.
    /// </summary>
    List<GameObject> rodBuyOwnedImage;

    /// <summary>
    /// With no Start guard, an object active at load builds here before any Start method runs, so
    /// Inventory must already report ownership by then.
    /// </summary>
    void OnEnable()
    {
        InitialiseRodShopBuy();
    }

    /// <summary>
    /// BuyRodButton calls this after AddRod. Markers are only switched on, by database index.
    /// </summary>
    public void RefreshOwnedStatus()
    {
        for (int i = 0; i < rodsDatabaseSO.rodPerWorldMapLocalMap[0].rod.Count; i++)
        {
            if (inventory.GetOwnedStatusOfARod(0, i))
            {
                rodBuyOwnedImage[i].SetActive(true);
            }
        }
    }

    void InitialiseRodShopBuy()
    {
        GameObject tempRodBuyButton = null;
        GameObject tempRodImage = null;
        GameObject tempRodName = null;
        GameObject tempRodPrice = null;
        Image tempRodButtonImage = null;
        Text tempRodNameText = null;
        Text tempRodPriceText = null;
        GameObject tempRodOwnedImage;

        BuyRodButton tempBuyRodButton;

        // Shop(Panel) must be active for Find. The true argument finds the dialog even while it is
        // hidden.
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        rodBuyOwnedImage = new List<GameObject>();

        // i is a database rod index in map 0, matching what BuyRodButton uses for its ownership
        // and price checks.
        for (int i = 0; i < rodsDatabaseSO.rodPerWorldMapLocalMap[0].rod.Count; i++)
        {
            tempRodBuyButton = Instantiate(rodBuyButton, shopContetPanel.transform.position, Quaternion.identity);
            tempRodBuyButton.transform.SetParent(shopContetPanel.transform);
            // The local scale is reset because reparenting keeps world scale.
            tempRodBuyButton.GetComponent<RectTransform>().localScale = Vector3.one;

            tempBuyRodButton = tempRodBuyButton.GetComponent<BuyRodButton>();

            tempRodImage = tempRodBuyButton.transform.Find("RodImage(Image)").gameObject;
            tempRodName = tempRodBuyButton.transform.Find("RodName(Text)").gameObject;
            tempRodPrice = tempRodBuyButton.transform.Find("RodPrice(Text)").gameObject;

            tempRodButtonImage = tempRodImage.GetComponent<Image>();

            tempRodNameText = tempRodName.GetComponent<Text>();

            tempRodPriceText = tempRodPrice.GetComponent<Text>();

            tempRodButtonImage.sprite = rodsDatabaseSO.GetImageOfARod(0, i);

            tempRodNameText.text = string.Empty + rodsDatabaseSO.GetNameOfARod(0, i);

            // The third argument is 0 here.
            tempRodPriceText.text = string.Empty + rodsDatabaseSO.GetPriceOfARod(0, i, 0);

            // The first rod's price label is hidden.
            if (i == 0)
            {
                tempRodPrice.SetActive(false);
            }

            tempRodOwnedImage = tempRodBuyButton.transform.Find("Owned(Image)").gameObject;

            // Markers are only turned on; unowned rods keep the prefab's default state.
            if (inventory.GetOwnedStatusOfARod(0, i))
            {
                tempRodOwnedImage.SetActive(true);
            }

            // Every marker is added, shown or not, so list positions equal database indices.
            rodBuyOwnedImage.Add(tempRodOwnedImage);

            tempBuyRodButton.SetIndexes(i);
            tempBuyRodButton.SetConfirmationScreen(shopConfirmationScreen);

            // Five animation components per entry are queued in a fixed order.
            uIAnimationController.uIAnimation_Temp.Add(tempRodBuyButton.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempRodImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempRodName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempRodPrice.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempRodOwnedImage.GetComponent<UIAnimation>());
        }
    }
}
