/*
 * Fills in and shows a reusable item confirmation panel, rewiring its OK button each time so that
 * a press runs the optional caller action and then hides the panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class InventoryConfirmationScreen : MonoBehaviour
{
    public UIAnimationController uIAnimationController_ConfirmationScreen;
    public GameObject rarity;
    public Text rarityText;
    public Button okButton;
    public Text okButtonText;
    public Text nameText;
    public Text descriptionText;
    public Image image;

    public void SetConfirmationPanelInactive()
    {
        gameObject.SetActive(false);
    }
    public void SetupScreen(string newOkButtonText, string newNameText, string newDescriptionText, Sprite newImage, bool showRarity, string newRarityText = "", UnityAction okButtonAction = null)
    {
        rarity.SetActive(showRarity);
        // The text is set even when rarity is hidden, so the empty default clears text left from
        // an earlier setup.
        rarityText.text = newRarityText;

        okButtonText.text = newOkButtonText;
        nameText.text = newNameText;
        descriptionText.text = newDescriptionText;
        image.sprite = newImage;

        // Clears only listeners added from code, so actions from earlier setups do not pile up;
        // listeners set in the Inspector remain.
        okButton.onClick.RemoveAllListeners();

        if (okButtonAction != null)
        {
            okButton.onClick.AddListener(okButtonAction);
        }
        okButton.onClick.AddListener(SetConfirmationPanelInactive);

        gameObject.SetActive(true);
    }
}
