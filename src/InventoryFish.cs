/*
 * Builds the fish inventory list. For each entry in Inventory.fishInInventory it instantiates a
 * row under the content panel, fills image, name and weight from the fish database, and gives the
 * row's EquipFishButton its list position and the shared confirmation screen. Each row and its
 * three child elements are queued in the UIAnimationController's uIAnimation_Temp list. Building
 * runs from Start and again on every later enable, and a placeholder marks an empty inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.SimpleLocalization.Scripts;


public class InventoryFish : MonoBehaviour
{
    public FishDatabaseSO fishDatabaseSO;
    public Inventory inventory;
    public UIAnimationController uIAnimationController;
    public InventoryConfirmationScreen inventoryConfirmationScreen;

    public GameObject fishInvetoryButton;
    public GameObject inventoryContentPanel;

    public GameObject inventoryEmpty;

    /// <summary>
    /// Unity calls OnEnable before Start on the first activation. This flag makes that first
    /// OnEnable do nothing, so Start builds the first list.
    /// </summary>
    bool isStartCalled = false;

    #region Unity Methods
    void OnEnable()
    {
        if (isStartCalled)
        {
            InitialiseFishInventory();
        }
    }

    void Start()
    {
        isStartCalled = true;
        InitialiseFishInventory();
    }

    #endregion

    private void InitialiseFishInventory()
    {
        GameObject newFish = null;
        GameObject fishPhotoPanel = null;
        GameObject fishNamePanel = null;
        GameObject fishOwnedAmountPanel = null;
        Image fishImage = null;
        Text fishName = null;
        Text fishOwnedAmount = null;
        EquipFishButton equipFishButton = null;

        // The placeholder is only shown here; for an empty list the loop below runs zero times.
        if (inventory.fishInInventory.Count == 0)
        {
            inventoryEmpty.SetActive(true);
        }

        for (int i = 0; i < inventory.fishInInventory.Count; i++)
        {
            newFish = Instantiate(fishInvetoryButton, inventoryContentPanel.transform.position, Quaternion.identity);

            // The parent is set after instantiation, and localScale is then forced to one so the
            // row's scale matches the panel.
            newFish.transform.SetParent(inventoryContentPanel.transform);
            
            newFish.GetComponent<RectTransform>().localScale = Vector3.one;

            equipFishButton = newFish.GetComponent<EquipFishButton>();

            fishPhotoPanel = newFish.transform.Find("FishImage(Image)").gameObject;
            fishNamePanel = newFish.transform.Find("FishName(Text)").gameObject;
            fishOwnedAmountPanel = newFish.transform.Find("FishOwnedAmount(Text)").gameObject;

            fishImage = fishPhotoPanel.GetComponent<Image>();
            fishName = fishNamePanel.GetComponent<Text>();
            fishOwnedAmount = fishOwnedAmountPanel.GetComponent<Text>();

            fishImage.sprite = fishDatabaseSO.GetImageOfAFish(inventory.fishInInventory[i].worldMapLocalMapIndex, inventory.fishInInventory[i].fishType, inventory.fishInInventory[i].fishIndexInType);
            fishName.text = fishDatabaseSO.GetNameOfAFish(inventory.fishInInventory[i].worldMapLocalMapIndex, inventory.fishInInventory[i].fishType, inventory.fishInInventory[i].fishIndexInType);
            fishOwnedAmount.text = "" + inventory.fishInInventory[i].amountOwned.ToString("F1") + "Kg";

            // The row stores i, its position in fishInInventory, so it points at the right fish
            // only while that list keeps its order.
            equipFishButton.SetIndexes(i);
            equipFishButton.SetConfirmationScreen(inventoryConfirmationScreen);

            uIAnimationController.uIAnimation_Temp.Add(newFish.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishPhotoPanel.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishName.GetComponent<UIAnimation>());
            uIAnimationController.uIAnimation_Temp.Add(fishOwnedAmount.GetComponent<UIAnimation>());
        }
    }

    /// <summary>
    /// Hides the placeholder so the next build decides again whether to show it.
    /// </summary>
    private void OnDisable()
    {
        inventoryEmpty.SetActive(false);
    }

}
