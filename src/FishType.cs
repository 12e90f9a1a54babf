/// <summary>
/// Fish rarity. The databases, the inventory and the buttons store it as a plain int, so the
/// values below are the indexes they use; NONE is the "no fish" result, which
/// FishFightResult shows as the boot.
/// </summary>
public enum FishType
{
    NONE = -1,
    Common = 0,
    Uncommon = 1,
    Rare = 2,
    Epic = 3,
    Legendary = 4
}
