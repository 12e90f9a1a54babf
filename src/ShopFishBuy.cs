/*
 * Builds and refreshes the fish buy shop for the map index in GeneralInformationHolder. Each
 * enable walks that map's five rarity lists in a fixed order, common to legendary.
 * SetupFishPerShopPanel makes one row per fish and appends its price and weight Text to prices and
 * ownedAmountText, giving each row a flat index. RefreshOwnedAmount and RefreshPrices walk in the
 * same order to reach those texts again, so list order and lengths must stay in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.SimpleLocalization.Scripts;

public class ShopFishBuy : MonoBehaviour
{
    public FishDatabaseSO fishData;
    public Inventory inventory;
    public ShopMain shopMain;

    public GameObject fishBuyButton;

    public GameObject shopContentPanel;

    /// <summary>
    /// Owned-weight labels in flat row order, started empty on every build.
    /// </summary>
    List<Text> ownedAmountText;

    /// <summary>
    /// Price labels, in the same flat order as ownedAmountText.
    /// </summary>
    List<Text> prices;

    /// <summary>
    /// Runs on every activation, the first included, and builds the rows anew each time.
    /// </summary>
    void OnEnable()
    {
        InitializeShopPerLocalMapIndexes();
    }

    /// <summary>
    /// Rewrites each price label from ShopMain.GetPriceOfAFish, walking the top-level rarity lists
    /// of fishData in the fixed rarity order.
    /// </summary>
    private void RefreshPrices()
    {
        

        // Starts at -1 so the first increment gives 0. With 3 common and 2 uncommon fish, commons
        // fill slots 0 to 2 and uncommons 3 to 4.
        int index = -1;

        // A null rarity list is skipped and uses no flat slots.
        if (fishData.common != null)
        {
            for (int i = 0; i < fishData.common.Count; i++)
            {
                index++;
                // ShopMain gets only the rarity and the index-in-type; no map index is passed.
                prices[index].text = "" + shopMain.GetPriceOfAFish((int)FishType.Common, i);
            }
        }


        if (fishData.uncommon != null)
        {
            for (int i = 0; i < fishData.uncommon.Count; i++)
            {
                index++;
                prices[index].text = "" + shopMain.GetPriceOfAFish((int)FishType.Uncommon, i);
            }
        }


        if (fishData.rare != null)
        {
            for (int i = 0; i < fishData.rare.Count; i++)
            {
                index++;
                prices[index].text = "" + shopMain.GetPriceOfAFish((int)FishType.Rare, i);
            }
        }


        if (fishData.epic != null)
        {
            for (int i = 0; i < fishData.epic.Count; i++)
            {
                index++;
                prices[index].text = "" + shopMain.GetPriceOfAFish((int)FishType.Epic, i);
            }
        }


        if (fishData.legendary != null)
        {
            for (int i = 0; i < fishData.legendary.Count; i++)
            {
                index++;
                prices[index].text = "" + shopMain.GetPriceOfAFish((int)FishType.Legendary, i);
            }
        }

    }

    /// <summary>
    /// Refreshes owned weights using the same flat indexing and the same map index as the panels.
    /// </summary>
    public void RefreshOwnedAmount()
    {
        
        // Example: with 2 common fish, the first uncommon fish lands in slot 2.
        int fishIndex = -1;
        int localMapIndex = GeneralInformationHolder.currentWorldMapLocalMapIndex;

        if (inventory.fishInInventory != null)
        {
            // When this map has a common list, its other four rarity lists must also be non-null,
            // because their loops read Count directly.
            if (fishData.fishPerLocalMap[localMapIndex].common != null)
            {
                for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].common.Count; i++)
                {
                    fishIndex++;
                    // Exists and FindIndex use the same predicate. The first entry that matches
                    // map, rarity and index-in-type supplies the weight, written without
                    // formatting.
                    if (inventory.fishInInventory.Exists(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Common && x.fishIndexInType == i))
                    {

                        ownedAmountText[fishIndex].text = "" + inventory.fishInInventory[inventory.fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Common && x.fishIndexInType == i)].amountOwned;

                    }
                    else
                    {
                        // A fish not in the inventory shows 0.
                        ownedAmountText[fishIndex].text = "0";
                    }
                }

                // Continues the flat index where the commons stopped, as the build does.
                for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].uncommon.Count; i++)
                {
                    fishIndex++;
                    if (inventory.fishInInventory.Exists(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Uncommon && x.fishIndexInType == i))
                    {

                        ownedAmountText[fishIndex].text = "" + inventory.fishInInventory[inventory.fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Uncommon && x.fishIndexInType == i)].amountOwned;

                    }
                    else
                    {
                        ownedAmountText[fishIndex].text = "0";
                    }
                }

                for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].rare.Count; i++)
                {
                    fishIndex++;
                    if (inventory.fishInInventory.Exists(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Rare && x.fishIndexInType == i))
                    {

                        ownedAmountText[fishIndex].text = "" + inventory.fishInInventory[inventory.fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Rare && x.fishIndexInType == i)].amountOwned;

                    }
                    else
                    {
                        ownedAmountText[fishIndex].text = "0";
                    }
                }

                for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].epic.Count; i++)
                {
                    fishIndex++;
                    if (inventory.fishInInventory.Exists(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Epic && x.fishIndexInType == i))
                    {

                        ownedAmountText[fishIndex].text = "" + inventory.fishInInventory[inventory.fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Epic && x.fishIndexInType == i)].amountOwned;

                    }
                    else
                    {
                        ownedAmountText[fishIndex].text = "0";
                    }
                }

                for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].legendary.Count; i++)
                {
                    fishIndex++;
                    if (inventory.fishInInventory.Exists(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Legendary && x.fishIndexInType == i))
                    {

                        ownedAmountText[fishIndex].text = "" + inventory.fishInInventory[inventory.fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == (int)FishType.Legendary && x.fishIndexInType == i)].amountOwned;

                    }
                    else
                    {
                        ownedAmountText[fishIndex].text = "0";
                    }
                }
            }
            else
            {
                // With no common list for this map, every label built is reset to 0.
                for (int i = 0; i < ownedAmountText.Count; i++)
                {
                    ownedAmountText[i].text = "0";
                }
            }
        }
    }

    private void InitializeShopPerLocalMapIndexes()
    {
        // These null placeholders are handed to SetupFishPerShopPanel, which assigns its own
        // parameter copies. Because they are passed by value, these locals stay null.
        GameObject newFishPanel = null;
        Image fishTypeOutline = null;
        Image fishImage = null;
        Text fishPrice = null;
        Text fishOwnedAmount = null;
        BuyFishButton buyFishButton = null;

        // Found even while inactive, and shared by every row built in this pass.
        ShopConfirmationScreen shopConfirmationScreen = GameObject.Find("Shop(Panel)").transform.GetComponentInChildren<ShopConfirmationScreen>(true);
        ownedAmountText = new List<Text>();

        prices = new List<Text>();

        List<FishInInventory> tempFishInventory = null;

        // Index into fishPerLocalMap; it must be in range for that list.
        int localMapIndex = GeneralInformationHolder.currentWorldMapLocalMapIndex;


        // Each rarity block is skipped when its list is null. The Color argument sets the row
        // outline: gray, green, blue, magenta and yellow, common to legendary.
        if (fishData.fishPerLocalMap[localMapIndex].common != null)
        {
            for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].common.Count; i++)
            {
                SetupFishPerShopPanel((int)FishType.Common, i, tempFishInventory, buyFishButton, shopConfirmationScreen, newFishPanel, fishTypeOutline, fishImage, fishPrice, fishOwnedAmount, Color.gray);
            }
        }
        if (fishData.fishPerLocalMap[localMapIndex].uncommon != null)
        {
            for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].uncommon.Count; i++)
            {
                SetupFishPerShopPanel((int)FishType.Uncommon, i, tempFishInventory, buyFishButton, shopConfirmationScreen, newFishPanel, fishTypeOutline, fishImage, fishPrice, fishOwnedAmount, Color.green);
            }
        }
        if (fishData.fishPerLocalMap[localMapIndex].rare != null)
        {
            for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].rare.Count; i++)
            {
                SetupFishPerShopPanel((int)FishType.Rare, i, tempFishInventory, buyFishButton, shopConfirmationScreen, newFishPanel, fishTypeOutline, fishImage, fishPrice, fishOwnedAmount, Color.blue);
            }
        }
        if (fishData.fishPerLocalMap[localMapIndex].epic != null)
        {
            for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].epic.Count; i++)
            {
                SetupFishPerShopPanel((int)FishType.Epic, i, tempFishInventory, buyFishButton, shopConfirmationScreen, newFishPanel, fishTypeOutline, fishImage, fishPrice, fishOwnedAmount, Color.magenta);
            }
        }
        if (fishData.fishPerLocalMap[localMapIndex].legendary != null)
        {
            for (int i = 0; i < fishData.fishPerLocalMap[localMapIndex].legendary.Count; i++)
            {
                SetupFishPerShopPanel((int)FishType.Legendary, i, tempFishInventory, buyFishButton, shopConfirmationScreen, newFishPanel, fishTypeOutline, fishImage, fishPrice, fishOwnedAmount, Color.yellow);
            }
        }

    }


    /// <summary>
    /// Creates one row and appends its price and weight texts to the flat lists. Calls must come in
    /// the same rarity and index order that the refresh methods walk.
    /// </summary>
    private void SetupFishPerShopPanel(int fishType, int i, List<FishInInventory> tempFishInventory, BuyFishButton buyFishButton, ShopConfirmationScreen shopConfirmationScreen,
        GameObject newFishPanel, Image fishTypeOutline, Image fishImage, Text fishPrice, Text fishOwnedAmount, Color outlineColor)
    {
        newFishPanel = Instantiate(fishBuyButton, shopContentPanel.transform.position, Quaternion.identity);

        newFishPanel.transform.SetParent(shopContentPanel.transform);

        newFishPanel.GetComponent<RectTransform>().localScale = Vector3.one;
        buyFishButton = newFishPanel.GetComponent<BuyFishButton>();

        fishTypeOutline = newFishPanel.transform.Find("FishTypeOutline(Image)").GetComponent<Image>();
        fishImage = newFishPanel.transform.Find("Fish(Image)").GetComponent<Image>();
        fishPrice = newFishPanel.transform.Find("FishPrice(Text)").GetComponent<Text>();
        fishOwnedAmount = newFishPanel.transform.Find("FishOwnedAmount(Text)").GetComponent<Text>();

        // Appended before any text is set; the position of this add is the row's flat index.
        ownedAmountText.Add(fishOwnedAmount);
        prices.Add(fishPrice);

        fishImage.sprite = fishData.GetImageOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, i);


        // The current map index is passed both as the fish's map and as the pricing map.
        fishPrice.text = "" + fishData.GetPriceOfAFish(GeneralInformationHolder.currentWorldMapLocalMapIndex, fishType, i, GeneralInformationHolder.currentWorldMapLocalMapIndex);

        // The button gets rarity and index-in-type only; it reads the map from
        // GeneralInformationHolder itself when pricing.
        buyFishButton.SetIndexes(fishType, i);
        buyFishButton.SetConfirmationScreen(shopConfirmationScreen);

        
        fishTypeOutline.color = outlineColor;

        // Copied into a local for the predicates below.
        int localMapIndex = GeneralInformationHolder.currentWorldMapLocalMapIndex;
        // Shows the weight of the first inventory entry matching this map, rarity and index, or 0
        // when none matches.
        if (inventory.fishInInventory.Exists(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == fishType && x.fishIndexInType == i))
        {

            fishOwnedAmount.text = "" + inventory.fishInInventory[inventory.fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == localMapIndex && x.fishType == fishType && x.fishIndexInType == i)].amountOwned;
            
        }
        else
        {
            fishOwnedAmount.text = "0";
        }
    }

}
