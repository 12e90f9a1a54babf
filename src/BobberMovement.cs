/*
 * Each frame, moves this object onto the object tagged FishingLineLastBone, which Awake looks up
 * once, so it follows that object exactly.
 */
using UnityEngine;

public class BobberMovement : MonoBehaviour
{
    private GameObject fishingLineLastBone;

    private Vector3 initialScale;
    private Vector3 initialRotation;

    private void Awake()
    {
        fishingLineLastBone = GameObject.FindGameObjectWithTag("FishingLineLastBone");

        initialScale = transform.localScale;
        initialRotation = transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = fishingLineLastBone.transform.position;
    }
}
