/*
 * Drives the rod's Animator. While the fight runs with a fish on the hook, Update feeds the fish's
 * x position into the FishPozitionX parameter each frame, and other components fire its triggers
 * on phase changes. OnCastEnd hands control to FishFightController by starting the wait-for-hook
 * phase. The Cast coroutine bends every rod bone to one shared rotation in two eased stages.
 */
using System.Collections.Generic;
using UnityEngine;

public class RodController : MonoBehaviour
{
    public FishFightController fishFightController;
    public FishMovement fishMovement;

    public Animator mainFishingRodAnimator;

    public GameObject mainFishingRod;
    public GameObject[] fishingRodBones;

    public float rodThrowSpeed;

    private Quaternion rodThrowTargetRotation;

    // Start is called before the first frame update
    void Start()
    {
        // The blend value starts at 0, the same value Retry restores.
        mainFishingRodAnimator.SetFloat("FishPozitionX", 0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (fishFightController.GetIsFightOver() == false && fishFightController.GetIsFishOnHook() == true)
        {
            UpdateRodAnimation(fishMovement.GetFishCurrentPosition());
        }
    }


    public void CastRod()
    {
        // A zero-length cross-fade switches to the Cast state at once.
        mainFishingRodAnimator.CrossFade("Cast", 0f);
    }

    public void UpdateRodAnimation(float fishPositionX)
    {
        mainFishingRodAnimator.SetFloat("FishPozitionX", fishPositionX);
    }

    public void OnCastEnd()
    {
        StartCoroutine(fishFightController.SetFightPhase(-3));
        // FindGameObjectWithTag returns a single object, so each call removes at most one
        // Bait-tagged object.
        Destroy(GameObject.FindGameObjectWithTag("Bait"));
    }

    public void SetRodAnimationTrigger(string triggerName)
    {
        mainFishingRodAnimator.SetTrigger(triggerName);
    }

    public void SetRodAnimationState(string targetAnimationState)
    {
        // The 0.5 is a normalized transition length, half of the state's length, not seconds.
        mainFishingRodAnimator.CrossFade(targetAnimationState, 0.5f);
    }

    private System.Collections.IEnumerator Cast()
    {
        Debug.Log("Cast");

        Quaternion mainFishingRodTargetRotation = Quaternion.Euler(mainFishingRod.transform.localRotation.eulerAngles.x, mainFishingRod.transform.localRotation.eulerAngles.y, mainFishingRod.transform.localRotation.eulerAngles.z + 50f);
        Quaternion rodBonesCurrentRotation = fishingRodBones[0].transform.localRotation;

        while (Quaternion.Angle(mainFishingRod.transform.localRotation, mainFishingRodTargetRotation) >= 0.1f)
        {
            mainFishingRodTargetRotation = Quaternion.Lerp(mainFishingRodTargetRotation, mainFishingRodTargetRotation, Time.deltaTime * rodThrowSpeed);
            rodBonesCurrentRotation = Quaternion.Lerp(rodBonesCurrentRotation, rodThrowTargetRotation, Time.deltaTime * rodThrowSpeed);

            for (int i = 0; i < fishingRodBones.Length; i++)
            {
                fishingRodBones[i].transform.localRotation = rodBonesCurrentRotation;
            }

            yield return null;
        }

        rodBonesCurrentRotation = fishingRodBones[0].transform.localRotation;
        // In the second stage, every bone eases toward bone 0's rotation turned -13 degrees about
        // z. Lerping by deltaTime * rodThrowSpeed closes a fixed share of the gap each frame; for
        // example, a speed of 5 at 60 fps closes about 8% per frame. The stage stops once the
        // bones are within 0.1 degrees.
        rodThrowTargetRotation = Quaternion.Euler(fishingRodBones[0].transform.localRotation.eulerAngles.x, fishingRodBones[0].transform.localRotation.eulerAngles.y, fishingRodBones[0].transform.localRotation.eulerAngles.z - 13f);

        while (Quaternion.Angle(fishingRodBones[0].transform.localRotation, rodThrowTargetRotation) >= 0.1f)
        {
            rodBonesCurrentRotation = Quaternion.Lerp(rodBonesCurrentRotation, rodThrowTargetRotation, Time.deltaTime * rodThrowSpeed);

            for (int i = 0; i < fishingRodBones.Length; i++)
            {
                fishingRodBones[i].transform.localRotation = rodBonesCurrentRotation;
            }

            yield return null;
        }

        Debug.Log("Cast Finished");
    }
}
