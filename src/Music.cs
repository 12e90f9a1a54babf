/*
 * Plays background music and a shared button-click sound from one object kept across scene loads;
 * later copies destroy themselves in Awake. The on/off setting lives in
 * GeneralInformationHolder.isMusic, which Load sets from music.dat at startup and Save writes back
 * on pause, disable, destroy and quit. CrossfadeBackgroundMusic fades between tracks in
 * backgroundMusic by index and records the playing one in currentBackgroundMusic. The four named
 * coroutines fade between the mainMenu, waitingForFish and fishOnHook sources directly and leave
 * that index untouched. The coroutines must be run with StartCoroutine.
 */
using System.Collections;
using UnityEngine;
using System.IO;

public class Music : MonoBehaviour
{
    /// <summary>
    /// This flag is shared by every Music instance. The first one to run Awake clears it, so any
    /// later one destroys itself.
    /// </summary>
    private static bool isOriginalMusic = true;

    public AudioSource[] backgroundMusic;
    public enum BackgroundMusicNames { MAIN_MENU = 0, WAITING_FOR_FISH = 1, FISH_ON_HOOK = 2 } // indexes into backgroundMusic
    public AudioSource mainMenu;
    public AudioSource waitingForFish;
    public AudioSource fishOnHook;
    /// <summary>
    /// It is static so Music.ButtonClick can be called without a Music reference. Only the
    /// surviving instance's Awake assigns it, from a child object named ButtonClick.
    /// </summary>
    public static AudioSource buttonClick;

    public GameObject line;

    public float crossfadeSpeed;
    private int currentBackgroundMusic;

    private void Awake()
    {
        if (isOriginalMusic)
        {
            DontDestroyOnLoad(gameObject);
            isOriginalMusic = false;

            // Load must run before the isMusic check below, because Load is what sets that flag
            // from the saved file.
            Load();
            if (GeneralInformationHolder.isMusic)
            {
                backgroundMusic[currentBackgroundMusic].Play();
            }

            buttonClick = transform.Find("ButtonClick").GetComponent<AudioSource>();
        }
        else
        {
            // The destroyed copy still runs OnDisable and OnDestroy, which call Save with the
            // current isMusic value.
            Destroy(gameObject);
        }
    }

    public void SetMusicOnOff()
    {
        if (GeneralInformationHolder.isMusic)
        {
            backgroundMusic[currentBackgroundMusic].Play();
        }
        else
        {
            backgroundMusic[currentBackgroundMusic].Stop();
        }
    }

    public void ToggleIsMusic()
    {
        if (GeneralInformationHolder.isMusic)
        {
            backgroundMusic[currentBackgroundMusic].Play();
            // The current track may still be at volume 0. While music is off,
            // CrossfadeBackgroundMusic changes only the index, so a track faded out earlier would
            // otherwise play silently.
            backgroundMusic[currentBackgroundMusic].volume = 1;
            ButtonClick();
        }
        else
        {
            backgroundMusic[currentBackgroundMusic].Stop();
        }
    }
    /// <summary>
    /// A fade lasts about 1 / crossfadeSpeed seconds, so crossfadeSpeed 0.5 takes about 2 seconds.
    /// crossfadeSpeed must be positive or the loop never ends.
    /// </summary>
    public IEnumerator CrossfadeBackgroundMusic(int toIndex)
    {
        if (currentBackgroundMusic != toIndex)
        {
            if (GeneralInformationHolder.isMusic)
            {
                bool isFading = true;

                backgroundMusic[toIndex].volume = 0;
                backgroundMusic[toIndex].Play();

                while (isFading)
                {
                    backgroundMusic[toIndex].volume += crossfadeSpeed * Time.deltaTime;
                    backgroundMusic[currentBackgroundMusic].volume -= crossfadeSpeed * Time.deltaTime;
                    // These exact comparisons can end the loop because AudioSource.volume is
                    // clamped to 0 to 1, so the volumes settle on exactly 1 and 0.
                    if (backgroundMusic[toIndex].volume == 1 && backgroundMusic[currentBackgroundMusic].volume == 0)
                    {
                        isFading = false;
                    }
                    yield return null;
                }

                backgroundMusic[currentBackgroundMusic].Stop();

                currentBackgroundMusic = toIndex;
            }
            else
            {
                // With music off no track is playing, so only the index changes. The new track
                // starts when music is switched on again.
                currentBackgroundMusic = toIndex;
            }
        }
    }

