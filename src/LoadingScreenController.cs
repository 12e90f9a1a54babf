/*
 * Loads the MainMenu scene additively in the background and lets it activate once loading is done.
 * It then makes MainMenu the active scene and unloads LaunchScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class LoadingScreenController : MonoBehaviour
{
    /// <summary>
    /// Being static, this value survives scene switches for the rest of the run.
    /// </summary>
    public static bool sceneLoadedForTheFirstTime = true;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0f);
        StartCoroutine(StartLoadSceneAsync());
    }

    public void LoadSceneAsync()
    {
        StartCoroutine(StartLoadSceneAsync());
    }

    IEnumerator StartLoadSceneAsync()
    {
        AsyncOperation operationMainMenu = SceneManager.LoadSceneAsync("MainMenu", LoadSceneMode.Additive);
        operationMainMenu.allowSceneActivation = false;
        while (!operationMainMenu.isDone)
        {
            // While activation is disallowed, Unity holds progress at 0.9, so reaching it means
            // loading has finished; isDone only becomes true after activation.
            if (operationMainMenu.progress >= 0.9f)
            {
                operationMainMenu.allowSceneActivation = true;
            }
            yield return new WaitForEndOfFrame();
        }
        SceneManager.SetActiveScene(SceneManager.GetSceneByName("MainMenu"));
        SceneManager.UnloadSceneAsync("LaunchScene");
    }
}
