using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// On load, opens the map directly when BackToMainMenu set a force flag.
/// </summary>
public class MainMenuController : MonoBehaviour
{
    public GameObject mainMenu;
    public UIMapController uIMapController;

    private void Awake()
    {
        // if force to world map, show world map
        if (GeneralInformationHolder.forceToWorldMap)
        {
            // Flags are cleared before use so the redirect happens once; the world map flag wins
            // if both are set.
            GeneralInformationHolder.forceToWorldMap = false;

            mainMenu.SetActive(false);

            // go to the map
            uIMapController.EnableAndInitialise(true);
        }
        // if force to world map local map, show world map local map
        else if (GeneralInformationHolder.forceToWorldMapLocalMap)
        {
            GeneralInformationHolder.forceToWorldMapLocalMap = false;

            mainMenu.SetActive(false);

            // False means the local map rather than the world map, matching ShopBackButton.
            uIMapController.EnableAndInitialise(false);
        } // else if
    } // Awake()
} // MainMenuController class
