/*
 * After one frame, finds the Music object, starts a crossfade to the main menu track and forces a
 * garbage collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuAwake : MonoBehaviour
{
    Music music;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0f);

        music = GameObject.Find("Music").GetComponent<Music>();

        StartCoroutine(music.CrossfadeBackgroundMusic((int)Music.BackgroundMusicNames.MAIN_MENU));
        GC.Collect();
    }
}
