using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map button that opens a shop; SetButton must run before OnClick or the references are null.
/// </summary>
public class ShopButtonInfo : MonoBehaviour
{
    public ShopDatabaseSO shopDatabaseSO; // the shop database
    public Text shopName; // the text of the list


    private UITutorialPerScreen uITutorialPerScreen;


    // the sources
    private ShopMain shopMain; // the shop main
    private UIAnimationController uIAnimationController; // the UI animation controller

    // the parent of the button
    private GameObject worldMapPanel;



    // set the button
    public void SetButton(ShopMain newShopMain, UIAnimationController newUIAnimationController, GameObject newWorldMapLocalMap)
    {
        // the tutorial
        uITutorialPerScreen = GameObject.Find("Tutorials").GetComponent<UITutorialPerScreen>();

        // initialise the sources
        shopMain = newShopMain;
        uIAnimationController = newUIAnimationController;
        worldMapPanel = newWorldMapLocalMap;
    }


    // on click
    public void OnClick()
    {
        // show the shop
        shopMain.ShopPanelSetActive(true);

        // hide the map
        worldMapPanel.SetActive(false);
        // Tutorial screen 5 is shown only the first time a shop is opened and then marked as
        // shown.
        if (!uITutorialPerScreen.GetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.SHOP))
        {
            uITutorialPerScreen.SetTutorialScreenActive((int)UITutorialPerScreen.MainMenuScreenType.SHOP);
            uITutorialPerScreen.SetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.SHOP);
        }
    } // OnClick()
} // ShopButtonInfo class
