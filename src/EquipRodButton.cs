/*
 * Runs one entry in the rod inventory list. Its index is a position in the inventory's rod list.
 * The dialog looks up the display data through the inventory's mapping to a database rod index.
 * Equipping updates the inventory and then moves the equipped marker in the owning list.
 */
using UnityEngine;

public class EquipRodButton : MonoBehaviour
{
    public RodsDatabaseSO rodsDatabaseSO;

    Inventory inventory;

    InventoryRod inventoryRod;

    InventoryConfirmationScreen inventoryConfirmationScreen;

    int rodIndex;

    void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        inventoryRod = GameObject.Find("RodsInventoryContent(Panel)").GetComponent<InventoryRod>();
    }

    public void SetIndexes(int newRodIndex)
    {
        rodIndex = newRodIndex;
    }

    public void SetConfirmationScreen(InventoryConfirmationScreen newInventoryConfirmationScreen)
    {
        inventoryConfirmationScreen = newInventoryConfirmationScreen;
    }

    public void InitializeConfirmationScreen()
    {
        // The rod is looked up in map 0 using the database index mapped from the list position.
        inventoryConfirmationScreen.SetupScreen("EQUIP", rodsDatabaseSO.GetNameOfARod(0, inventory.GetRodIndexOfARod(rodIndex)), rodsDatabaseSO.GetDescription(0, inventory.GetRodIndexOfARod(rodIndex)), rodsDatabaseSO.GetImageOfARod(0, inventory.GetRodIndexOfARod(rodIndex)), false, string.Empty, new UnityEngine.Events.UnityAction(EquipRod));
    }

    public void EquipRod()
    {
        // This must be captured before EquipRod, or the marker to switch off would be lost.
        // Passing the same index twice leaves its marker shown.
        int previouslyEquippedRodIndex = inventory.GetEquippedRodIndex();
        inventory.EquipRod(rodIndex);

        inventoryRod.RefreshEquippedStatus(previouslyEquippedRodIndex, rodIndex);
    }
}
