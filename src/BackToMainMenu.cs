using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Returns from the gameplay panel to the main menu and sets flags telling the main menu which map
/// to show next.
/// </summary>
public class BackToMainMenu : MonoBehaviour
{
    // the UI elements in gameplay panel
    public RodController rodCastController;
    public GameObject fishFightResultName;
    public GameObject backButton; // the back button
    public GameObject retryButton; // the retry button


    // the panels
    public GameObject gameplayPanel;
    public GameObject mainMenuPanel;



    // the music
    public Music music;

    // get the music component
    void Awake()
    {
        // get the music
        music = GameObject.Find("Music").GetComponent<Music>();
    }


    // set the active status of back button
    public void SetBackButtonActive(bool activeStatus)
    {
        backButton.SetActive(activeStatus);
    } // SetBackButtonActive()


    // go back to main menu (gameplay panel is active)
    public void Back()
    {
        // destroy the result
        Destroy(GameObject.FindGameObjectWithTag("FishResult"));

        // reset the rod animation
        rodCastController.SetRodAnimationTrigger("AnyToIdle");


        // reset the UI in the game play screen
        fishFightResultName.SetActive(false);
        backButton.SetActive(false);
        retryButton.SetActive(false);


        gameplayPanel.SetActive(false);
        mainMenuPanel.SetActive(true);
    } // Back()



    // force to world map panel
    public void BackToMainMenu_ForceWorldMap()
    {
        // Read and cleared by MainMenuController.Awake.
        GeneralInformationHolder.forceToWorldMap = true;
        SceneManager.LoadScene("MainMenu");
    } // BackToMainMenu_ForceWorldMap()



    // force to world map local map
    public void BackToMainMenu_ForceWorldMapLocalMap()
    {
        // Read and cleared by MainMenuController.Awake when the world map flag is not set.
        GeneralInformationHolder.forceToWorldMapLocalMap = true;
        SceneManager.LoadScene("MainMenu");
    } // BackToMainMenu_ForceWorldMapLocalMap()
} // BackToMainMenu class
