/*
 * Defines a serialized three-level map tree and keeps it in a ScriptableObject asset: world maps
 * hold world-map local maps, and those hold local maps, each level with sprites, UI positions and
 * unlock requirements. RefreshAllMaps walks the tree and flattens it into allMapsData2, with one
 * AllMaps entry per node and its three list positions. It also fills allMaps, an array of only the
 * names in the same order. The flattened data reflects worldMaps only as of the last
 * RefreshAllMaps call, so it must be run again after the tree is edited.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WorldMaps
{
    public string worldMapName = "new WorldMap";
    /// <summary>
    /// RefreshAllMaps records a world map's position in the worldMaps list, not this stored field.
    /// </summary>
    public int worldMapIndex;
    public Sprite worldMapImage;
    public bool isUnlocked;
    public List<WorldMapIslands> worldMapIslands = new List<WorldMapIslands>();
    public criteria unlockCriteria = criteria.both;
    public int requiredIndex;
    public List<int> requiredWorldMapIndexes = new List<int>();
    public List<int> requiredFishingLicenseIndexes = new List<int>();
    public List<WorldMapLocalMaps> worldMapLocalMaps = new List<WorldMapLocalMaps>();
}

[System.Serializable]
public class WorldMapLocalMaps
{
    public string worldMapLocalMapName = "new WorldMapLocalMap";
    public int worldMapLocalMapIndex;
    public Sprite worldMapLocalMapImage;
    public bool isUnlocked;
    public Sprite worldMapLocalMapShopImage;
    public Sprite worldMapLocalMapRestaurantImage;
    public Texture waterTexture;
    public Vector3 uiButtonPosition = Vector3.zero;
    public criteria unlockCriteria = criteria.both;
    public List<int> requiredWorldMapLocalMapIndexes = new List<int>();
    public List<int> requiredFishingLicenseIndexes = new List<int>();
    public Vector3 worldMapLocalMapShopPosition = Vector3.zero;
    public Vector3 worldMapLocalMapRestaurantPosition = Vector3.zero;
    public List<LocalMaps> localMaps = new List<LocalMaps>();
}

[System.Serializable]
public class LocalMaps
{
    public string localMapName = "new localMap";
    public int localMapIndex;
    public bool isUnlocked;
    public Vector3 uiButtonPosition = Vector3.zero;
    public criteria unlockCriteria = criteria.both;
    public List<int> requiredLocalMapIndexes = new List<int>();
    public List<int> requiredFishingLicenseIndexes = new List<int>();
    public List<int> requiredBoatIndexes = new List<int>();
    public List<string> requiredLocalMaps = new List<string>();
}

[System.Serializable]
public class WorldMapIslands
{
    public Sprite worldMapIslandUnlockedImages = new Sprite();
    public Sprite worldMapIslandLockedImages = new Sprite();
}

[System.Serializable]
public class AllMaps
{
    public string mapName;
    public int worldMapIndex = -1;
    public int worldMapLocalMapIndex = -1;
    public int localMapIndex = -1;

    public AllMaps(string newMapName, int newWorldMapIndex = -1, int newWorldMapLocalMapIndex = -1, int newLocalMapIndex = -1)
    {
        this.mapName = newMapName;
        this.worldMapIndex = newWorldMapIndex;
        this.worldMapLocalMapIndex = newWorldMapLocalMapIndex;
        this.localMapIndex = newLocalMapIndex;
    }
}

[System.Serializable]
[CreateAssetMenu(fileName = "ChaptersDatabaseSO", menuName = "ScriptableObjects/ChaptersDatabaseSO", order = 4)]
public class ChaptersDatabaseSO : ScriptableObject
{
    public List<WorldMaps> worldMaps;
    [SerializeField]
    public GameObject backgroundPrefab;
    public GameObject buttonPrefab;
    public GameObject shopButtonPrefab;
    public GameObject restaurantButtonPrefab;
    public List<AllMaps> allMapsData2;
    public List<string> allMapsData = new List<string>();
    public string[] allMaps = new string[0];

    /// <summary>
    /// Rebuilds both flattened lists from scratch in pre-order: each world map, then each of its
    /// world-map local maps, each followed by its own local maps. Example: world map W holding
    /// group G with L0 and L1 gives (W,0,-1,-1), (G,0,0,-1), (L0,0,0,0), (L1,0,0,1), and allMaps
    /// becomes [W, G, L0, L1]. worldMaps must not be null.
    /// </summary>
    public void RefreshAllMaps()
    {
        allMapsData = new List<string>();
        allMapsData2 = new List<AllMaps>();
        for (int i = 0; i < worldMaps.Count; i++)
        {
            allMapsData2.Add(new AllMaps(worldMaps[i].worldMapName, i, -1, -1));
            for (int x = 0; x < worldMaps[i].worldMapLocalMaps.Count; x++)
            {
                allMapsData2.Add(new AllMaps(worldMaps[i].worldMapLocalMaps[x].worldMapLocalMapName, i, x, -1));
                for (int y = 0; y < worldMaps[i].worldMapLocalMaps[x].localMaps.Count; y++)
                {
                    allMapsData2.Add(new AllMaps(worldMaps[i].worldMapLocalMaps[x].localMaps[y].localMapName, i, x, y));
                }
            }
        }

        // allMaps is sized to the flattened count, so allMaps[i] always names the node in
        // allMapsData2[i].
        allMaps = new string[allMapsData2.Count];
        for (int i = 0; i < allMapsData2.Count; i++)
        {
            allMaps[i] = allMapsData2[i].mapName;
        }
    }
}
