/*
 * Builds the reel inventory list: one instantiated button per entry in the inventory's reel list.
 * It marks the equipped entry and wires each button with its list position and the inventory
 * confirmation dialog. The first build waits for Start. Every later enable builds again. The
 * equipped-marker list is kept parallel to the inventory list, so the equip buttons can swap
 * markers by position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryReel : MonoBehaviour
{
    public ReelDatabaseSO reelDatabaseSO;

    public Inventory inventory;

    public UIAnimationController uIAnimationController;

    public InventoryConfirmationScreen inventoryConfirmationScreen;

    public GameObject reelInvetoryButton;

    public GameObject inventoryContentPanel;

    /// <summary>
    /// Entry i is the equipped marker of the button for inventory position i. This list is
    /// recreated on each build.
    /// </summary>
    List<GameObject> reelInvetoryEquippedImage;

    /// <summary>
    /// Unity calls OnEnable before Start on the first activation. This flag keeps that first
    /// OnEnable from building, so the first build happens only in Start.
    /// </summary>
    bool isStartCalled;

    void OnEnable()
    {
        if (isStartCalled)
        {
            InitialiseReelInventory();
        }
    }

    void Start()
    {
        isStartCalled = true;
        InitialiseReelInventory();
    }

    /// <summary>
    /// Both arguments are positions in the inventory reel list. With an empty list, any call throws
    /// ArgumentOutOfRangeException. The hide runs before the show, so equal indices leave the
    /// marker visible.
    /// </summary>
    public void RefreshEquippedStatus(int previouslyEquippedReelIndex, int currentlyEquippedReelIndex)
    {
        reelInvetoryEquippedImage[previouslyEquippedReelIndex].SetActive(false);
        reelInvetoryEquippedImage[currentlyEquippedReelIndex].SetActive(true);
    }

    void InitialiseReelInventory()
    {
        GameObject tempReelInvetoryButton = null;
        GameObject tempReelInvetoryImage = null;
        GameObject tempReelInvetoryName = null;
        GameObject tempReelInvetoryEquippedImage;
        Image tempReelImageButton = null;
        Text tempReelInvetoryNameText = null;

        EquipReelButton tempEquipReelButton;

        reelInvetoryEquippedImage = new List<GameObject>();

        for (int i = 0; i < inventory.reelInInventory.Count; i++)
        {
            // SetParent keeps world scale by default, which can change the local scale under a
            // scaled canvas. The scale is therefore reset to one afterwards.
            tempReelInvetoryButton = Instantiate(reelInvetoryButton, inventoryContentPanel.transform.position, Quaternion.identity);
            tempReelInvetoryButton.transform.SetParent(inventoryContentPanel.transform);
            tempReelInvetoryButton.GetComponent<RectTransform>().localScale = Vector3.one;

            tempEquipReelButton = tempReelInvetoryButton.GetComponent<EquipReelButton>();

            // Transform.Find needs these exact child names in the prefab; a missing child makes
            // .gameObject throw.
            tempReelInvetoryImage = tempReelInvetoryButton.transform.Find("ReelImage(Image)").gameObject;
            tempReelInvetoryName = tempReelInvetoryButton.transform.Find("ReelName(Text)").gameObject;
            tempReelInvetoryEquippedImage = tempReelInvetoryButton.transform.Find("Equipped(Image)").gameObject;

            tempReelImageButton = tempReelInvetoryButton.transform.Find("ReelImage(Image)").GetComponent<Image>();

            tempReelInvetoryNameText = tempReelInvetoryButton.transform.Find("ReelName(Text)").GetComponent<Text>();

            // The sprite and name come from each entry's own map index and reel index, not from
            // map 0.
            tempReelImageButton.sprite = reelDatabaseSO.GetImageOfAReel(inventory.reelInInventory[i].worldMapLocalMapIndex, inventory.reelInInventory[i].reelIndex);

            tempReelInvetoryNameText.text = reelDatabaseSO.GetNameOfAReel(inventory.reelInInventory[i].worldMapLocalMapIndex, inventory.reelInInventory[i].reelIndex);

            // The marker is only ever switched on here, so a non-equipped entry shows whatever
            // state the prefab gives the marker.
            if (inventory.GetEquippedStatusOfAReel(i))
            {
                tempReelInvetoryEquippedImage.SetActive(true);
            }

            reelInvetoryEquippedImage.Add(tempReelInvetoryEquippedImage);

            // i is the list position, which EquipReelButton later maps to a database index.
            tempEquipReelButton.SetIndexes(i);
            tempEquipReelButton.SetConfirmationScreen(inventoryConfirmationScreen);

            // Four animations are queued per entry, in this order: button, image, name, marker.
            uIAnimationController.uIAnimation_Temp.Add(tempReelInvetoryButton.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempReelInvetoryImage.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempReelInvetoryName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(tempReelInvetoryEquippedImage.GetComponent<UIAnimation>());
        }
    }
}
