/*
 * Runs one fishing fight as a phase number that Update dispatches on: -1 resets, -3 waits a random
 * hook delay, 0 and 1 alternate on random deadlines while a fight clock runs, 2 is a catch when
 * that clock reaches the drawn duration, 3 is a loss when health reaches zero and 4 is paused.
 * Every change except the instant switch used for pausing goes through the SetFightPhase
 * coroutine. It parks the phase at -2, runs the new phase's entry work at once, waits 0.1 seconds
 * and only then commits the phase. Difficulty values come from the database for the map indices
 * held in GeneralInformationHolder.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishFightController : MonoBehaviour
{
    public DifficultyDatabaseSO difficultyDatabaseSO;

    public FishMovement fishMovement;
    public TouchAndHoldController touchAndHoldController;
    public RodController rodController;
    public HealthController healthController;
    public ScoreController scoreController;
    public FishFightResult fishFightResult;
    public CastController castController;
    public UITutorialPerScreen uITutorialPerScreen;
    public AdsController adsController;
    public GameObject pauseButtonObj;

    public GameObject resumeTimeRemainingObj;
    public GameObject timeRemainingObj;

    public Text resumeTimeRemainingText;
    public Text timeRemainingText;

    public float resumeDuration;
    /// <summary>
    /// fightDuration and hookDuration are redrawn from the difficulty data on every reset to phase
    /// -1, including the one Awake starts, so values set in the Inspector are overwritten.
    /// </summary>
    public float fightDuration;
    public float holdMaxDuration;
    /// <summary>
    /// The four frequency fields are bounds, in seconds of fight time, for the random length of
    /// each hold phase (0) and release phase (1).
    /// </summary>
    public float holdMinApproximateFrequency;
    public float holdMaxApproximateFrequency;
    public float releaseMaxDuration;
    public float releaseMinApproximateFrequency;
    public float releaseMaxApproximateFrequency;
    public float hookDuration;


    private Music music;

    /// <summary>
    /// The fight clock in seconds. It advances only while isFishOnHook is set, in phases 0, 1 and
    /// -2, and drives both the phase deadlines and the win condition.
    /// </summary>
    private float totalTimeElapsed = 0f;

    /// <summary>
    /// These are deadlines on the fight clock: releaseTime ends phase 0 and holdTime ends phase 1,
    /// while hookTimeElapsed counts only during phase -3.
    /// </summary>
    private float holdTime = 0f;
    private float releaseTime = 0f;
    private float hookTimeElapsed = 0f;

    private int fightPhase;
    /// <summary>
    /// The phase that Resume returns to.
    /// </summary>
    private int savedFightPhase;

    /// <summary>
    /// One cached WaitForSeconds is reused by every transition instead of allocating one per call.
    /// </summary>
    private WaitForSeconds phaseTransitionDuration;

    private bool isFightOver;
    private bool isFishOnHook;
    private bool isPaused;

    private void Awake()
    {
        // This must exist before the reset below reaches its yield, because a null yield would
        // wait one frame instead of 0.1 seconds.
        phaseTransitionDuration = new WaitForSeconds(0.1f);
        // StartCoroutine runs the -1 entry work synchronously, so durations and timers are drawn
        // before the first Update.
        StartCoroutine(SetFightPhase(-1));

        music = GameObject.Find("Music").GetComponent<Music>();
        StartCoroutine(music.CrossfadeBackgroundMusic((int)Music.BackgroundMusicNames.WAITING_FOR_FISH));

        holdMinApproximateFrequency = difficultyDatabaseSO.GetHoldMinFrequency(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex);
        holdMaxApproximateFrequency = difficultyDatabaseSO.GetHoldMaxFrequency(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex);
        releaseMinApproximateFrequency = difficultyDatabaseSO.GetReleaseMinFrequency(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex);
        releaseMaxApproximateFrequency = difficultyDatabaseSO.GetReleaseMaxFrequency(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex);
    }

    private void Update()
    {
        // Phase -2 still runs TotalTimeControl, so the clock keeps going through the 0.1-second
        // transitions; phases -1, 2, 3 and 4 do nothing per frame.
        switch (fightPhase)
        {
            case -3:
                {
                    WaitForFishToHook();

                    break;
                }
            case -2:
                {
                    TotalTimeControl();

                    break;
                }
            case -1:
                {
                    break;
                }
            case 0:
                {
                    TotalTimeControl();
                    HoldTimeControl();
                    FishFightHealthCheck();

                    break;
                }
            case 1:
                {
                    TotalTimeControl();
                    ReleaseTimeControl();
                    FishFightHealthCheck();

                    break;
                }
            case 2:
                {
                    break;
                }
            case 3:
                {
                    break;
                }
            case 4:
                {
                    break;
                }
        }
    }

    private void WaitForFishToHook()
    {
        // For example, a hookDuration of 2.5 enters phase 0 on the first frame where the summed
        // deltas reach 2.5.
        hookTimeElapsed += Time.deltaTime;
        if (hookTimeElapsed >= hookDuration)
        {
            StartCoroutine(SetFightPhase(0));
        }
    }

    private void FishFightHealthCheck()
    {
        // This check runs in phases 0 and 1 only, and any health at or below zero ends the fight
        // as a loss.
        if (healthController.GetCurrentHealth() <= 0)
        {
            StartCoroutine(SetFightPhase(3));
        }
    }

    private void HoldTimeControl()
    {
        // SetFightPhase moves the phase to -2 at once, so this branch starts only one transition
        // even though the condition stays true.
        if (totalTimeElapsed >= releaseTime)
        {
            StartCoroutine(SetFightPhase(1));
        }
    }

    private void ReleaseTimeControl()
    {
        // This mirrors HoldTimeControl: phase 1 ends once the clock reaches the holdTime drawn
        // when phase 1 began.
        if (totalTimeElapsed >= holdTime)
        {
            StartCoroutine(SetFightPhase(0));
        }
    }


    private void TotalTimeControl()
    {
        if (isFishOnHook)
        {
            totalTimeElapsed += Time.deltaTime;
        }

        // SetFightPhase(2) sets isFightOver synchronously, so this flag stops the -2 phase, which
        // also calls this method, from starting the win again on later frames.
        if (totalTimeElapsed >= fightDuration && isFightOver == false)
        {
            StartCoroutine(SetFightPhase(2));
        }
    }

    public bool GetIsFightOver()
    {
        return isFightOver;
    }

    public bool GetIsFishOnHook()
    {
        return isFishOnHook;
    }

    public bool GetIsPaused()
    {
        return isPaused;
    }

    public int GetFishFightPhase()
    {
        return fightPhase;
    }

    /// <summary>
    /// Pausing switches to phase 4 at once, while unpausing only clears the flag; the saved phase
    /// comes back through StartResume.
    /// </summary>
    public void SetIsPaused(bool newIsPaused)
    {
        if (newIsPaused)
        {
            SetFishFightPhaseInstantly(4);
        }

        isPaused = newIsPaused;
    }

    /// <summary>
    /// Switches phase with no entry work and no 0.1-second wait, and marks the cast controller
    /// paused whatever the new phase is.
    /// </summary>
    public void SetFishFightPhaseInstantly(int newFishFightPhase)
    {
        // Stores the phase to return to; a second pause keeps it.
        if (fightPhase != 4)
        {
            savedFightPhase = fightPhase;
        }
        fightPhase = newFishFightPhase;
        castController.IsPaused = true;
    }

    public void StartResume()
    {
        StartCoroutine(Resume());
    }

    private System.Collections.IEnumerator Resume()
    {
        float resumeTimeElapsed = 0f;

        resumeTimeRemainingObj.SetActive(true);
        resumeTimeRemainingText.text = resumeDuration + "";

        // Counts down whole seconds, e.g. a resumeDuration of 3 shows 3, 2, 1, a second each.
        while (resumeTimeElapsed < resumeDuration)
        {
            resumeTimeRemainingText.text = (resumeDuration - resumeTimeElapsed).ToString("F0");
            yield return new WaitForSeconds(1f);

            resumeTimeElapsed++;
        }

        // After the countdown, this unpauses casting and re-enters the saved phase through
        // SetFightPhase, so that phase's entry work runs again and lastFightPhase 4 clears
        // isPaused.
        castController.IsPaused = false;
        resumeTimeRemainingObj.SetActive(false);
        pauseButtonObj.SetActive(true);
        StartCoroutine(SetFightPhase(savedFightPhase));
    }

    public System.Collections.IEnumerator SetFightPhase(int newFightPhase, float overrideTransitionDuration = 0f)
    {
        int lastFightPhase;

        lastFightPhase = fightPhase;
        // Setting -2 at once stops Update from running the old phase's checks and from starting a
        // second transition during the wait.
        fightPhase = -2;

        switch (newFightPhase)
        {
            case -3:
                {
                    pauseButtonObj.SetActive(true);

                    break;
                }
            case -2:
                {
                    break;
                }
            case -1:
                {
                    // This is a full reset for a new cast: the flags are cleared, the durations
                    // and frequencies are redrawn and every timer is zeroed.
                    isFightOver = false;
                    isFishOnHook = false;
                    isPaused = false;

                    fightDuration = Random.Range(difficultyDatabaseSO.GetTotalDurationMin(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex), difficultyDatabaseSO.GetTotalDurationMax(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex));
                    hookDuration = Random.Range(difficultyDatabaseSO.GetTotalHookDurationMin(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex), difficultyDatabaseSO.GetTotalHookDurationMax(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex));

                    holdMinApproximateFrequency = difficultyDatabaseSO.GetHoldMinFrequency(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex);
                    holdMaxApproximateFrequency = difficultyDatabaseSO.GetHoldMaxFrequency(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex);

                    releaseMinApproximateFrequency = difficultyDatabaseSO.GetReleaseMinFrequency(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex);
                    releaseMaxApproximateFrequency = difficultyDatabaseSO.GetReleaseMaxFrequency(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex);

                    touchAndHoldController.SetTouchAndHoldButtonHold();

                    totalTimeElapsed = 0f;

                    holdTime = 0f;
                    releaseTime = 0f;
                    hookTimeElapsed = 0f;

                    break;
                }
            case 0:
                {
                    if (lastFightPhase == 1)
                    {
                        // Coming back from release returns the rod animation and the button to
                        // hold.
                        rodController.SetRodAnimationTrigger("ReleaseToHold");
                        touchAndHoldController.SetTouchAndHoldButtonHold();
                    }

                    if (lastFightPhase == -3)
                    {
                        // The first hold after the hook switches the music, shows the sliders and
                        // sets isFishOnHook, which starts the fight clock.
                        StartCoroutine(music.CrossfadeBackgroundMusic((int)Music.BackgroundMusicNames.FISH_ON_HOOK));

                        touchAndHoldController.SetTouchAndHoldButtonHold();
                        touchAndHoldController.SetTouchAndHoldSliderValue(0f);
                        touchAndHoldController.SetTouchAndHoldSliderActive(true);
                        healthController.SetHealthSliderActive(true);

                        isFishOnHook = true;
                    }

                    // For example, with a clock at 4 and hold bounds 1 to 3, releaseTime lands
                    // between 5 and 7.
                    releaseTime = totalTimeElapsed + Random.Range(holdMinApproximateFrequency, holdMaxApproximateFrequency);

                    break;
                }
            case 1:
                {
                    // The release phase gets its own deadline the same way, from the release
                    // bounds.
                    holdTime = totalTimeElapsed + Random.Range(releaseMinApproximateFrequency, releaseMaxApproximateFrequency);

                    touchAndHoldController.SetTouchAndHoldButtonStop();
                    rodController.SetRodAnimationTrigger("HoldToRelease");

                    break;
                }
            case 2:
                {
                    StartCoroutine(music.CrossfadeBackgroundMusic((int)Music.BackgroundMusicNames.WAITING_FOR_FISH));

                    touchAndHoldController.SetTouchAndHoldSliderActive(false);
                    healthController.SetHealthSliderActive(false);
                    rodController.SetRodAnimationTrigger("AnyToPull");

                    // The fight score is the remaining health as a percentage; for example, 30 of
                    // 120 health gives 25.
                    scoreController.SetScoreFromFight((healthController.GetCurrentHealth() * 100) / healthController.GetMaxHealth());
                    scoreController.CalculateFinalScore();

                    fishFightResult.ShowResultSuccessful(scoreController.GetScoreFinal());

                    timeRemainingObj.SetActive(false);

                    isFightOver = true;

                    // A catch adds 2 to the ad tally and a loss adds 1, so two catches in a row
                    // reach the AdsController threshold of 3.
                    adsController.ShowAd(2);
                    pauseButtonObj.SetActive(false);

                    break;
                }
            case 3:
                {
                    StartCoroutine(music.CrossfadeBackgroundMusic((int)Music.BackgroundMusicNames.WAITING_FOR_FISH));

                    touchAndHoldController.SetTouchAndHoldSliderActive(false);
                    healthController.SetHealthSliderActive(false);

                    fishFightResult.ShowResultUnsuccessful();

                    rodController.SetRodAnimationTrigger("AnyToBreak");

                    timeRemainingObj.SetActive(false);

                    isFightOver = true;

                    adsController.ShowAd(1);
                    pauseButtonObj.SetActive(false);

                    break;
                }
            case 4:
                {
                    break;
                }
        }

        yield return phaseTransitionDuration;

        // A pause during the transition keeps the fight paused; the new phase is the one to resume.
        if (fightPhase == 4)
        {
            savedFightPhase = newFightPhase;
        }
        else
        {
            fightPhase = newFightPhase;
        }

        if (lastFightPhase == 4)
        {
            // A transition started from phase 4, which is a resume, ends the pause only here,
            // after the wait.
            isPaused = false;
        }
        else if (lastFightPhase == -3 && !uITutorialPerScreen.GetIsTutorialShown_GameScene(1))
        {
            // This runs only on the -3 to 0 transition while tutorial 1 is unshown: it shows the
            // tutorial and pauses, which saves phase 0 for Resume and hides the pause button.
            uITutorialPerScreen.SetTutorialScreenActive_GameScene(1);
            uITutorialPerScreen.SetIsTutorialShown_GameScene(1);

            SetIsPaused(true);
            pauseButtonObj.SetActive(false);
        }
    }
}
