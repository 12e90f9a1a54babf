/*
 * Fills the accessories inventory panel with one row per owned fishing line and keeps each row's
 * Equipped marker so the marker can be moved later. The first build happens in Start, and later
 * activations rebuild through OnEnable once isStartCalled is set. Each row's
 * EquipFishingLineButton gets its inventory position and the shared dialog. After equipping, that
 * button calls RefreshEquippedStatus here. Row parts are registered with the animation controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;







public class InventoryFishingLine : MonoBehaviour
{
    public FishingLineDatabaseSO fishingLineDatabaseSO;
    public Inventory inventory;

    public UIAnimationController uIAnimationController;
    public InventoryConfirmationScreen inventoryConfirmationScreen;

    public GameObject fishingLineInvetoryButton;
    public GameObject inventoryContentPanel;

    /// <summary>
    /// One Equipped(Image) object per row, in inventory order. Entry i belongs to the row built
    /// from fishingLineInInventory[i], whether or not that line is equipped.
    /// </summary>
    List<GameObject> fishingLineInvetoryEquippedImage;

    bool isStartCalled;



    void OnEnable()
    {
        if (isStartCalled)
        {
            InitialiseFishingLineInventory();
        }
    }

    void Start()
    {
        isStartCalled = true;

        InitialiseFishingLineInventory();
    }




    /// <summary>
    /// Hides the old marker, then shows the new one. If both indices are equal, the marker ends up
    /// shown. For example, moving from row 2 to row 0 hides marker 2 and shows marker 0. An index
    /// outside the list throws ArgumentOutOfRangeException.
    /// </summary>
    public void RefreshEquippedStatus(int previouslyEquippedFishingLineIndex, int currentlyEquippedFishingLineIndex)
    {
        fishingLineInvetoryEquippedImage[previouslyEquippedFishingLineIndex].SetActive(false);
        fishingLineInvetoryEquippedImage[currentlyEquippedFishingLineIndex].SetActive(true);
    }

    void InitialiseFishingLineInventory()
    {
        GameObject newFishingLineInventoryPanel = null;
        GameObject fishingLineImageButtonObject = null;
        GameObject fishingLineNameTextObject = null;
        GameObject fishingLineEquippedObject = null;

        Image fishingLineImage = null;
        Text fishingLineName = null;



        // The list is recreated on each build, so RefreshEquippedStatus only reaches the markers
        // of the latest rows.
        fishingLineInvetoryEquippedImage = new List<GameObject>();

        for (int i = 0; i < inventory.fishingLineInInventory.Count; i++)
        {
            newFishingLineInventoryPanel = Instantiate(fishingLineInvetoryButton, inventoryContentPanel.transform.position, Quaternion.identity);
            newFishingLineInventoryPanel.transform.SetParent(inventoryContentPanel.transform);
            newFishingLineInventoryPanel.GetComponent<RectTransform>().localScale = Vector3.one;

            EquipFishingLineButton newFishingLineInventoryButton = newFishingLineInventoryPanel.GetComponent<EquipFishingLineButton>();

            fishingLineImageButtonObject = newFishingLineInventoryPanel.transform.Find("FishingLineImage(Image)").gameObject;
            fishingLineNameTextObject = newFishingLineInventoryPanel.transform.Find("FishingLineName(Text)").gameObject;
            // Unlike the license rows, the prefab also needs a child named Equipped(Image).
            fishingLineEquippedObject = newFishingLineInventoryPanel.transform.Find("Equipped(Image)").gameObject;

            fishingLineImage = fishingLineImageButtonObject.GetComponent<Image>();
            fishingLineName = fishingLineNameTextObject.GetComponent<Text>();



            fishingLineImage.sprite = fishingLineDatabaseSO.GetImageOfAFishingLine(inventory.fishingLineInInventory[i].worldMapLocalMapIndex,
                inventory.fishingLineInInventory[i].fishingLineIndex);
            fishingLineName.text = fishingLineDatabaseSO.GetNameOfAFishingLine(inventory.fishingLineInInventory[i].worldMapLocalMapIndex,
                inventory.fishingLineInInventory[i].fishingLineIndex);

            // This only switches the marker on. An unequipped row keeps whatever active state the
            // prefab gave its marker.
            if (inventory.GetEquippedStatusOfAFishingLine(i))
            {
                fishingLineEquippedObject.SetActive(true);
            }
            // Every row's marker is added, not only the equipped one, so list positions stay
            // aligned with i.
            fishingLineInvetoryEquippedImage.Add(fishingLineEquippedObject);



            newFishingLineInventoryButton.SetIndexes(i);
            newFishingLineInventoryButton.SetConfirmationScreen(inventoryConfirmationScreen);


            uIAnimationController.uIAnimation_Temp.Add(newFishingLineInventoryPanel.GetComponent<UIAnimation>());

            uIAnimationController.uIAnimation_Temp.Add(fishingLineImageButtonObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishingLineNameTextObject.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishingLineEquippedObject.GetComponent<UIAnimation>());
        }
    }
}
