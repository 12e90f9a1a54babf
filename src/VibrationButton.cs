/*
 * Toggles vibration from a UI button, keeping the line object active while vibration is off and
 * vibrating the device once when vibration is switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class VibrationButton : MonoBehaviour
{
    public Button button;

    public GameObject line;
    private Vibration vibration;

    private void Awake()
    {
        vibration = GameObject.Find("Vibration").GetComponent<Vibration>();

        // RemoveAllListeners clears listeners added from script, so ToggleVibration is the only
        // one of those left.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(ToggleVibration);

        Debug.Log("GeneralInformationHolder.isVibration = " + GeneralInformationHolder.isVibration);

        line.SetActive(!GeneralInformationHolder.isVibration);
    }

    public void ToggleVibration()
    {
        GeneralInformationHolder.isVibration = !GeneralInformationHolder.isVibration;

        line.SetActive(!GeneralInformationHolder.isVibration);

        // The single Handheld.Vibrate call is feedback that vibration is now on.
        if (GeneralInformationHolder.isVibration)
        {
            Handheld.Vibrate();
        }
    }
}
