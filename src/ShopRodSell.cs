using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


/// <summary>
/// Fills the shop content panel with one sell button per rod in the inventory, each time this
/// object is enabled.
/// </summary>
public class ShopRodSell : MonoBehaviour
{
    public RodsDatabaseSO rodsDatabaseSO; // the rod database

    public Inventory inventory; // the inventory

    public GameObject rodSellButton; // the buy button prefab
    public GameObject shopContetPanel; // the shop content panel

    private void OnEnable()
    {
        InitialiseRodShopBuy();
    }

    private void InitialiseRodShopBuy()
    {
        GameObject newrodButton = null;

        Image image = null;
        Text text = null;
        BuyRodButton buyRodButton = null;

        // get confirmation screen here
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);


        // Buttons from earlier enables stay under the panel, so enabling the shop again adds
        // another full set of buttons.
        for (int rodIndex = 0; rodIndex < inventory.rodInInventory.Count; rodIndex++)
        {
            newrodButton = Instantiate(rodSellButton, shopContetPanel.transform.position, Quaternion.identity);
            // The button is spawned at the panel's position and then parented, so layout comes
            // from the panel; the scale is reset to one after parenting.
            newrodButton.transform.SetParent(shopContetPanel.transform);
            newrodButton.GetComponent<RectTransform>().localScale = Vector3.one;

            buyRodButton = newrodButton.GetComponent<BuyRodButton>();

            // The prefab must have children named exactly RodImage(Image) and RodPrice(Text); Find
            // returns null otherwise.
            image = newrodButton.transform.Find("RodImage(Image)").GetComponent<Image>();
            text = newrodButton.transform.Find("RodPrice(Text)").GetComponent<Text>();

            image.sprite = rodsDatabaseSO.GetImageOfARod(inventory.rodInInventory[rodIndex].worldMapLocalMapIndex, inventory.rodInInventory[rodIndex].rodIndex);
            // The price lookup also takes the current local map index, so the same rod can show a
            // different price depending on which map the shop is opened from.
            text.text = string.Empty + rodsDatabaseSO.GetPriceOfARod(inventory.rodInInventory[rodIndex].worldMapLocalMapIndex, inventory.rodInInventory[rodIndex].rodIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex);
        }
    }
}
