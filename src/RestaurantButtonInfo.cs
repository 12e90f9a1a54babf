/*
 * Opens the restaurant panel from a world-map button. Awake finds the panel under Canvas and the
 * tutorial controller by object name. SetButton must then supply the world-map panel that OnClick
 * hides. OnClick shows the restaurant tutorial only on the first visit.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestaurantButtonInfo : MonoBehaviour
{
    public RestaurantDatabaseSO restaurantDatabaseSO;

    public Text restaurantName;

    private GameObject restaurantPanel;
    private GameObject worldMapPanel;

    private UIAnimationController uIAnimationController;

    private UITutorialPerScreen uITutorialPerScreen;

    private void Awake()
    {
        restaurantPanel = GameObject.Find("Canvas").transform.Find("Restaurant(Panel)").gameObject;
        uITutorialPerScreen = GameObject.Find("Tutorials").GetComponent<UITutorialPerScreen>();
    }

    public void SetButton(UIAnimationController newUIAnimationController, GameObject newWorldMapLocalMap)
    {
        uIAnimationController = newUIAnimationController;
        worldMapPanel = newWorldMapLocalMap;
    }

    public void OnClick()
    {
        restaurantPanel.SetActive(true);
        worldMapPanel.SetActive(false);

        // The tutorial is shown and marked as shown at once, so later clicks skip it.
        if (!uITutorialPerScreen.GetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.RESTAURANT))
        {
            uITutorialPerScreen.SetTutorialScreenActive((int)UITutorialPerScreen.MainMenuScreenType.RESTAURANT);
            uITutorialPerScreen.SetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.RESTAURANT);
        }
    }
}
