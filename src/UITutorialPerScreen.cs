using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Shows a screen's tutorial the first time the screen opens. The main menu and the game scene
/// each hold one (the main menu's on a GameObject named Tutorials), with one tutorial screen object
/// per screen index. Both keep all the shown flags, main menu and game scene alike, as JSON in
/// tutorials.dat under persistentDataPath, so a tutorial shows once per player.
/// </summary>
public class UITutorialPerScreen : MonoBehaviour
{
    /// <summary>
    /// The main-menu screen indexes, passed as ints; index 0 has no tutorial.
    /// </summary>
    public enum MainMenuScreenType
    {
        INVENTORY = 1,
        ISLAND = 2,
        RESTAURANT = 3,
        RESTAURANT_SELL = 4,
        SHOP = 5
    }

    // the tutorial screens, indexed by screen; an index without a tutorial stays empty
    public GameObject[] tutorialScreens_MainMenu; // indexed by MainMenuScreenType
    public GameObject[] tutorialScreens_GameScene; // 1: the first bite

    // the shown flags, indexed like the screens; an index past the end has not been shown
    private List<bool> isTutorialShown_MainMenu;
    private List<bool> isTutorialShown_GameScene;



    private void Awake()
    {
        // Loaded in Awake, so the flags are there before any button or the fight asks for them.
        Load();
    } // Awake()



    // show the tutorial screen of a main-menu screen
    public void SetTutorialScreenActive(int screenIndex)
    {
        tutorialScreens_MainMenu[screenIndex].SetActive(true);
    } // SetTutorialScreenActive()



    // show the tutorial screen of a game-scene screen
    public void SetTutorialScreenActive_GameScene(int screenIndex)
    {
        tutorialScreens_GameScene[screenIndex].SetActive(true);
    } // SetTutorialScreenActive_GameScene()



    public bool GetIsTutorialShown_MainMenu(int screenIndex)
    {
        return GetIsTutorialShown(isTutorialShown_MainMenu, screenIndex);
    }

    public void SetIsTutorialShown_MainMenu(int screenIndex)
    {
        SetIsTutorialShown(isTutorialShown_MainMenu, screenIndex);
    }

    public bool GetIsTutorialShown_GameScene(int screenIndex)
    {
        return GetIsTutorialShown(isTutorialShown_GameScene, screenIndex);
    }

    public void SetIsTutorialShown_GameScene(int screenIndex)
    {
        SetIsTutorialShown(isTutorialShown_GameScene, screenIndex);
    }



    private bool GetIsTutorialShown(List<bool> isTutorialShown, int screenIndex)
    {
        return screenIndex < isTutorialShown.Count && isTutorialShown[screenIndex];
    }

    private void SetIsTutorialShown(List<bool> isTutorialShown, int screenIndex)
    {
        // The list grows to the index, so a flag can be set before any lower one.
        while (isTutorialShown.Count <= screenIndex)
        {
            isTutorialShown.Add(false);
        }

        isTutorialShown[screenIndex] = true;
    }



    // save the shown flags
    public void Save()
    {
        TutorialData tutorialData = new TutorialData();

        // Both lists are written, so the game scene's copy keeps the main menu's flags and the
        // other way round.
        tutorialData.savedIsTutorialShown_MainMenu = isTutorialShown_MainMenu;
        tutorialData.savedIsTutorialShown_GameScene = isTutorialShown_GameScene;

        File.WriteAllText(Application.persistentDataPath + "/tutorials.dat", JsonUtility.ToJson(tutorialData));
    } // Save()



    // load the shown flags
    private void Load()
    {
        TutorialData tutorialData = null;

        if (File.Exists(Application.persistentDataPath + "/tutorials.dat"))
        {
            try
            {
                tutorialData = JsonUtility.FromJson<TutorialData>(File.ReadAllText(Application.persistentDataPath + "/tutorials.dat"));
            }
            catch (System.ArgumentException)
            {
            }
        }

        // A missing file, malformed JSON or a missing list all count as no tutorial shown yet.
        isTutorialShown_MainMenu = tutorialData != null && tutorialData.savedIsTutorialShown_MainMenu != null ? tutorialData.savedIsTutorialShown_MainMenu : new List<bool>();
        isTutorialShown_GameScene = tutorialData != null && tutorialData.savedIsTutorialShown_GameScene != null ? tutorialData.savedIsTutorialShown_GameScene : new List<bool>();
    } // Load()



    // on pause
    private void OnApplicationPause()
    {
        Save();
    } // OnApplicationPause()



    // on destroy
    private void OnDestroy()
    {
        Save();
    } // OnDestroy()


    [System.Serializable]
    private class TutorialData
    {
        public List<bool> savedIsTutorialShown_MainMenu;
        public List<bool> savedIsTutorialShown_GameScene;
    } // TutorialData class
} // UITutorialPerScreen class
