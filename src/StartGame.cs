/*
 * Hides the main menu and shows the gameplay panel along with its cast slider and button when
 * StartCasting is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public GameObject mainMenuPanel;
    public GameObject gameplayPanel;

    public GameObject castSlider;
    public GameObject castButton;

    public void StartCasting()
    {
        mainMenuPanel.SetActive(false);
        gameplayPanel.SetActive(true);

        castSlider.SetActive(true);
        castButton.SetActive(true);
    }
}
