/*
 * Builds the rod inventory list with one button per entry in the inventory's rod list. Each button
 * gets its list position and the inventory confirmation dialog. The equipped marker is shown on
 * the equipped rod's button. The first build is deferred to Start, and each later enable builds
 * again. The marker list is indexed by list position so the equip buttons can swap markers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryRod : MonoBehaviour
{
    public RodsDatabaseSO rodsDatabaseSO;

    public Inventory inventory;

    public UIAnimationController uIAnimationController;

    public InventoryConfirmationScreen inventoryConfirmationScreen;

    public GameObject rodInvetoryButton;

    public GameObject inventoryContentPanel;

    /// <summary>
    /// Parallel to inventory.rodInInventory: index i holds the equipped marker of the i-th button.
    /// A new list is made on each build.
    /// </summary>
    List<GameObject> rodInvetoryEquippedImage;

    /// <summary>
    /// On first activation OnEnable precedes Start. This flag ensures only Start performs that
    /// first build.
    /// </summary>
    bool isStartCalled;

    void OnEnable()
    {
        if (isStartCalled)
        {
            InitialiseRodInventory();
        }
    }

    void Start()
    {
        isStartCalled = true;
        InitialiseRodInventory();
    }

    /// <summary>
    /// The indices are inventory list positions. Out-of-range values throw, and equal values leave
    /// the marker on, because the hide runs first.
    /// </summary>
    public void RefreshEquippedStatus(int previouslyEquippedRodIndex, int currentlyEquippedRodIndex)
    {
        rodInvetoryEquippedImage[previouslyEquippedRodIndex].SetActive(false);
        rodInvetoryEquippedImage[currentlyEquippedRodIndex].SetActive(true);
    }

    void InitialiseRodInventory()
    {
        GameObject tempRodInvetoryButton = null;
        GameObject tempRodInvetoryImage = null;
        GameObject tempRodInvetoryName = null;
        GameObject tempRodInvetoryEquippedImage;
        Image tempRodImageButton = null;
        Text tempRodInvetoryNameText = null;

        EquipRodButton tempEquipRodButton;

        rodInvetoryEquippedImage = new List<GameObject>();

        for (int i = 0; i < inventory.rodInInventory.Count; i++)
        {
            // The button is spawned at the panel's position, then parented. The local scale is
            // reset because reparenting keeps the world scale.
            tempRodInvetoryButton = Instantiate(rodInvetoryButton, inventoryContentPanel.transform.position, Quaternion.identity);
            tempRodInvetoryButton.transform.SetParent(inventoryContentPanel.transform);
            tempRodInvetoryButton.GetComponent<RectTransform>().localScale = Vector3.one;

            tempEquipRodButton = tempRodInvetoryButton.GetComponent<EquipRodButton>();

            // These child names must match the prefab exactly, or Find returns null and the access
            // throws.
            tempRodInvetoryImage = tempRodInvetoryButton.transform.Find("RodImage(Image)").gameObject;
            tempRodInvetoryName = tempRodInvetoryButton.transform.Find("RodName(Text)").gameObject;
            tempRodInvetoryEquippedImage = tempRodInvetoryButton.transform.Find("Equipped(Image)").gameObject;
            tempRodImageButton = tempRodInvetoryImage.GetComponent<Image>();
            tempRodInvetoryNameText = tempRodInvetoryName.GetComponent<Text>();

            // The display data uses each inventory entry's own map index and rod index.
            tempRodImageButton.sprite = rodsDatabaseSO.GetImageOfARod(inventory.rodInInventory[i].worldMapLocalMapIndex, inventory.rodInInventory[i].rodIndex);

            tempRodInvetoryNameText.text = rodsDatabaseSO.GetNameOfARod(inventory.rodInInventory[i].worldMapLocalMapIndex, inventory.rodInInventory[i].rodIndex);

            // Markers are only activated here and never deactivated.
            if (inventory.GetEquippedStatusOfARod(i))
            {
                tempRodInvetoryEquippedImage.SetActive(true);
            }

            rodInvetoryEquippedImage.Add(tempRodInvetoryEquippedImage);

            // The button stores its list position, not the database rod index.
            tempEquipRodButton.SetIndexes(i);
            tempEquipRodButton.SetConfirmationScreen(inventoryConfirmationScreen);

            // Each entry adds four animation components to the controller's list.
            uIAnimationController.uIAnimation_Temp.Add(tempRodInvetoryButton.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempRodInvetoryImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempRodInvetoryName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempRodInvetoryEquippedImage.GetComponent<UIAnimation>());
        }
    }
}
