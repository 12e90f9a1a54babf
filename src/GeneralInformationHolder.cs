/*
 * Keeps a single holder object alive across scene loads, while map indices, navigation flags and
 * audio settings are shared through static fields.
 */
using UnityEngine;

public class GeneralInformationHolder : MonoBehaviour
{
    public static int currentWorldMapIndex = 0;
    public static int currentWorldMapLocalMapIndex = 0;
    public static int currentLocalMapIndex = 0;

    public static bool forceToWorldMap = false;
    public static bool forceToWorldMapLocalMap = false;

    public static bool isMusic = false;
    public static bool isVibration = false;

    static bool isOriginal = true;

    private void Awake()
    {
        // The flag is static, so only the first instance to wake survives and any later copy is
        // destroyed.
        if (isOriginal == true)
        {
            DontDestroyOnLoad(gameObject);
            isOriginal = false;
            return;
        }
        else
            Destroy(gameObject);
    }
}
