using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Inventory button for one owned bobber that can equip it.
/// </summary>
public class EquipBobberButton : MonoBehaviour {

    public BobberDatabaseSO bobberDatabaseSO;

    private Inventory inventory;
    private InventoryBobber inventoryBobber;
    private InventoryConfirmationScreen inventoryConfirmationScreen;
    
    /// <summary>
    /// Position in the inventory bobber list, also used as the index into the inventory's
    /// check-mark list.
    /// </summary>
    private int bobberIndex;                                  // After the Button is set-up, the sets the Confirmation Screen's Yes/No button's indexes

    private void Awake() {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        inventoryBobber = GameObject.Find("AccessoriesInventory(Panel)").GetComponent<InventoryBobber>();
    }

    public void SetIndexes(int newBobberIndex) {
        this.bobberIndex = newBobberIndex;
    }

    public void SetConfirmationScreen(InventoryConfirmationScreen newInventoryConfirmationScreen) {
        inventoryConfirmationScreen = newInventoryConfirmationScreen; 
    }

    public void InitializeConfirmationScreen() {
        // Use the Bool in the local map (from inventory), in the Confirmation Screen to determine the 'text' to display
        inventoryConfirmationScreen.SetupScreen("EQUIP", bobberDatabaseSO.GetNameOfABobber(0, inventory.GetBobberIndexOfABobber(bobberIndex)), 
            bobberDatabaseSO.GetDescription(0, inventory.GetBobberIndexOfABobber(bobberIndex)), bobberDatabaseSO.GetImageOfABobber(0, inventory.GetBobberIndexOfABobber(bobberIndex)), 
            false, string.Empty, EquipBobber);
    }

    public void EquipBobber() {
        // The old index must be read before equipping, or the old check mark could not be cleared.
        int previousEquipped = inventory.GetEquippedBobberIndex();
        // Set this as the new equipped bobber
        inventory.EquipBobber(bobberIndex);

        // Remove previously equipped, and display currently equipped
        inventoryBobber.RefreshEquippedStatus(previousEquipped, bobberIndex);
    }
}
