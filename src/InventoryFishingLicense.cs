/*
 * Fills the inventory panel with one row per owned fishing license and wires each row to the
 * shared inventory dialog. Start builds the rows the first time. OnEnable builds them on later
 * activations. The isStartCalled check matters because OnEnable runs before Start on the first
 * enable, and skipping it there avoids a second build. The animated parts of each row are added to
 * the controller's uIAnimation_Temp list.
 */
using UnityEngine;
using UnityEngine.UI;







public class InventoryFishingLicense : MonoBehaviour
{
    public FishingLicenseDatabaseSO fishingLicenseDatabaseSO;
    public Inventory inventory;

    public UIAnimationController uIAnimationController;
    public InventoryConfirmationScreen inventoryConfirmationScreen;

    public GameObject fishingLicenseInvetoryButton;
    public GameObject inventoryContentPanel;

    /// <summary>
    /// Stays false until Start has run, so the first OnEnable does not build rows.
    /// </summary>
    bool isStartCalled;



    void OnEnable()
    {
        if (isStartCalled)
        {
            InitialiseFishingLicenseInventory();
        }
    }

    void Start()
    {
        isStartCalled = true;

        InitialiseFishingLicenseInventory();
    }





    /// <summary>
    /// An empty inventory list creates no rows. Each row prefab must have children named exactly
    /// FishingLicenseImage(Image) and FishingLicenseName(Text), or Find returns null and the
    /// .gameObject access throws.
    /// </summary>
    void InitialiseFishingLicenseInventory()
    {
        GameObject newFishingLicenseInventoryPanel = null;

        GameObject fishingLicenseImageButtonObject = null;
        GameObject fishingLicenseNameTextObject = null;

        Image fishingLicenseImage = null;
        Text fishingLicenseName = null;



        for (int i = 0; i < inventory.fishingLicenseInInventory.Count; i++)
        {
            // The row is created at the panel's position and then parented. Resetting localScale
            // to one afterwards undoes the scale change caused by parenting under a scaled canvas.
            newFishingLicenseInventoryPanel = Instantiate(fishingLicenseInvetoryButton, inventoryContentPanel.transform.position, Quaternion.identity);
            newFishingLicenseInventoryPanel.transform.SetParent(inventoryContentPanel.transform);
            newFishingLicenseInventoryPanel.GetComponent<RectTransform>().localScale = Vector3.one;

            EquipFishingLicenseButton newFishingLicenseInventoryButton = newFishingLicenseInventoryPanel.GetComponent<EquipFishingLicenseButton>();

            fishingLicenseImageButtonObject = newFishingLicenseInventoryPanel.transform.Find("FishingLicenseImage(Image)").gameObject;
            fishingLicenseNameTextObject = newFishingLicenseInventoryPanel.transform.Find("FishingLicenseName(Text)").gameObject;

            fishingLicenseImage = fishingLicenseImageButtonObject.GetComponent<Image>();
            fishingLicenseName = fishingLicenseNameTextObject.GetComponent<Text>();



            fishingLicenseImage.sprite = fishingLicenseDatabaseSO.GetImageOfAFishingLicense(inventory.fishingLicenseInInventory[i].worldMapLocalMapIndex,
                inventory.fishingLicenseInInventory[i].fishingLicenseIndex);
            fishingLicenseName.text = fishingLicenseDatabaseSO.GetNameOfAFishingLicense(inventory.fishingLicenseInInventory[i].worldMapLocalMapIndex,
                inventory.fishingLicenseInInventory[i].fishingLicenseIndex);



            // Passes the inventory position i rather than the database license index;
            // EquipFishingLicenseButton converts it back through the inventory.
            newFishingLicenseInventoryButton.SetIndexes(i);
            newFishingLicenseInventoryButton.SetConfirmationScreen(inventoryConfirmationScreen);



            // The row, its image and its name are registered so the animation controller can
            // animate them.
            uIAnimationController.uIAnimation_Temp.Add(newFishingLicenseInventoryPanel.GetComponent<UIAnimation>());

            uIAnimationController.uIAnimation_Temp.Add(fishingLicenseImageButtonObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishingLicenseNameTextObject.GetComponent<UIAnimation>());
        }
    }
}
