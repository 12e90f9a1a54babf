using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fight's input. The player holds the touch button while the fight is in the hold phase (0)
/// and lets go in the release phase (1). While the fish is on the hook, the fight not over and not
/// paused, the wrong input costs health, and the slider fills while the button is held and drains
/// while it is released.
/// </summary>
public class TouchAndHoldController : MonoBehaviour
{
    public DifficultyDatabaseSO difficultyDatabaseSO; // the difficulty database
    public FishFightController fishFightController; // the fight
    public HealthController healthController; // the line health


    // the UI elements
    public GameObject touchAndHoldSliderObj; // the touch and hold slider object
    public Slider touchAndHoldSlider; // the touch and hold slider
    public GameObject holdObj; // shown while the fight wants the button held
    public GameObject releaseObj; // shown while the fight wants the button released

    // how fast the slider fills or drains, in slider units per second
    public float touchAndHoldSliderSpeed = 1f;


    private bool isHolding; // whether the button is held down



    private void Update()
    {
        // Nothing moves before the bite, after the end or while paused.
        if (fishFightController.GetIsFishOnHook() && !fishFightController.GetIsFightOver() && !fishFightController.GetIsPaused())
        {
            if (isHolding)
            {
                touchAndHoldSlider.value = Mathf.MoveTowards(touchAndHoldSlider.value, touchAndHoldSlider.maxValue, touchAndHoldSliderSpeed * Time.deltaTime);
            }
            else
            {
                touchAndHoldSlider.value = Mathf.MoveTowards(touchAndHoldSlider.value, touchAndHoldSlider.minValue, touchAndHoldSliderSpeed * Time.deltaTime);
            }

            // Only the hold and release phases ask for an input; during the 0.1 s transitions
            // (-2) neither input costs anything.
            int fightPhase = fishFightController.GetFishFightPhase();

            if ((fightPhase == 0 && !isHolding) || (fightPhase == 1 && isHolding))
            {
                // A new rate every frame, drawn from the current spot's range, in health per
                // second.
                float healthDecreaseRate = Random.Range(difficultyDatabaseSO.GetHealthDecreaseMin(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex), difficultyDatabaseSO.GetHealthDecreaseMax(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex));

                healthController.DecreaseHealth(healthDecreaseRate * Time.deltaTime);
            }
        }
    } // Update()



    // the hold button is pressed down
    public void OnPointerDown()
    {
        isHolding = true;
    } // OnPointerDown()



    // the hold button is let go
    public void OnPointerUp()
    {
        isHolding = false;
    } // OnPointerUp()



    // show that the fight wants the button held
    public void SetTouchAndHoldButtonHold()
    {
        holdObj.SetActive(true);
        releaseObj.SetActive(false);
    } // SetTouchAndHoldButtonHold()



    // show that the fight wants the button released
    public void SetTouchAndHoldButtonStop()
    {
        holdObj.SetActive(false);
        releaseObj.SetActive(true);
    } // SetTouchAndHoldButtonStop()



    // set the touch and hold slider value
    public void SetTouchAndHoldSliderValue(float newValue)
    {
        touchAndHoldSlider.value = newValue;
    } // SetTouchAndHoldSliderValue()



    // set the touch and hold slider active status
    public void SetTouchAndHoldSliderActive(bool activeStatus)
    {
        touchAndHoldSliderObj.SetActive(activeStatus);
    } // SetTouchAndHoldSliderActive()
} // TouchAndHoldController class
