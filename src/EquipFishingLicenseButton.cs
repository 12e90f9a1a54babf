/*
 * Shows the details of one owned fishing license in the inventory dialog, with a CLOSE button and
 * no action to run. The stored index is a position in the inventory's license list, not a database
 * index. The inventory turns that position into the license's map index and license index before
 * each database lookup. The inventory panel sets the index and the dialog right after it creates
 * the row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;







public class EquipFishingLicenseButton : MonoBehaviour
{
    public FishingLicenseDatabaseSO fishingLicenseDatabaseSO;

    Inventory inventory;

    InventoryFishingLicense inventoryFishingLicense;

    InventoryConfirmationScreen inventoryConfirmationScreen;

    /// <summary>
    /// Position in inventory.fishingLicenseInInventory, as passed by InventoryFishingLicense.
    /// </summary>
    int fishingLicenseIndex;





    void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        inventoryFishingLicense = GameObject.Find("FishingLicenseAndBoatsInventoryContent(Panel)").GetComponent<InventoryFishingLicense>();
    }





    public void SetIndexes(int newFishingLicenseIndex)
    {
        fishingLicenseIndex = newFishingLicenseIndex;
    }

    public void SetConfirmationScreen(InventoryConfirmationScreen newInventoryConfirmationScreen)
    {
        inventoryConfirmationScreen = newInventoryConfirmationScreen;
    }





    /// <summary>
    /// The two inventory conversions are repeated for the name, the description and the image. The
    /// action passed is null, so the dialog has nothing to run.
    /// </summary>
    public void InitializeConfirmationScreen()
    {
        inventoryConfirmationScreen.SetupScreen(
            "CLOSE",
            fishingLicenseDatabaseSO.GetNameOfAFishingLicense(inventory.GetWorldMapLocalMapIndexOfAFishingLicense(fishingLicenseIndex), 
            inventory.GetFishingLicenseIndexOfAFishingLicense(fishingLicenseIndex)),
            fishingLicenseDatabaseSO.GetDescription(inventory.GetWorldMapLocalMapIndexOfAFishingLicense(fishingLicenseIndex), 
            inventory.GetFishingLicenseIndexOfAFishingLicense(fishingLicenseIndex)),
            fishingLicenseDatabaseSO.GetImageOfAFishingLicense(inventory.GetWorldMapLocalMapIndexOfAFishingLicense(fishingLicenseIndex), 
            inventory.GetFishingLicenseIndexOfAFishingLicense(fishingLicenseIndex)),
            false,
            string.Empty,
            null);
    }
}
