using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/*
 * this script is attached to the shop confirmation screen
 * this will play when the player click a particular item and want to buy it
 **/

public class ShopConfirmationScreen : MonoBehaviour
{
    public UIAnimationController uIAnimationController_ConfirmationScreen; // the UI animation controller

    // the buttons
    public GameObject cancelButtonObject;
    public GameObject okButtonObject;
    public Button cancelButton;
    public Button okButton;

    // the texts and image
    public Text nameText; // the name of the item
    public Text cancelButtonText; // the cancel button text
    public Text okButtonText; // the ok button text
    public Text messageText; // the confirmation message
    public Text descriptionText; // the description of the item
    public Image image; // the image of the item


    // set the confirmation panel inactive
    public void SetConfirmationPanelInactive()
    {
        gameObject.SetActive(false);
    } // SetConfirmationPanelInactive()



    // set up the screen
    public void SetupScreen(bool cancelButtonIsActive, bool okButtonIsActive, string newCancelButtonText, string newOkButtonText, string newNameText, string newMessageText, string newDescriptionText, Sprite newImage, UnityAction okButtonAction)
    {
        // set the buttons
        cancelButtonObject.SetActive(cancelButtonIsActive);
        okButtonObject.SetActive(okButtonIsActive);

        // set the button texts
        cancelButtonText.text = newCancelButtonText;
        okButtonText.text = newOkButtonText;


        // set the name text
        nameText.text = newNameText;

        // set the confirmation message
        messageText.text = newMessageText;

        // set the description
        descriptionText.text = newDescriptionText;

        // set the image
        image.sprite = newImage;



        // remove all the listeners
        okButton.onClick.RemoveAllListeners();

        // the on click functionality
        if (okButtonAction != null)
        {
            // A null action is allowed; ok then only closes the dialog.
            okButton.onClick.AddListener(okButtonAction);
        }


        // hide the confirmation screen
        okButton.onClick.AddListener(SetConfirmationPanelInactive);

        // show the confirmation screen
        gameObject.SetActive(true);
    } // SetupScreen()

} // ShopConfirmationScreen class
