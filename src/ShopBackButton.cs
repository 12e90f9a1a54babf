using UnityEngine;

/// <summary>
/// Back button for the shop: it closes the confirmation panel first, and only leaves the shop on a
/// second press.
/// </summary>
public class ShopBackButton : MonoBehaviour
{
    public Inventory inventory; // the inventory

    public UIMapController uIMapController; // the UI map controller
    public UIAnimationController uIAnimationController; // the UI animation controller
    public UIAnimationController uIAnimationControllerConfirmationScreen; // the UI animation controller

    public GameObject confirmationPanel; // the confirmation panel

    public GameObject shopPanel; // the shop panel


    //hide confirmation screen if active
    public void Back()
    {
        // While a confirmation is showing, Back only closes it, and the inventory is neither saved
        // nor is the map shown.
        if (confirmationPanel.activeSelf)
        {
            confirmationPanel.SetActive(false);
        }
        else
        {
            // save the inventory
            inventory.Save();

            // go to the map
            uIMapController.EnableAndInitialise(false);

            shopPanel.SetActive(false);
        }
    } // Back()
}
