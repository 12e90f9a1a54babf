/*
 * Builds the bobber buy list from map index 0 of the bobber database, one row per bobber, with
 * image, name and price. A row's owned badge is switched on when Inventory reports that bobber as
 * owned. Each row's BuyBobberButton gets its bobber index and the confirmation screen under
 * Shop(Panel), and its parts are queued in uIAnimation_Temp. Start builds the first list, every
 * later enable builds again, and the badges are kept by index so RefreshOwnedStatus can update
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.SimpleLocalization.Scripts;

public class ShopBobberBuy : MonoBehaviour
{
    public BobberDatabaseSO bobberDatabaseSO;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;

    public GameObject bobberBuyButton;

    public GameObject shopContentPanel;

    /// <summary>
    /// Entry i is the owned badge of bobber i, taken from the latest build.
    /// </summary>
    List<GameObject> bobberBuyOwnedImage;

    /// <summary>
    /// Keeps the first OnEnable, which Unity calls before Start, from building; Start does the
    /// first build.
    /// </summary>
    private bool isStartCalled = false;

    void OnEnable()
    {
        if (isStartCalled)
        {
            InitialiseBobberShop();
        }
    }

    void Start()
    {
        isStartCalled = true;
        InitialiseBobberShop();
    }

    /// <summary>
    /// Badges are only switched on here, never off. The method needs bobberBuyOwnedImage to hold
    /// one entry per bobber, so a build must have run first.
    /// </summary>
    public void RefreshOwnedStatus()
    {
        for (int i = 0; i < bobberDatabaseSO.bobberPerWorldMapLocalMap[0].bobber.Count; i++)
        {
            if (inventory.GetOwnedStatusOfABobber(0, i))
            {
                bobberBuyOwnedImage[i].SetActive(true);
            }
        }
    }

    private void InitialiseBobberShop()
    {
        GameObject newBobber = null;
        GameObject bobberPhotoPanel = null;
        GameObject bobberNamePanel = null;
        GameObject bobberPricePanel = null;
        GameObject bobberOwnedPhoto = null;
        Image bobberImage = null;
        Text bobberName = null;
        Text bobberPrice = null;
        BuyBobberButton buyBobberButton;

        // Passing true lets GetComponentInChildren find the confirmation screen even while it is
        // inactive.
        ShopConfirmationScreen tempScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);

        // Recreated on each build, so RefreshOwnedStatus reaches only the newest rows.
        bobberBuyOwnedImage = new List<GameObject>();

        for (int index = 0; index < bobberDatabaseSO.bobberPerWorldMapLocalMap[0].bobber.Count; index++)
        {
            newBobber = Instantiate(bobberBuyButton, shopContentPanel.transform.position, Quaternion.identity);

            newBobber.transform.SetParent(shopContentPanel.transform);

            newBobber.GetComponent<RectTransform>().localScale = Vector3.one;

            buyBobberButton = newBobber.GetComponent<BuyBobberButton>();
            bobberPhotoPanel = newBobber.transform.Find("BobberImage(Image)").gameObject;
            bobberNamePanel = newBobber.transform.Find("BobberName(Text)").gameObject;
            bobberPricePanel = newBobber.transform.Find("BobberPrice(Text)").gameObject;

            bobberImage = bobberPhotoPanel.GetComponent<Image>();
            bobberName = bobberNamePanel.GetComponent<Text>();
            bobberPrice = bobberPricePanel.GetComponent<Text>();

            bobberImage.sprite = bobberDatabaseSO.GetImageOfABobber(0, index);
            bobberName.text = "" + bobberDatabaseSO.GetNameOfABobber(0, index);

            // Map index 0 is passed both as the bobber's map and as the pricing map.
            bobberPrice.text = "" + bobberDatabaseSO.GetPriceOfABobber(0, index, 0);

            // Only the first bobber's price text is hidden.
            if (index == 0)
            {
                bobberPricePanel.SetActive(false);
            }


            bobberOwnedPhoto = newBobber.transform.Find("Owned(Image)").gameObject;

            if (inventory.GetOwnedStatusOfABobber(0, index))
            {
                bobberOwnedPhoto.SetActive(true);
            }

            // Added for every bobber, owned or not, so the list position stays equal to the bobber
            // index.
            bobberBuyOwnedImage.Add(bobberOwnedPhoto);


            buyBobberButton.SetIndexes(index);
            buyBobberButton.SetConfirmationScreen(tempScreen);

            uIAnimationController.uIAnimation_Temp.Add(newBobber.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(bobberPhotoPanel.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(bobberName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(bobberPrice.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(bobberOwnedPhoto.GetComponent<UIAnimation>());
        }
    }
}
