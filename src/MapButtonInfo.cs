using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Button on the world or local map; it opens a local map or loads a fishing level depending on
/// isRedirectingToGameScene.
/// </summary>
public class MapButtonInfo : MonoBehaviour
{
    public Sprite lockedLocalMap; // the locked local map image
    public Image image; // the image of the local map


    private UIMapController uIMapController;
    private UIAnimationController uIAnimationController;
    private Music music; // to control the music

    // the tutorial controller
    private UITutorialPerScreen uITutorialPerScreen;
    

    // the scene transition
    private GameObject sceneTransition;


    // UI elements
    private Image buttonImage;
    private Color buttonImageColor;
    private Text text;
    private Color textColor;


    // the local map information
    private int worldMapIndex;
    private int worldMapLocalMapIndex;
    private int localMapIndex;
    private bool isRedirectingToGameScene; // whether this button cause to redirect to game scene
    private bool isUnlocked; // whether unlocked




    // set the button
    public void SetButton(UIMapController newUIMapController, UIAnimationController newUIAnimationController, Music newMusic, GameObject newSceneTransition, int newWorldMapIndex, int newWorldMapLocalMapIndex, int newLocalMapIndex, bool newIsRedirectingToGameScene, bool newIsUnlocked)
    {
        // Requires a GameObject named Tutorials with UITutorialPerScreen.
        uITutorialPerScreen = GameObject.Find("Tutorials").GetComponent<UITutorialPerScreen>();

        // initialise
        uIMapController = newUIMapController;
        uIAnimationController = newUIAnimationController;
        music = newMusic;

        // the scene transition
        sceneTransition = newSceneTransition;

        // initialise the indices of the maps
        worldMapIndex = newWorldMapIndex;
        worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        localMapIndex = newLocalMapIndex;

        // whether this button cause to redirect to game scene
        isRedirectingToGameScene = newIsRedirectingToGameScene;

        // whether unlocked
        isUnlocked = newIsUnlocked;


        // if the map is locked and the button is able to redirect to game scene
        if (!isUnlocked && isRedirectingToGameScene)
        {
            // set the alpha values
            buttonImage = GetComponent<Image>();
            buttonImageColor = buttonImage.color;
            buttonImageColor.a = 0.34f;
            buttonImage.color = buttonImageColor;

            text = transform.GetChild(0).GetComponent<Text>();
            // The text takes the button image's colour, not its own, with alpha 0.34.
            textColor = buttonImage.color;
            textColor.a = 0.34f;
            text.color = textColor;


            // if the local map is unlocked already (hence, can show how many maps are unlocked)
            if (isUnlocked)
            {
                // they are stored together
                image.sprite = lockedLocalMap;
            }
        }
    } // SetButton()

    



    // on this map's button clicked
    public void OnClick()
    {
        // if this map is unlocked
        if (isUnlocked)
        {
            // if the user is choosing local map in world map
            if (!isRedirectingToGameScene)
            {
                // play click sfx
                Music.ButtonClick();


                // save the index
                GeneralInformationHolder.currentWorldMapLocalMapIndex = worldMapLocalMapIndex;

                // this time with the world map index also
                uIMapController.DeleteOldButtons();
                uIMapController.GenerateLocalMap(worldMapIndex, worldMapLocalMapIndex);


                // show the local maps
                uIMapController.InWorldMap = false;


                // if the tutorial for local map is not shown
                if (!uITutorialPerScreen.GetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.ISLAND))
                {
                    uITutorialPerScreen.SetTutorialScreenActive((int)UITutorialPerScreen.MainMenuScreenType.ISLAND);
                    uITutorialPerScreen.SetIsTutorialShown_MainMenu((int)UITutorialPerScreen.MainMenuScreenType.ISLAND);
                }
                // Saves tutorial state on each click, even when nothing changed.
                uITutorialPerScreen.Save();
            }
            // if the user choosing fishing zone in local map
            else
            {
                // play click sfx
                Music.ButtonClick();


                // save the index
                GeneralInformationHolder.currentWorldMapLocalMapIndex = worldMapLocalMapIndex;
                GeneralInformationHolder.currentLocalMapIndex = localMapIndex;

                // Scene names must follow Level_world_localmap_level, e.g. 1, 2 and 3 give
                // Level_1_2_3, and be in the build.
                StartCoroutine(StartLoadSceneAsync("Level_0_Base", "Level_" + worldMapIndex + "_" + worldMapLocalMapIndex + "_" + localMapIndex));

                uITutorialPerScreen.Save();
            } // else
        } // if
        // if this map is locked
        else
        {
        } // else
    } // OnClick()



    // called in onclick
    IEnumerator StartLoadSceneAsync(string levelBase, string levelSelected)
    {
        // activate the scene transition
        sceneTransition.SetActive(true);


        // Both scenes load additively with the main menu still loaded.
        AsyncOperation operationLevelBase = SceneManager.LoadSceneAsync(levelBase, LoadSceneMode.Additive); // level base
        AsyncOperation operationLevelSelected = SceneManager.LoadSceneAsync(levelSelected, LoadSceneMode.Additive); // level

        // allow scene activation will be true by default
        // change it to false
        // in this case, as operation has already started, so allow scene activation be false will pause the progress at 90% (Reference: https://docs.unity3d.com/ScriptReference/AsyncOperation-allowSceneActivation.html)
        operationLevelBase.allowSceneActivation = false;
        // Holding activation makes both loads stop at 0.9 progress until released.
        operationLevelSelected.allowSceneActivation = false;



        // the main menu is unloaded once
        bool isMainMenuUnloading = false;

        // if the progress of the scene is 0 ~ 0.9f, it is loading... (Reference: https://docs.unity3d.com/ScriptReference/AsyncOperation-progress.html)
        // so if the level is not completely loaded yet, it will run the next few lines
        while (!operationLevelBase.isDone || !operationLevelSelected.isDone)
        {
            // if the progress of the scene will be 0.9f
            // it means the scene are loaded 90%, start to activate the next level
            if (operationLevelBase.progress >= 0.9f || operationLevelSelected.progress >= 0.9f)
            {
                operationLevelBase.allowSceneActivation = true;
                operationLevelSelected.allowSceneActivation = true;

                // unload the main menu so that the user will feel it is seamless
                if (!isMainMenuUnloading)
                {
                    SceneManager.UnloadSceneAsync("MainMenu");
                    isMainMenuUnloading = true;
                }
            } // if


            yield return new WaitForEndOfFrame(); // wait until this frame finish to run the next lines
        } // while

        // The level base ends up as the active scene, since it is set last.
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(levelSelected));
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(levelBase));
    } // StartLoadSceneAsync()
} // MapButtonInfo class



/// <summary>
/// Saved unlock tree: world maps contain local maps, which contain levels.
/// </summary>
[System.Serializable]
public class WorldMapsUnlockStatus
{
    public bool isUnlocked;
    public List<WorldMapLocalMapsUnlockStatus> worldMapLocalMapsUnlockStatus = new List<WorldMapLocalMapsUnlockStatus>();
}


[System.Serializable]
public class WorldMapLocalMapsUnlockStatus
{
    public bool isUnlocked;
    public List<LocalMapsUnlockStatus> localMapsUnlockStatus = new List<LocalMapsUnlockStatus>();
}

[System.Serializable]
public class LocalMapsUnlockStatus
{
    public bool isUnlocked;
}
