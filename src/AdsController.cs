/*
 * Tallies finished fights and shows a Unity Ads video once the tally reaches three, then resets it
 * to zero.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsController : MonoBehaviour
{
    private int fightFinishedCount = 0;
    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    private void Start()
    {
        InitialiseAd();
    }

    public void InitialiseAd()
    {
        Advertisement.Initialize(gameId, false);
    }

    public void ShowAd(int fightFinishedCountIncrease)
    {
        fightFinishedCount += fightFinishedCountIncrease;

        // While the ads service isn't ready, the tally keeps growing, so the first call after it
        // is ready shows an ad.
        if (Advertisement.isInitialized && fightFinishedCount >= 3)
        {
            Advertisement.Show("video");
            fightFinishedCount = 0;
        }
    }
}
