/*
 * Runs the cast minigame. While the component is enabled, not yet cast and not paused, a slider
 * bounces between its limits. Its speed is drawn at random from the difficulty range of the
 * current map. Stopping the slider hides the cast control, and half a second later its position
 * becomes a score from 0 to 100 that peaks at the middle. That score goes to the score controller
 * before the rod is cast and the slider is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class CastController : MonoBehaviour
{
    public DifficultyDatabaseSO difficultyDatabaseSO;
    public FishFightController fishFightController;
    public RodController rodController;
    public ScoreController scoreController;

    public UIAnimationController uIAnimationController;
    public UIAnimation buttonAnim;
    public UIAnimation textAnim;
    public UIAnimation pauseButton;
    public UIAnimation pauseImage;

    public GameObject castSliderObj;
    public GameObject castObj;
    public Slider castSlider;
    public float castSpeed;
    /// <summary>
    /// The limit the slider is heading toward; it flips when the value reaches either end.
    /// </summary>
    private float castSliderTargetValue;
    private bool rodCast;
    private bool isPaused;
    public bool IsPaused { get => isPaused; set => isPaused = value; }

    /// <summary>
    /// Resets values when enabled
    /// </summary>
    private void OnEnable()
    {
        castSpeed = Random.Range(difficultyDatabaseSO.GetCastSpeedMin(GeneralInformationHolder.currentWorldMapLocalMapIndex,
            GeneralInformationHolder.currentLocalMapIndex), difficultyDatabaseSO.GetCastSpeedMax(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex));
        rodCast = false;
        IsPaused = false;
    }

    /// <summary>
    /// Bounces the slider between a minimum and a maximum value
    /// </summary>
    void Update()
    {
        // Once the rod is cast, the slider stays frozen until OnEnable clears rodCast.
        if (!rodCast && !isPaused)
            BounceBetweenValues();
    }

    /// <summary>
    /// Bounces the slider between a minimum and a maximum value
    /// </summary>
    private void BounceBetweenValues()
    {
        if (castSlider.value >= castSlider.maxValue)
        {
            castSliderTargetValue = castSlider.minValue;
        }
        else if (castSlider.value <= castSlider.minValue)
        {
            castSliderTargetValue = castSlider.maxValue;
        }

        // MoveTowards never passes the target, so each frame moves at most castSpeed times the
        // frame time.
        castSlider.value = Mathf.MoveTowards(castSlider.value, castSliderTargetValue, Time.deltaTime * castSpeed);

        // Snapping removes tiny float gaps, so the end checks above see an exact limit on the next
        // frame.
        if (Mathf.Approximately(castSlider.value, castSliderTargetValue))
        {
            castSlider.value = castSliderTargetValue;
        }
    }

    /// <summary>
    /// Stops the slider
    /// </summary>
    public void StopBouncing()
    {
        if (!IsPaused)
        {
            rodCast = true;
            castObj.SetActive(false);
            // Invoke finds the method by its name string, so the string must match EvaluateCast
            // exactly.
            Invoke("EvaluateCast", 0.5f);
        }
    }

    /// <summary>
    /// Sets a cast score between 0 and 100 depending of how close the slider was to it's middle
    /// </summary>
    private void EvaluateCast()
    {
        float scoreObtained = 0;

        // The range is treated as starting at 0. With maxValue 10, a value of 5 scores 100, 2
        // scores 40, and 8 scores (10-8)*100/5 = 40.
        if (castSlider.value <= castSlider.maxValue / 2)
        {
            scoreObtained = (castSlider.value * 100) / (castSlider.maxValue / 2);
        }
        else
        {
            scoreObtained = ((castSlider.maxValue - castSlider.value) * 100) / (castSlider.maxValue / 2);
        }

        scoreController.SetScoreFromCast(scoreObtained);

        rodController.CastRod();
        castSliderObj.SetActive(false);
    }
}
