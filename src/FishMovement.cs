/*
 * Moves a fish along the x axis toward random targets between -1 and 1, but only while the fight
 * runs, the fish is hooked and the game isn't paused. It eases toward each target, and once within
 * 0.1 of it, a new target and a new speed are drawn from the difficulty data for the current map.
 * RodController reads the current x to drive the rod animation, and Retry resets it to zero.
 */
using UnityEngine;

public class FishMovement : MonoBehaviour
{
    public DifficultyDatabaseSO difficultyDatabaseSO;
    public FishFightController fishFightController;
    public TouchAndHoldController touchAndHoldController;

    public float fishMovementSpeed;

    private Vector3 fishPosition;
    private Vector3 fishTargetPosition;

    private bool fishCanMove = false;

    private float easingTime;

    private void Awake()
    {
        fishMovementSpeed = Random.Range(difficultyDatabaseSO.GetFishMovementSpeedMin(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex), difficultyDatabaseSO.GetFishMovementSpeedMax(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex));
        fishPosition = Vector3.zero;
        GenerateTargetPosition();
    }

    void Update()
    {
        if (fishFightController.GetIsFightOver() == false && fishFightController.GetIsFishOnHook() == true && fishFightController.GetIsPaused() == false)
        {
            MoveToTargetPosition();
        }
    }

    private void GenerateTargetPosition()
    {
        easingTime = 0;
        fishTargetPosition = new Vector3(Random.Range(-1f, 1f), 0, 0);
    }

    private void GenerateSpeed()
    {
        fishMovementSpeed = Random.Range(difficultyDatabaseSO.GetFishMovementSpeedMin(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex), difficultyDatabaseSO.GetFishMovementSpeedMax(GeneralInformationHolder.currentWorldMapLocalMapIndex, GeneralInformationHolder.currentLocalMapIndex));
    }

    public void MoveToTargetPosition()
    {
        easingTime += Time.deltaTime;

        // The step per frame is OutQuintic(easingTime / (100000 / speed)), which grows with the
        // time since the last target. For example, a speed of 1000 after 1 second gives k = 0.01
        // and a step of about 0.049. A speed of 0 makes k zero, so the step is zero.
        fishPosition = Vector3.MoveTowards(fishPosition, fishTargetPosition, OutQuintic(easingTime / (100000f / fishMovementSpeed)));

        if (Vector3.Distance(fishPosition, fishTargetPosition) <= 0.1f)
        {
            GenerateTargetPosition();
            GenerateSpeed();
        }
    }

    public float GetFishCurrentPosition()
    {
        return fishPosition.x;
    }

    public float GetFishTargetPosition()
    {
        return fishTargetPosition.x;
    }

    public void SetCurrentPosition(Vector3 newFishPosition)
    {
        fishPosition = newFishPosition;
    }

    public void SetFishCanMove()
    {
        fishCanMove = !fishCanMove;
    }

    public float OutQuintic(float k)
    {
        // This is a quintic ease-out, (k - 1)^5 + 1: the prefix decrement changes k before the
        // other four reads, so 0 maps to 0 and 1 maps to 1.
        return --k * k * k * k * k + 1;
    }

    private float OutBounce(float k)
    {
        if (k < (1 / 2.75f))
        {
            return 7.5625f * k * k;
        }
        else if (k < (2 / 2.75f))
        {
            return (7.5625f * (k -= (1.5f / 2.75f)) * k + 0.75f);
        }
        else if (k < (2.5f / 2.75f))
        {
            return (7.5625f * (k -= (2.25f / 2.75f)) * k + 0.9375f);
        }
        else
        {
            return (7.5625f * (k -= (2.625f / 2.75f)) * k + 0.984375f);
        }
    }
}
