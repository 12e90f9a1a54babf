/*
 * Fills the shop's sell panel with one row per entry in Inventory.bobberInInventory each time the
 * panel is enabled. Each row shows the bobber's image for its own map index. Its price comes from
 * the database, which also takes the current map index from GeneralInformationHolder.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.SimpleLocalization.Scripts;

public class ShopBobberSell : MonoBehaviour
{
    public BobberDatabaseSO bobberDatabaseSO;
    public Inventory inventory;

    public GameObject bobberSellButton;

    public GameObject shopContetPanel;

    void OnEnable()
    {
        InitialiseBobberShopSell();
    }

    private void InitialiseBobberShopSell()
    {
        GameObject newBobber = null;
        GameObject bobberPhotoPanel = null;
        GameObject bobberPricePanel = null;
        Image bobberImage = null;
        Text bobberPrice = null;

        ShopConfirmationScreen tempScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);
        for (int i = 0; i < inventory.bobberInInventory.Count; i++)
        {
            newBobber = Instantiate(bobberSellButton, shopContetPanel.transform.position, Quaternion.identity);

            newBobber.transform.SetParent(shopContetPanel.transform);

            // Reset after SetParent so the row keeps unit local scale under the content panel.
            newBobber.GetComponent<RectTransform>().localScale = Vector3.one;

            bobberPhotoPanel = newBobber.transform.Find("BobberImage(Image)").gameObject;
            bobberPricePanel = newBobber.transform.Find("BobberPrice(Text)").gameObject;

            bobberImage = bobberPhotoPanel.GetComponent<Image>();
            bobberPrice = bobberPricePanel.GetComponent<Text>();

            bobberImage.sprite = bobberDatabaseSO.GetImageOfABobber(inventory.bobberInInventory[i].worldMapLocalMapIndex, inventory.bobberInInventory[i].bobberIndex);
            // The price depends on both the bobber's origin map and the current map, so the same
            // bobber can show different prices on different maps.
            bobberPrice.text = "" + bobberDatabaseSO.GetPriceOfABobber(inventory.bobberInInventory[i].worldMapLocalMapIndex, inventory.bobberInInventory[i].bobberIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex);

        }
    }
}
