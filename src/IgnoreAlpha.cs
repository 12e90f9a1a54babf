using UnityEngine.UI;
using UnityEngine;

/*
 * this script should be attached to the button gameobject
 * with this, when user touching a pixel with alpha value < threshold, the button will not be click
 * */

public class IgnoreAlpha : MonoBehaviour
{
    // the alpha threshold
    public float AlphaThreshold = 0.1f;


    // on button start, set the alpha threshold
    private void Start()
    {
        // set the alpha threshold
        GetComponent<Image>().alphaHitTestMinimumThreshold = AlphaThreshold;
    } // Start()


    // on button clicked
    public void OnClikck()
    {
        Debug.Log("Clicked" + gameObject.name);
    }
} // IgnoreAlpha class
