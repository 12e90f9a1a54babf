/*
 * Lets a UI event play the shared click sound through the static Music.ButtonClick.
 */
using UnityEngine;

public class MusicClick : MonoBehaviour
{
    public void ButtonClick()
    {
        Music.ButtonClick();
    }
}
