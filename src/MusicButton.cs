/*
 * Toggles music from a UI button: it flips the flag first, shows the line object while music is
 * off, then lets the persistent Music object, found by name, play or stop to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour
{
    public Button button;

    public GameObject line;
    private Music music;

    private void Awake()
    {
        music = GameObject.Find("Music").GetComponent<Music>();

        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(ToggleMusic);

        line.SetActive(!GeneralInformationHolder.isMusic);
    }

    public void ToggleMusic()
    {
        // The flag must change before music.ToggleIsMusic runs, because that method reads the new
        // value.
        GeneralInformationHolder.isMusic = !GeneralInformationHolder.isMusic;

        line.SetActive(!GeneralInformationHolder.isMusic);

        music.ToggleIsMusic();
    }
}
