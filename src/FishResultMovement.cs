/*
 * Each frame, places this object at the object tagged FishingLineLastBone, which is found once in
 * Awake.
 */
using UnityEngine;

public class FishResultMovement : MonoBehaviour
{
    private GameObject fishingLineLastBone;

    private void Awake()
    {
        fishingLineLastBone = GameObject.FindGameObjectWithTag("FishingLineLastBone");
    }

    void Update()
    {
        transform.position = fishingLineLastBone.transform.position;
    }
}
