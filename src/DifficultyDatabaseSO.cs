/*
 * Stores difficulty ranges as a ScriptableObject asset in a two-level table: the outer list is
 * indexed by world-map local map and the inner list by local map. Each getter takes those two
 * indexes, walks the table and returns one bound of one range, so the getters come in pairs giving
 * the min and max of the same quantity. The code here never picks a value between the bounds and
 * never checks the indexes, so callers must pass positions that exist in both lists.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Difficulty
{
    public int totalDurationMin;
    public int totalDurationMax;
    public float hookDurationMin;
    public float hookDuraitonMax;
    public float holdMinFrequency;
    public float holdMaxFrequency;
    public float releaseMinFrequency;
    public float releaseMaxFrequency;
    public float fishMovementSpeedMin;
    public float fishMovementSpeedMax;
    public float castSpeedMin;
    public float castSpeedMax;
    public float healthDecreaseMin;
    public float healthDecreaseMax;
}

[System.Serializable]
public class DifficultyPerWorldMapLocalMap
{
    /// <summary>
    /// Indexed by localMapIndex inside one world-map local map.
    /// </summary>
    public List<Difficulty> difficulty = new List<Difficulty>();
}

[CreateAssetMenu(fileName = "DifficultyDatabaseSO", menuName = "ScriptableObjects/DifficultyDatabaseSO", order = 13)]
public class DifficultyDatabaseSO : ScriptableObject
{
    /// <summary>
    /// Indexed by worldMapLocalMapIndex. For any pair of indexes a getter receives, this list and
    /// the inner difficulty list must both have an entry at that position.
    /// </summary>
    public List<DifficultyPerWorldMapLocalMap> difficultyPerWorldMapLocalMap = new List<DifficultyPerWorldMapLocalMap>();

    /// <summary>
    /// An index past the end of either list throws ArgumentOutOfRangeException. Every getter below
    /// uses the same two-step lookup and fails the same way.
    /// </summary>
    public int GetTotalDurationMin(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].totalDurationMin;
    }
    public int GetTotalDurationMax(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].totalDurationMax;
    }
    public float GetTotalHookDurationMin(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].hookDurationMin;
    }
    /// <summary>
    /// Reads the hookDuraitonMax field, the partner of hookDurationMin in the hook-duration pair.
    /// </summary>
    public float GetTotalHookDurationMax(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].hookDuraitonMax;
    }
    public float GetHoldMinFrequency(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].holdMinFrequency;
    }
    public float GetHoldMaxFrequency(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].holdMaxFrequency;
    }
    public float GetReleaseMinFrequency(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].releaseMinFrequency;
    }
    public float GetReleaseMaxFrequency(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].releaseMaxFrequency;
    }
    public float GetFishMovementSpeedMin(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].fishMovementSpeedMin;
    }
    public float GetFishMovementSpeedMax(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].fishMovementSpeedMax;
    }
    public float GetCastSpeedMin(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].castSpeedMin;
    }
    public float GetCastSpeedMax(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].castSpeedMax;
    }
    public float GetHealthDecreaseMin(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].healthDecreaseMin;
    }
    public float GetHealthDecreaseMax(int worldMapLocalMapIndex, int localMapIndex)
    {
        return difficultyPerWorldMapLocalMap[worldMapLocalMapIndex].difficulty[localMapIndex].healthDecreaseMax;
    }

}
