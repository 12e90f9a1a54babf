/// <summary>
/// Unlock rule of a world map, island or fishing spot in ChaptersDatabaseSO: none is always
/// unlocked, fishingLicense and boat need the listed items owned, map needs the listed maps
/// unlocked, and both needs the licences and the maps.
/// </summary>
public enum criteria
{
    none,
    fishingLicense,
    map,
    both,
    boat
}
