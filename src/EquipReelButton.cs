/*
 * Runs one entry in the reel inventory list. Its index is the entry's position in the inventory's
 * reel list, not a database index. Opening the dialog converts that position to a database index
 * for the name, description and image. Equipping tells the inventory, then swaps the visible
 * equipped marker in the owning list.
 */
using UnityEngine;

public class EquipReelButton : MonoBehaviour
{
    public ReelDatabaseSO reelDatabaseSO;

    Inventory inventory;

    InventoryReel inventoryReel;

    InventoryConfirmationScreen inventoryConfirmationScreen;

    int reelIndex;

    void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();

        inventoryReel = GameObject.Find("AccessoriesInventory(Panel)").GetComponent<InventoryReel>();
    }

    public void SetIndexes(int newReelIndex)
    {
        reelIndex = newReelIndex;
    }

    public void SetConfirmationScreen(InventoryConfirmationScreen newInventoryConfirmationScreen)
    {
        inventoryConfirmationScreen = newInventoryConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        // GetReelIndexOfAReel turns the list position into the database reel index. The lookup
        // always uses map 0, whatever map the inventory entry records.
        inventoryConfirmationScreen.SetupScreen("EQUIP", reelDatabaseSO.GetNameOfAReel(0, inventory.GetReelIndexOfAReel(reelIndex)), reelDatabaseSO.GetDescription(0, inventory.GetReelIndexOfAReel(reelIndex)), reelDatabaseSO.GetImageOfAReel(0, inventory.GetReelIndexOfAReel(reelIndex)), false, string.Empty, new UnityEngine.Events.UnityAction(EquipReel));
    }

    public void EquipReel()
    {
        // This is read before EquipReel changes it, so the old marker can still be hidden
        // afterwards. Re-equipping the same reel hides and then reshows one marker, so it stays
        // visible.
        int previouslyEquippedReelIndex = inventory.GetEquippedReelIndex();
        inventory.EquipReel(reelIndex);

        inventoryReel.RefreshEquippedStatus(previouslyEquippedReelIndex, reelIndex);
    }
}
