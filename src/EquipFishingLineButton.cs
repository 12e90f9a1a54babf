/*
 * Shows one owned fishing line in the inventory dialog with an EQUIP button, and equips it on
 * confirm. The stored index is the row's position in the inventory list. Database lookups turn it
 * into the line's database index and always use map 0. After equipping, the inventory panel moves
 * its Equipped marker.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;







public class EquipFishingLineButton : MonoBehaviour
{
    public FishingLineDatabaseSO fishingLineDatabaseSO;

    Inventory inventory;

    InventoryFishingLine inventoryFishingLine;

    InventoryConfirmationScreen inventoryConfirmationScreen;

    int fishingLineIndex;





    void Awake()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        inventoryFishingLine = GameObject.Find("AccessoriesInventory(Panel)").GetComponent<InventoryFishingLine>();
    }





    public void SetIndexes(int newFishingLineIndex)
    {
        fishingLineIndex = newFishingLineIndex;
    }

    public void SetConfirmationScreen(InventoryConfirmationScreen newInventoryConfirmationScreen)
    {
        inventoryConfirmationScreen = newInventoryConfirmationScreen;
    }





    /// <summary>
    /// EquipFishingLine is given as the dialog's confirm action, so equipping happens only after
    /// the player presses EQUIP.
    /// </summary>
    public void InitializeConfirmationScreen()
    {
        inventoryConfirmationScreen.SetupScreen("EQUIP",
        fishingLineDatabaseSO.GetNameOfAFishingLine(0, 
            inventory.GetFishingLineIndexOfAFishingLine(fishingLineIndex)),
        fishingLineDatabaseSO.GetDescription(0, 
            inventory.GetFishingLineIndexOfAFishingLine(fishingLineIndex)),
        fishingLineDatabaseSO.GetImageOfAFishingLine(0, 
            inventory.GetFishingLineIndexOfAFishingLine(fishingLineIndex)),
        false,
        string.Empty,
        EquipFishingLine);
    }

    /// <summary>
    /// The previous index is read before EquipFishingLine changes it, so the old row's marker can
    /// be cleared. RefreshEquippedStatus uses both values as positions in its row marker list. So
    /// GetEquippedFishingLineIndex has to return an inventory position, the same kind of value as
    /// fishingLineIndex.
    /// </summary>
    public void EquipFishingLine()
    {
        int previouslyEquippedFishingLine = inventory.GetEquippedFishingLineIndex();
        inventory.EquipFishingLine(fishingLineIndex);
        inventoryFishingLine.RefreshEquippedStatus(previouslyEquippedFishingLine, fishingLineIndex);
    }
}
