/*
 * Keeps one SceneTransitionController across scene loads. The first to wake clears a static flag
 * and calls DontDestroyOnLoad, and any later copy destroys itself in Awake.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransitionController : MonoBehaviour
{
    private static bool isOriginalSceneTransition = true;

    private void Awake()
    {
        if (isOriginalSceneTransition)
        {
            DontDestroyOnLoad(gameObject);
            isOriginalSceneTransition = false;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void StartTransition()
    {
        StartCoroutine(SceneTransition());
    }

    IEnumerator SceneTransition()
    {
        yield return null;
    }
}
