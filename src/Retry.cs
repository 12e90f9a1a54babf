/*
 * Returns the scene to its state before a cast: the rod goes back to idle, the fight resets to
 * phase -1, the result panel hides, the cast controls reappear, and the fish position, hold slider
 * and rod blend value go back to zero.
 */
using UnityEngine;

public class Retry : MonoBehaviour
{
    public RodController rodCastController;
    public FishFightController fishFightController;
    public FishMovement fishMovement;
    public HealthController healthController;
    public TouchAndHoldController touchAndHoldController;
    public GameObject timeRemainingObj;
    public GameObject fishFightResultPanel;

    public GameObject castSlider;
    public GameObject castButton;

    public void RetryCast()
    {
        rodCastController.SetRodAnimationTrigger("AnyToIdle");

        // The reset's entry work, which clears flags and redraws durations, runs synchronously up
        // to its 0.1-second wait.
        StartCoroutine(fishFightController.SetFightPhase(-1));

        fishFightResultPanel.SetActive(false);

        castSlider.SetActive(true);
        castButton.SetActive(true);

        fishMovement.SetCurrentPosition(Vector3.zero);

        touchAndHoldController.SetTouchAndHoldSliderValue(0f);

        rodCastController.UpdateRodAnimation(0f);
        healthController.SetHealthSliderActive(false);
        timeRemainingObj.SetActive(false);
    }
}
