/*
 * Each time this component is enabled, it builds one sell button per rod in the inventory under
 * the shop content panel, filling each with the rod's image and price.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class ShopRodSell : MonoBehaviour
{
    public RodsDatabaseSO rodsDatabaseSO; // the rod database

    public Inventory inventory; // the inventory

    public GameObject rodSellButton; // the buy button prefab
    public GameObject shopContetPanel; // the shop content panel

    private void OnEnable()
    {
        InitialiseRodShopSell();
    }

    private void InitialiseRodShopSell()
    {
        GameObject newRodButton = null;

        Image image = null;
        Text text = null;

        // get confirmation screen here
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);


        for (int i = 0; i < inventory.rodInInventory.Count; i++)
        {
            newRodButton = Instantiate(rodSellButton, shopContetPanel.transform.position, Quaternion.identity);
            newRodButton.transform.SetParent(shopContetPanel.transform);
            // SetParent keeps the world transform by default, which can change the button's scale
            // under the canvas, so the local scale is reset to one.
            newRodButton.GetComponent<RectTransform>().localScale = Vector3.one;

            // The prefab must have children with exactly these names, or Find returns null and
            // GetComponent throws.
            image = newRodButton.transform.Find("RodImage(Image)").GetComponent<Image>();
            text = newRodButton.transform.Find("RodPrice(Text)").GetComponent<Text>();

            image.sprite = rodsDatabaseSO.GetImageOfARod(inventory.rodInInventory[i].worldMapLocalMapIndex, inventory.rodInInventory[i].rodIndex);
            // The price lookup takes the rod's own island and rod index plus the island currently
            // open; concatenating with string.Empty turns the int into text.
            text.text = string.Empty + rodsDatabaseSO.GetPriceOfARod(inventory.rodInInventory[i].worldMapLocalMapIndex, inventory.rodInInventory[i].rodIndex, GeneralInformationHolder.currentWorldMapLocalMapIndex);
        }
    }
}
