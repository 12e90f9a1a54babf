using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one button per bait the player owns and keeps each button's check-mark object so
/// equipping can move the mark without rebuilding the list.
/// </summary>
public class InventoryBait : MonoBehaviour {

    public BaitDatabaseSO baitDatabaseSO;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;
    public InventoryConfirmationScreen inventoryConfirmationScreen;

    public GameObject baitInvetoryButton;                                              // Bait button/holder prefab, & its content-panel
    public GameObject inventoryContentPanel;

    private List<GameObject> baitInvetoryEquippedImage;                                // Display check mark on "currently equipped" Bait (1 time)
    private bool isStartCalled;

    /// <summary>
    /// Start has not run on the first enable, so Start builds the list once and every later enable
    /// rebuilds it. Old buttons are never destroyed here, so each reopen adds another set under the
    /// content panel.
    /// </summary>
    private void OnEnable() {
        if (isStartCalled) {
            InitialiseBaitInventory();
        }
    }

    void Start() {
        isStartCalled = true;
        InitialiseBaitInventory();
    }

    // Refresh View whenever is clicked equip/closed
    public void RefreshEquippedStatus(int previouslyEquippedBaitIndex, int currentlyEquippedBaitIndex) {
        // Both indexes are positions in the inventory list, matching the order the check marks
        // were added in the build loop; an index outside that list throws.
        baitInvetoryEquippedImage[previouslyEquippedBaitIndex].SetActive(false);
        baitInvetoryEquippedImage[currentlyEquippedBaitIndex].SetActive(true);
    }

    void InitialiseBaitInventory() {
        GameObject baitInvetoryGameObject = null;
        GameObject baitInvetoryImage = null;
        GameObject baitInvetoryName = null;
        Image baitInvetoryActualImage = null;
        Text baitInvetoryActualName = null;

        // A fresh list on every build keeps the check-mark indexes aligned with the buttons just
        // made, not with earlier ones.
        baitInvetoryEquippedImage = new List<GameObject>();

        for (int i = 0; i < inventory.baitInInventory.Count; i++) {

            // Deal with BAIT PANEL SCROLLER GENERATION //

            // INSTANTIATE GENERIC INVENTORY'S BUTTON
            baitInvetoryGameObject = Instantiate(baitInvetoryButton, inventoryContentPanel.transform.position, Quaternion.identity);

            // Parenting after Instantiate keeps the world position, then the scale reset undoes
            // any scale change from the parent.
            baitInvetoryGameObject.transform.SetParent(inventoryContentPanel.transform);
            baitInvetoryGameObject.GetComponent<RectTransform>().localScale = Vector3.one;      // Because when generated and set the parent, sometimes it's sized small

            // Get the script to send the indexes, and adding more script needed
            EquipBaitButton thisBaitButtonScript = baitInvetoryGameObject.GetComponent<EquipBaitButton>();

            
            // Get the image and the text inside the 'BaitHolder'
            baitInvetoryImage = baitInvetoryGameObject.transform.Find("BaitImage(Image)").gameObject;
            baitInvetoryName = baitInvetoryGameObject.transform.Find("BaitName(Text)").gameObject;

            // Green check mark on current bait, means you have this bait equipped
            GameObject equippedInvetoryImage = baitInvetoryGameObject.transform.Find("Equipped(Image)").gameObject;

            // Create
            baitInvetoryActualImage = baitInvetoryImage.GetComponent<Image>();
            baitInvetoryActualName = baitInvetoryName.GetComponent<Text>();

            // Setting
            baitInvetoryActualImage.sprite = baitDatabaseSO.GetImageOfABait(inventory.baitInInventory[i].worldMapLocalMapIndex, inventory.baitInInventory[i].baitIndex);
            baitInvetoryActualName.text = baitDatabaseSO.GetNameOfABait(inventory.baitInInventory[i].worldMapLocalMapIndex, inventory.baitInInventory[i].baitIndex);

            // Only display the equipped image, on the current equipped bait
            if (inventory.GetEquippedStatusOfABait(i)) {
                equippedInvetoryImage.SetActive(true);
            }

            baitInvetoryEquippedImage.Add(equippedInvetoryImage);

            // The button gets its position in the inventory list, not the database bait index.
            thisBaitButtonScript.SetIndexes(i);
            thisBaitButtonScript.SetConfirmationScreen(inventoryConfirmationScreen);
                
            // Every generated element is queued for the animation controller; the list is only
            // ever added to here.
            uIAnimationController.uIAnimation_Temp.Add(baitInvetoryGameObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(baitInvetoryImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(baitInvetoryName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(equippedInvetoryImage.GetComponent<UIAnimation>());
        }
    }
}
