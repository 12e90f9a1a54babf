/*
 * Builds the owned-boat list for an inventory panel by creating one button from a prefab for each
 * entry in the inventory's boat list. Each button gets its sprite and name from the boat database,
 * using that entry's map index and boat index. The EquipBoatButton on each button receives its
 * list position and the shared confirmation screen. The button and its image and name parts are
 * queued on the animation controller's temporary list. A notice shows when the player owns neither
 * boats nor fishing licenses, and it is hidden again when the panel closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryBoat : MonoBehaviour {

    public BoatDatabaseSO boatDatabaseSO;
    public FishingLicenseDatabaseSO fishingLicenseDatabaseSO;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;
    public InventoryConfirmationScreen inventoryConfirmationScreen;

    public GameObject boatInvetoryButton;                                       // Boat button/holder prefab, & its content-panel
    public GameObject inventoryContentPanel;
    public GameObject inventoryEmpty;

    /// <summary>
    /// Unity calls OnEnable before Start on the first activation, so this flag leaves the first
    /// build to Start and lets each later re-enable rebuild through OnEnable.
    /// </summary>
    private bool isStartCalled;

    private void OnEnable() {
        if(isStartCalled) {
            InitialiseBoatInventory();
        }
    }

    void Start() {
        isStartCalled = true;
        InitialiseBoatInventory();
    }

    void InitialiseBoatInventory() {
        GameObject boatInvetoryGameObject = null;
        GameObject boatInvetoryImage = null;
        GameObject boatInvetoryName = null;
        Image boatInvetoryActualImage = null;
        Text boatInvetoryActualName = null;
        EquipBoatButton thisBoatButtonScript = null;

        // The notice needs both lists empty; with one license and no boats it stays hidden and the
        // loop below adds nothing.
        if(inventory.boatInInventory.Count == 0 && inventory.fishingLicenseInInventory.Count == 0) {
            inventoryEmpty.SetActive(true);
        }


        for (int i = 0; i < inventory.boatInInventory.Count; i++) {

            // Deal with BOAT PANEL SCROLLER GENERATION //

            // INSTANTIATE GENERIC INVENTORY'S BUTTON
            boatInvetoryGameObject = Instantiate(boatInvetoryButton, inventoryContentPanel.transform.position, Quaternion.identity);

            boatInvetoryGameObject.transform.SetParent(inventoryContentPanel.transform);
            boatInvetoryGameObject.GetComponent<RectTransform>().localScale = Vector3.one;      // Because when generated and set the parent, sometimes it's sized small

            // Get the script to send the indexes, and adding more script needed
            thisBoatButtonScript = boatInvetoryGameObject.GetComponent<EquipBoatButton>();


            // Get the image and the text inside the 'BoatHolder'
            boatInvetoryImage = boatInvetoryGameObject.transform.Find("BoatImage(Image)").gameObject;
            boatInvetoryName = boatInvetoryGameObject.transform.Find("BoatName(Text)").gameObject;

            // Create
            boatInvetoryActualImage = boatInvetoryImage.GetComponent<Image>();
            boatInvetoryActualName = boatInvetoryName.GetComponent<Text>();

            // Setting
            boatInvetoryActualImage.sprite = boatDatabaseSO.GetImageOfABoat(inventory.boatInInventory[i].worldMapLocalMapIndex, inventory.boatInInventory[i].boatIndex);
            boatInvetoryActualName.text = boatDatabaseSO.GetNameOfABoat(inventory.boatInInventory[i].worldMapLocalMapIndex, inventory.boatInInventory[i].boatIndex);

            // The button gets the list position, not the database boat index: the third owned boat
            // gets 2, and EquipBoatButton looks up its map and boat index through Inventory.
            thisBoatButtonScript.SetIndexes(i);
            thisBoatButtonScript.SetConfirmationScreen(inventoryConfirmationScreen);
                
            // These go on the controller's shared temporary list, one entry per part, for the
            // animation controller to use.
            uIAnimationController.uIAnimation_Temp.Add(boatInvetoryGameObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(boatInvetoryImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(boatInvetoryName.GetComponent<UIAnimation>());
        }
    }

    // Hide the "inventory empty" notice when the panel closes
    private void OnDisable() {
        // This undoes the activation in InitialiseBoatInventory, so the notice is only shown when
        // a rebuild finds both lists empty.
        inventoryEmpty.SetActive(false);
    }
}