    public static void ButtonClick()
    {
        if (GeneralInformationHolder.isMusic)
        {
            buttonClick.Play();
        }
    }

    /// <summary>
    /// This runs the same fade as CrossfadeBackgroundMusic on fixed sources and does not check
    /// isMusic. The three coroutines below differ only in which source rises and which falls.
    /// </summary>
    public IEnumerator MainMenuToWaitingForFish()
    {
        bool isFading = true;
        waitingForFish.volume = 0;
        waitingForFish.Play();

        while (isFading)
        {
            waitingForFish.volume += crossfadeSpeed * Time.deltaTime;
            mainMenu.volume -= crossfadeSpeed * Time.deltaTime;

            if (waitingForFish.volume == 1 && mainMenu.volume == 0)
            {
                isFading = false;
            }

            yield return null;
        }

        mainMenu.Stop();
    }

    public IEnumerator WaitingForFishToMainMenu()
    {
        bool isFading = true;
        mainMenu.volume = 0;
        mainMenu.Play();

        while (isFading)
        {
            mainMenu.volume += crossfadeSpeed * Time.deltaTime;
            waitingForFish.volume -= crossfadeSpeed * Time.deltaTime;

            if (mainMenu.volume == 1 && waitingForFish.volume == 0)
            {
                isFading = false;
            }

            yield return null;
        }

        waitingForFish.Stop();
    }

    public IEnumerator WaitingForFishToFishOnHook()
    {
        bool isFading = true;
        fishOnHook.volume = 0;
        fishOnHook.Play();

        while (isFading)
        {
            fishOnHook.volume += crossfadeSpeed * Time.deltaTime;
            waitingForFish.volume -= crossfadeSpeed * Time.deltaTime;

            if (fishOnHook.volume == 1 && waitingForFish.volume == 0)
            {
                isFading = false;
            }

            yield return null;
        }

        waitingForFish.Stop();
    }

    public IEnumerator FishOnHookToWaitingForFish()
    {
        bool isFading = true;
        waitingForFish.volume = 0;
        waitingForFish.Play();

        while (isFading)
        {
            waitingForFish.volume += crossfadeSpeed * Time.deltaTime;
            fishOnHook.volume -= crossfadeSpeed * Time.deltaTime;

            if (waitingForFish.volume == 1 && fishOnHook.volume == 0)
            {
                isFading = false;
            }

            yield return null;
        }

        fishOnHook.Stop();
    }

    [System.Serializable]
    private class MusicData
    {
        public bool savedIsMusic;
    }

    private void Save()
    {
        MusicData musicData = new MusicData();
        musicData.savedIsMusic = GeneralInformationHolder.isMusic;
        File.WriteAllText(Application.persistentDataPath + "/music.dat", JsonUtility.ToJson(musicData));
    }

    private void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/music.dat"))
        {
            MusicData tempMusicData = null;
            try
            {
                tempMusicData = JsonUtility.FromJson<MusicData>(File.ReadAllText(Application.persistentDataPath + "/music.dat"));
            }
            catch (System.ArgumentException)
            {
            }

            // A missing file, an unparseable file (tempMusicData stays null after the caught
            // ArgumentException), or a saved true all mean music on. Only a saved false turns it
            // off.
            GeneralInformationHolder.isMusic = tempMusicData == null || tempMusicData.savedIsMusic;
        }
        else
        {
            GeneralInformationHolder.isMusic = true;
        }
    }

    /// <summary>
    /// Each of these four callbacks overwrites music.dat with the current isMusic value.
    /// </summary>
    private void OnApplicationPause()
    {
        Save();
    }

    private void OnDisable()
    {
        Save();
    }

    private void OnDestroy()
    {
        Save();
    }

    private void OnApplicationQuit()
    {
        Save();
    }
}
