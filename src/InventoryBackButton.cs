/*
 * Handles the inventory back action. An open confirmation panel is closed first; only when none is
 * open does a press save the inventory, call the map controller and hide the inventory panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryBackButton : MonoBehaviour
{
    public Inventory inventory;
    public UIMapController uIMapController;
    public UIAnimationController uIAnimationController;
    public UIAnimationController uIAnimationControllerConfirmationScreen;
    public GameObject confirmationPanel;
    public GameObject inventoryPanel;

    public void Back()
    {
        if (confirmationPanel.activeSelf)
        {
            confirmationPanel.SetActive(false);
        }
        else
        {
            inventory.Save();
            uIMapController.EnableAndInitialise(false);
            inventoryPanel.SetActive(false);
        }
    }
}
