/*
 * Opens an inventory confirmation screen for one bait entry and equips that bait when the player
 * confirms. The stored index is an inventory index. Each database lookup first maps it through the
 * inventory, while equipping and the refresh use the inventory index itself. The index and screen
 * must be set through the setters before use.
 */
using UnityEngine;
using UnityEngine.Events;

public class EquipBaitButton : MonoBehaviour
{
    public BaitDatabaseSO baitDatabaseSO;
    private Inventory inventory;
    private InventoryConfirmationScreen inventoryConfirmationScreen;
    private InventoryBait inventoryBait;

    private int baitIndex;

    private void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        inventoryBait = GameObject.Find("BaitsInventoryContent(Panel)").GetComponent<InventoryBait>();
    }

    public void SetIndexes(int newBaitIndex)
    {
        baitIndex = newBaitIndex;
    }

    public void SetConfirmationScreen(InventoryConfirmationScreen newInventoryConfirmationScreen)
    {
        inventoryConfirmationScreen = newInventoryConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        inventoryConfirmationScreen.SetupScreen("EQUIP", baitDatabaseSO.GetNameOfABait(0, inventory.GetBaitIndexOfABait(baitIndex)),
            baitDatabaseSO.GetDescription(0, inventory.GetBaitIndexOfABait(baitIndex)), baitDatabaseSO.GetImageOfABait(0, inventory.GetBaitIndexOfABait(baitIndex)),
            false, string.Empty, EquipBait);
    }

    public void EquipBait()
    {
        // The previous equipped index is read before equipping, so the panel can update both the
        // old entry and the new one.
        int lastBaitIndex = inventory.GetEquippedBaitIndex();
        inventory.EquipBait(baitIndex);
        inventoryBait.RefreshEquippedStatus(lastBaitIndex, baitIndex);
    }
}
