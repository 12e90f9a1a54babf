using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Inventory button for one owned boat; it only displays details and has no equip action.
/// </summary>
public class EquipBoatButton : MonoBehaviour {

    public BoatDatabaseSO boatDatabaseSO;

    private Inventory inventory;
    private InventoryBoat inventoryBoat;
    private InventoryConfirmationScreen inventoryConfirmationScreen;
    
    /// <summary>
    /// Position in the inventory boat list, which the inventory translates to a map and boat index.
    /// </summary>
    private int boatIndex;                                  // After the Button is set-up, the sets the Confirmation Screen's Yes/No button's indexes

    private void Awake() {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        inventoryBoat = GameObject.Find("FishingLicenseAndBoatsInventoryContent(Panel)").GetComponent<InventoryBoat>();
    }

    public void SetIndexes(int newBoatIndex) {
        this.boatIndex = newBoatIndex;
    }

    public void SetConfirmationScreen(InventoryConfirmationScreen newInventoryConfirmationScreen) {
        inventoryConfirmationScreen = newInventoryConfirmationScreen; 
    }

    /// <summary>
    /// A null action with "CLOSE" makes the screen a read-only detail view.
    /// </summary>
    public void InitializeConfirmationScreen() {
        // Use the Bool in the local map (from inventory), in the Confirmation Screen to determine the 'text' to display
        inventoryConfirmationScreen.SetupScreen("CLOSE", boatDatabaseSO.GetNameOfABoat(inventory.GetWorldMapLocalMapIndexOfABoat(boatIndex), 
            inventory.GetBoatIndexOfABoat(boatIndex)), boatDatabaseSO.GetDescription(inventory.GetWorldMapLocalMapIndexOfABoat(boatIndex), 
            inventory.GetBoatIndexOfABoat(boatIndex)), boatDatabaseSO.GetImageOfABoat(inventory.GetWorldMapLocalMapIndexOfABoat(boatIndex), 
            inventory.GetBoatIndexOfABoat(boatIndex)), false, string.Empty, null);
    }
}
