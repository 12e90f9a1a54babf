using UnityEngine;

public class BaitMovement : MonoBehaviour
{
    private GameObject bobberEnd;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up by name once, so a BobberEnd created after Start is never picked up.
        bobberEnd = GameObject.Find("BobberEnd");
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the position every frame, so the bait follows the bobber without being parented
        // to it.
        transform.position = bobberEnd.transform.position;
    }
}
