using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one button per owned bobber and keeps the check-mark objects so equipping can move the
/// mark in place.
/// </summary>
public class InventoryBobber : MonoBehaviour {

    public BobberDatabaseSO bobberDatabaseSO;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;
    public InventoryConfirmationScreen inventoryConfirmationScreen;

    public GameObject bobberInvetoryButton;                                     // Bobber button/holder prefab, & its content-panel
    public GameObject inventoryContentPanel;

    private List<GameObject> bobberInvetoryEquippedImage;                       // Display check mark on "currently equipped" Bobber (1 time)
    private bool isStartCalled;

    /// <summary>
    /// After the first Start build, every enable rebuilds; earlier buttons remain under the panel.
    /// </summary>
    private void OnEnable() {
        if (isStartCalled) {
            InitialiseBobberInventory();
        }
    }

    void Start() {
        isStartCalled = true;
        InitialiseBobberInventory();
    }

    // Refresh View whenever is clicked equip/closed
    public void RefreshEquippedStatus(int previouslyEquippedBobberIndex, int currentlyEquippedBobberIndex) {
        // Both indexes are inventory-list positions; if previous and current are equal, the mark
        // ends up on.
        bobberInvetoryEquippedImage[previouslyEquippedBobberIndex].SetActive(false);
        bobberInvetoryEquippedImage[currentlyEquippedBobberIndex].SetActive(true);
    }

    void InitialiseBobberInventory() {
        GameObject bobberInvetoryGameObject = null;
        GameObject bobberInvetoryImage = null;
        GameObject bobberInvetoryName = null;
        Image bobberInvetoryActualImage = null;
        Text bobberInvetoryActualName = null;

        // A new list each build keeps check-mark indexes aligned with the buttons just created.
        bobberInvetoryEquippedImage = new List<GameObject>();

        for (int i = 0; i < inventory.bobberInInventory.Count; i++) {

            // Deal with BOBBER PANEL SCROLLER GENERATION //

            // INSTANTIATE GENERIC INVENTORY'S BUTTON
            bobberInvetoryGameObject = Instantiate(bobberInvetoryButton, inventoryContentPanel.transform.position, Quaternion.identity);

            bobberInvetoryGameObject.transform.SetParent(inventoryContentPanel.transform);
            bobberInvetoryGameObject.GetComponent<RectTransform>().localScale = Vector3.one;      // Because when generated and set the parent, sometimes it's sized small

            // Get the script to send the indexes, and adding more script needed
            EquipBobberButton thisBobberButtonScript = bobberInvetoryGameObject.GetComponent<EquipBobberButton>();


            // Get the image and the text inside the 'BobberHolder'
            bobberInvetoryImage = bobberInvetoryGameObject.transform.Find("BobberImage(Image)").gameObject;
            bobberInvetoryName = bobberInvetoryGameObject.transform.Find("BobberName(Text)").gameObject;

            // Green check mark on current bobber, means you have this bobber equipped
            GameObject equippedInvetoryImage = bobberInvetoryGameObject.transform.Find("Equipped(Image)").gameObject;

            // Create
            bobberInvetoryActualImage = bobberInvetoryImage.GetComponent<Image>();
            bobberInvetoryActualName = bobberInvetoryName.GetComponent<Text>();

            // Setting
            bobberInvetoryActualImage.sprite = bobberDatabaseSO.GetImageOfABobber(inventory.bobberInInventory[i].worldMapLocalMapIndex, inventory.bobberInInventory[i].bobberIndex);
            bobberInvetoryActualName.text = bobberDatabaseSO.GetNameOfABobber(inventory.bobberInInventory[i].worldMapLocalMapIndex, inventory.bobberInInventory[i].bobberIndex);

            // Only display the equipped image, on the current equipped bobber
            if (inventory.GetEquippedStatusOfABobber(i)) {
                equippedInvetoryImage.SetActive(true);
            }

            bobberInvetoryEquippedImage.Add(equippedInvetoryImage);

            // Inventory-list position, shared by the equip call and RefreshEquippedStatus.
            thisBobberButtonScript.SetIndexes(i);
            thisBobberButtonScript.SetConfirmationScreen(inventoryConfirmationScreen);
                
            uIAnimationController.uIAnimation_Temp.Add(bobberInvetoryGameObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(bobberInvetoryImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(bobberInvetoryName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(equippedInvetoryImage.GetComponent<UIAnimation>());
        }
    }
}
