/*
 * Serializable set of the currently equipped rod, bait, reel, fishing line and bobber indices.
 */
using UnityEngine;

[System.Serializable]
public class ItemsEquipped
{
    public int equippedRodIndex;
    public int equippedBaitIndex;
    public int equippedReelIndex;
    public int equippedFishingLineIndex;
    public int equippedBobberIndex;
}
