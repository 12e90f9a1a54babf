/*
 * Serializable record that pairs a license name with two optional indexes, all set through one
 * constructor.
 */
using UnityEngine;

[System.Serializable]
public class AllLicenses
{
    public string licenseName = string.Empty;
    /// <summary>
    /// Both indexes stay at -1 when the constructor caller omits them.
    /// </summary>
    public int worldMapLocalMapIndex = -1;
    public int fishingLicenseIndex = -1;
    
    public AllLicenses(string newLicenseName, int newWorldMapLocalMapIndex = -1, int newFishingLicenseIndex = -1)
    {
        this.licenseName = newLicenseName;
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.fishingLicenseIndex = newFishingLicenseIndex;
    }
}
