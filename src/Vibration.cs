/*
 * Holds the vibration on/off setting in GeneralInformationHolder.isVibration and keeps it in
 * vibration.dat. The setting is loaded when the first Vibration wakes and saved on pause, disable,
 * destroy and quit. The first instance is kept across scene loads, and later ones destroy
 * themselves in Start.
 */
using System.Collections;
using UnityEngine;
using System.IO;

public class Vibration : MonoBehaviour
{
    private static bool isOriginalVibration = true;

    public GameObject line;

    private void Awake()
    {
        // Loaded before OnApplicationPause, which comes right after Awake, can save over it.
        if (isOriginalVibration)
        {
            Load();
        }
    }

    private IEnumerator Start()
    {
        // Waits one frame before claiming ownership, so the duplicate check happens after every
        // Awake in the scene.
        yield return new WaitForSeconds(0);
        if (isOriginalVibration)
        {
            DontDestroyOnLoad(gameObject);
            isOriginalVibration = false;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ToggleIsVibration()
    {
        // This only flips the flag. The line indicator and the test vibration belong to
        // VibrationButton, which flips the flag on its own.
        GeneralInformationHolder.isVibration = !GeneralInformationHolder.isVibration;
    }

    [System.Serializable]
    private class VibrationData
    {
        public bool savedIsVibration;
    }

    private void Save()
    {
        VibrationData vibrationData = new VibrationData();
        vibrationData.savedIsVibration = GeneralInformationHolder.isVibration;
        File.WriteAllText(Application.persistentDataPath + "/vibration.dat", JsonUtility.ToJson(vibrationData));
    }

    private void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/vibration.dat"))
        {
            VibrationData tempVibrationData = null;
            try
            {
                tempVibrationData = JsonUtility.FromJson<VibrationData>(File.ReadAllText(Application.persistentDataPath + "/vibration.dat"));
            }
            catch (System.ArgumentException)
            {
            }

            // A missing or unparseable file gives true, so only a saved false turns vibration off.
            GeneralInformationHolder.isVibration = tempVibrationData == null || tempVibrationData.savedIsVibration;
        }
        else
        {
            GeneralInformationHolder.isVibration = true;
        }
    }

    /// <summary>
    /// Each of these callbacks overwrites vibration.dat, including those of a copy being destroyed.
    /// </summary>
    private void OnApplicationPause()
    {
        Save();
    }

    private void OnDisable()
    {
        Save();
    }

    private void OnDestroy()
    {
        Save();
    }

    private void OnApplicationQuit()
    {
        Save();
    }
}
