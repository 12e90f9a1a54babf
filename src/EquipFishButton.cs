/*
 * Holds one fish's position in Inventory.fishInInventory, which InventoryFish sets when it builds
 * the row. On a click it fills the inventory confirmation screen with that fish's name, owned
 * weight, image and rarity label. Every Inventory lookup here goes through that position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.SimpleLocalization.Scripts;


public class EquipFishButton : MonoBehaviour
{
    public FishDatabaseSO fishDatabaseSO;

    private Inventory inventory;

    private InventoryFish inventoryFish;

    private InventoryConfirmationScreen inventoryConfirmationScreen;

    int fishIndex;

    private void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        inventoryFish = GameObject.Find("FishInventoryContent(Panel)").GetComponent<InventoryFish>();
    }


    public void SetIndexes(int newFishIndex)
    {
        fishIndex = newFishIndex;
    }

    public void SetConfirmationScreen(InventoryConfirmationScreen newInventoryConfirmationScreen)
    {
        inventoryConfirmationScreen = newInventoryConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        // The label stays empty if the rarity matches none of the five cases, and the empty label
        // is then passed on.
        string rarityText = string.Empty;

        switch (inventory.GetFishTypeOfAFish(fishIndex))
        {
            case (int)FishType.Common:
                rarityText = "Common";
                break;
            case (int)FishType.Uncommon:
                rarityText = "Uncommon";
                break;
            case (int)FishType.Rare:
                rarityText = "Rare";
                break;
            case (int)FishType.Epic:
                rarityText = "Epic";
                break;
            case (int)FishType.Legendary:
                rarityText = "Legendary";
                break;
        }

        // Map index, rarity and index-in-type are re-read from Inventory for each lookup. The
        // weight gets one decimal and a Kg suffix, so 2.5 shows as "2.5Kg" and 3 as "3.0Kg".
        inventoryConfirmationScreen.SetupScreen("CLOSE", fishDatabaseSO.GetNameOfAFish(inventory.GetWorldMapLocalMapIndexOfAFish(fishIndex), inventory.GetFishTypeOfAFish(fishIndex), 
            inventory.GetIndexInTypeOfAFish(fishIndex)), inventory.GetOwnedAmountOfAFish(inventory.GetWorldMapLocalMapIndexOfAFish(fishIndex), inventory.GetFishTypeOfAFish(fishIndex),   
            inventory.GetIndexInTypeOfAFish(fishIndex)).ToString("F1") + "Kg", fishDatabaseSO.GetImageOfAFish(inventory.GetWorldMapLocalMapIndexOfAFish(fishIndex), inventory.GetFishTypeOfAFish(fishIndex),       
            inventory.GetIndexInTypeOfAFish(fishIndex)), true, rarityText, null);

    }
}
