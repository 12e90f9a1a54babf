/*
 * Keeps the player's owned fish, licences and tackle in one list per kind, records which list
 * position of each equippable kind is equipped, and stores everything as JSON in a single file.
 * Awake loads that file or builds a starter set, and Save writes the same fields back, both on
 * request and from Unity's pause, disable, destroy and quit callbacks. Items are reached in two
 * ways: owned-status and fish-amount methods search by a key of world map local map index plus
 * item numbers, while the equipped and per-position getters take a list position. The sort helpers
 * reorder only the item index field inside a list and, for equippable kinds, also adjust the
 * stored equipped position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class Inventory : MonoBehaviour
{
    /// <summary>
    /// Each equipped value here is a position in the matching list below, not an item index, so
    /// reordering that list changes which item it points at.
    /// </summary>
    public ItemsEquipped itemsEquipped;
    /// <summary>
    /// Each entry is keyed by world map local map index, fish type and index in type; AddFish
    /// merges into an existing entry with the same key instead of appending a second one.
    /// </summary>
    public List<FishInInventory> fishInInventory;
    /// <summary>
    /// Unlike fish, this and the other item lists have no merge step, so calling an Add method
    /// twice with the same numbers leaves two entries.
    /// </summary>
    public List<FishingLicenseInInventory> fishingLicenseInInventory;
    public List<RodInInventory> rodInInventory;
    public List<BaitInInventory> baitInInventory;
    public List<BoatInInventory> boatInInventory;
    public List<ReelInInventory> reelInInventory;
    public List<FishingLineInInventory> fishingLineInInventory;
    public List<BobberInInventory> bobberInInventory;

    List<int> quickSortList = new List<int>(new int[] { 5, 3, 6, 4, 2, 9, 1, 8, 7 });

    /// <summary>
    /// Loading here replaces whatever the Inspector assigned to these fields, and it runs before
    /// any Start method reads them.
    /// </summary>
    private void Awake()
    {
        Load();
    }

    /// <summary>
    /// JsonUtility serializes the fields of one object, so the lists are wrapped here to be written
    /// and read together; the field names become the JSON keys, so renaming one means older save
    /// files no longer fill it.
    /// </summary>
    [Serializable]
    private class InventoryData
    {
        public ItemsEquipped savedItemsEquipped;
        public List<FishInInventory> savedFishInInventory;
        public List<FishingLicenseInInventory> savedFishingLicenseInInventory;
        public List<RodInInventory> savedRodInInventory;
        public List<BaitInInventory> savedBaitInInventory;
        public List<BoatInInventory> savedBoatInInventory;
        public List<ReelInInventory> savedReelInInventory;
        public List<FishingLineInInventory> savedFishingLineInInventory;
        public List<BobberInInventory> savedBobberInInventory;
    }

    // FishInInventory

    public void AddFish(int newWorldMapLocalMapIndex, int newType, int newFishIndexInType, float newAmount)
    {
        // Example: with an entry (2, 1, 4) owning 1.5, AddFish(2, 1, 4, 2.0f) raises it to 3.5;
        // with no such entry, a new one owning 2.0 is appended. The list is scanned twice, once by
        // Exists and again by FindIndex.
        if (fishInInventory.Exists(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.fishType == newType && x.fishIndexInType == newFishIndexInType))
        {
            fishInInventory[fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.fishType == newType && x.fishIndexInType == newFishIndexInType)].amountOwned += newAmount;
        }
        else
        {
            fishInInventory.Add(new FishInInventory(newWorldMapLocalMapIndex, newType, newFishIndexInType, newAmount));
        }
    }
    public void RemoveFish(int newWorldMapLocalMapIndex, int newType, int newFishIndexInType)
    {
        // FindIndex returns -1 when no entry matches, and RemoveAt(-1) throws
        // ArgumentOutOfRangeException, so the fish must be present.
        fishInInventory.RemoveAt(fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.fishType == newType && x.fishIndexInType == newFishIndexInType));
    }
    public void DecreaseFishAmount(int newWorldMapLocalMapIndex, int newType, int newFishIndexInType, float decreaseAmount)
    {
        // Has the same precondition as RemoveFish. The amount is not clamped, and the entry stays
        // even at zero, so dropping it takes a separate RemoveFish call.
        fishInInventory[fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.fishType == newType && x.fishIndexInType == newFishIndexInType)].amountOwned -= decreaseAmount;
    }
    public float GetOwnedAmountOfAFish(int newWorldMapLocalMapIndex, int newType, int newFishIndexInType)
    {
        // Throws ArgumentOutOfRangeException when the fish is not owned, because FindIndex returns
        // -1.
        return fishInInventory[fishInInventory.FindIndex(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.fishType == newType && x.fishIndexInType == newFishIndexInType)].amountOwned;
    }
    public int GetWorldMapLocalMapIndexOfAFish(int fishIndex)
    {
        // Takes a list position from 0 to Count - 1, not the fish key; the next two getters read
        // the other parts of the entry at that same position.
        return fishInInventory[fishIndex].worldMapLocalMapIndex;
    }
    public int GetFishTypeOfAFish(int fishIndex)
    {
        return fishInInventory[fishIndex].fishType;
    }
    public int GetIndexInTypeOfAFish(int fishIndex)
    {
        return fishInInventory[fishIndex].fishIndexInType;
    }

    // FishingLicenseInInventory

    public void AddFishingLicense(int newWorldMapLocalMapIndex, int newFishingLicenseIndex)
    {
        // There is no duplicate check: a second call with the same pair appends another entry, and
        // the owned-status check below still just answers true.
        fishingLicenseInInventory.Add(new FishingLicenseInInventory(newWorldMapLocalMapIndex, newFishingLicenseIndex));
    }
    public bool GetOwnedStatusOfAFishingLicense(int newWorldMapLocalMapIndex, int newFishingLicenseIndex)
    {
        // True when any entry matches both numbers. Every kind except fish uses this same
        // map-and-index pair test.
        return fishingLicenseInInventory.Exists(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.fishingLicenseIndex == newFishingLicenseIndex);
    }
    public int GetWorldMapLocalMapIndexOfAFishingLicense(int index)
    {
        // The argument is a list position; a value outside 0 to Count - 1 throws
        // ArgumentOutOfRangeException.
        return fishingLicenseInInventory[index].worldMapLocalMapIndex;
    }
    public int GetFishingLicenseIndexOfAFishingLicense(int index)
    {
        return fishingLicenseInInventory[index].fishingLicenseIndex;
    }

    // RodInInventory

    public void AddRod(int newWorldMapLocalMapIndex, int newRodIndex)
    {
        rodInInventory.Add(new RodInInventory(newWorldMapLocalMapIndex, newRodIndex));
    }
    public bool GetOwnedStatusOfARod(int newWorldMapLocalMapIndex, int newRodIndex)
    {
        // Matches on rodIndex, the item number, whereas the equipped methods below work with
        // positions in rodInInventory.
        return rodInInventory.Exists(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.rodIndex == newRodIndex);
    }
    public bool GetEquippedStatusOfARod(int rodInInventoryIndex)
    {
        // Compares a list position with the stored equipped position, so the answer belongs to the
        // slot, not to a particular rod; after a reorder, the same slot may hold a different rod.
        return itemsEquipped.equippedRodIndex == rodInInventoryIndex;
    }
    public void EquipRod(int rodInInventoryIndex)
    {
        // No range check is made. An out-of-range position is stored as given and only fails
        // later, when the equipped getters below index the list with it.
        itemsEquipped.equippedRodIndex = rodInInventoryIndex;
    }
    public int GetEquippedRodIndex()
    {
        return itemsEquipped.equippedRodIndex;
    }
    public int GetWorldMapLocalMapIndexOfEquippedRod()
    {
        // Resolves the stored equipped position through rodInInventory, and throws if that
        // position is outside the list.
        return rodInInventory[itemsEquipped.equippedRodIndex].worldMapLocalMapIndex;
    }
    public int GetRodIndexOfEquippedRod()
    {
        return rodInInventory[itemsEquipped.equippedRodIndex].rodIndex;
    }
    public int GetRodIndexOfARod(int index)
    {
        return rodInInventory[index].rodIndex;
    }

    // BaitInInventory

    public void AddBait(int newWorldMapLocalMapIndex, int newBaitIndex)
    {
        baitInInventory.Add(new BaitInInventory(newWorldMapLocalMapIndex, newBaitIndex));
    }
    public bool GetOwnedStatusOfABait(int newWorldMapLocalMapIndex, int newBaitIndex)
    {
        return baitInInventory.Exists(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.baitIndex == newBaitIndex);
    }
    public bool GetEquippedStatusOfABait(int baitInInventoryIndex)
    {
        // Works like the rod methods: the equipped bait is a position in baitInInventory, stored
        // in itemsEquipped.
        return itemsEquipped.equippedBaitIndex == baitInInventoryIndex;
    }
    public void EquipBait(int baitInInventoryIndex)
    {
        itemsEquipped.equippedBaitIndex = baitInInventoryIndex;
    }
    public int GetEquippedBaitIndex()
    {
        return itemsEquipped.equippedBaitIndex;
    }
    public int GetWorldMapLocalMapIndexOfEquippedBait()
    {
        // Throws if equippedBaitIndex is outside baitInInventory; Load's starter set puts one bait
        // at position 0.
        return baitInInventory[itemsEquipped.equippedBaitIndex].worldMapLocalMapIndex;
    }
    public int GetBaitIndexOfEquippedBait()
    {
        return baitInInventory[itemsEquipped.equippedBaitIndex].baitIndex;
    }
    public int GetBaitIndexOfABait(int index)
    {
        return baitInInventory[index].baitIndex;
    }

    //  BoatInInventory

    public void AddBoat(int newWorldMapLocalMapIndex, int newBoatIndex)
    {
        // Boats have no equipped slot in itemsEquipped, and Load's starter set gives none, so this
        // list can be empty.
        boatInInventory.Add(new BoatInInventory(newWorldMapLocalMapIndex, newBoatIndex));
    }
    public bool GetOwnedStatusOfABoat(int newWorldMapLocalMapIndex, int newBoatIndex)
    {
        return boatInInventory.Exists(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.boatIndex == newBoatIndex);
    }
    public int GetWorldMapLocalMapIndexOfABoat(int index)
    {
        // The argument is a list position, not a boatIndex.
        return boatInInventory[index].worldMapLocalMapIndex;
    }
    public int GetBoatIndexOfABoat(int index)
    {
        return boatInInventory[index].boatIndex;
    }

    // ReelInInventory

    public void AddReel(int newWorldMapLocalMapIndex, int newReelIndex)
    {
        reelInInventory.Add(new ReelInInventory(newWorldMapLocalMapIndex, newReelIndex));
    }
    public bool GetOwnedStatusOfAReel(int newWorldMapLocalMapIndex, int newReelIndex)
    {
        return reelInInventory.Exists(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.reelIndex == newReelIndex);
    }
    public bool GetEquippedStatusOfAReel(int reelInInventoryIndex)
    {
        // Uses the same position-based scheme as rods and bait.
        return itemsEquipped.equippedReelIndex == reelInInventoryIndex;
    }
    public void EquipReel(int reelInInventoryIndex)
    {
        itemsEquipped.equippedReelIndex = reelInInventoryIndex;
    }
    public int GetEquippedReelIndex()
    {
        return itemsEquipped.equippedReelIndex;
    }
    public int GetWorldMapLocalMapIndexOfEquippedReel()
    {
        return reelInInventory[itemsEquipped.equippedReelIndex].worldMapLocalMapIndex;
    }
    public int GetReelIndexOfEquippedReel()
    {
        return reelInInventory[itemsEquipped.equippedReelIndex].reelIndex;
    }
    public int GetReelIndexOfAReel(int index)
    {
        return reelInInventory[index].reelIndex;
    }

    // FishingLineInInventory

    public void AddFishingLine(int newWorldMapLocalMapIndex, int newFishingLineIndex)
    {
        fishingLineInInventory.Add(new FishingLineInInventory(newWorldMapLocalMapIndex, newFishingLineIndex));
    }
    public bool GetOwnedStatusOfAFishingLine(int newWorldMapLocalMapIndex, int newFishingLineIndex)
    {
        return fishingLineInInventory.Exists(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.fishingLineIndex == newFishingLineIndex);
    }
    public bool GetEquippedStatusOfAFishingLine(int fishingLineInInventoryIndex)
    {
        // Uses the same position-based scheme as rods, with the position stored in
        // equippedFishingLineIndex.
        return itemsEquipped.equippedFishingLineIndex == fishingLineInInventoryIndex;
    }
    public void EquipFishingLine(int fishingLineInInventoryIndex)
    {
        itemsEquipped.equippedFishingLineIndex = fishingLineInInventoryIndex;
    }
    public int GetEquippedFishingLineIndex()
    {
        return itemsEquipped.equippedFishingLineIndex;
    }
    public int GetWorldMapLocalMapIndexOfEquippedFishingLine()
    {
        return fishingLineInInventory[itemsEquipped.equippedFishingLineIndex].worldMapLocalMapIndex;
    }
    public int GetFishingLineIndexOfEquippedFishingLine()
    {
        return fishingLineInInventory[itemsEquipped.equippedFishingLineIndex].fishingLineIndex;
    }
    public int GetFishingLineIndexOfAFishingLine(int index)
    {
        return fishingLineInInventory[index].fishingLineIndex;
    }

    // BobberInInventory

    public void AddBobber(int newWorldMapLocalMapIndex, int newBobberIndex)
    {
        bobberInInventory.Add(new BobberInInventory(newWorldMapLocalMapIndex, newBobberIndex));
    }
    public bool GetOwnedStatusOfABobber(int newWorldMapLocalMapIndex, int newBobberIndex)
    {
        return bobberInInventory.Exists(x => x.worldMapLocalMapIndex == newWorldMapLocalMapIndex && x.bobberIndex == newBobberIndex);
    }
    public bool GetEquippedStatusOfABobber(int bobberInInventoryIndex)
    {
        // Uses the same position-based scheme as rods, with the position stored in
        // equippedBobberIndex.
        return itemsEquipped.equippedBobberIndex == bobberInInventoryIndex;
    }
    public void EquipBobber(int bobberInInventoryIndex)
    {
        itemsEquipped.equippedBobberIndex = bobberInInventoryIndex;
    }
    public int GetEquippedBobberIndex()
    {
        return itemsEquipped.equippedBobberIndex;
    }
    public int GetWorldMapLocalMapIndexOfEquippedBobber()
    {
        return bobberInInventory[itemsEquipped.equippedBobberIndex].worldMapLocalMapIndex;
    }
    public int GetBobberIndexOfEquippedBobber()
    {
        return bobberInInventory[itemsEquipped.equippedBobberIndex].bobberIndex;
    }
    public int GetBobberIndexOfABobber(int index)
    {
        return bobberInInventory[index].bobberIndex;
    }

    // Quicksort
    private static void QuickSort(List<int> a)
    {
        // Sorts the whole list in ascending order, in place. An empty list passes end = -1 and a
        // one-item list passes end = 0; both stop at the start >= end check.
        QuickSort(a, 0, a.Count - 1);
    }
    private static void QuickSort(List<int> a, int start, int end)
    {
        if (start >= end)
        {
            return;
        }

        // The first value of the range is the pivot. Its slot becomes a hole that the scans fill
        // alternately from the right and from the left, and the pivot goes into the last hole.
        int pivotValue = a[start];
        int startIndex = start;
        int endIndex = end;

        while (startIndex < endIndex)
        {
            // Trace on 5,3,6,4,2,9,1,8,7: the right scan stops at 1 and copies it into slot 0, and
            // the left scan stops at 6 and copies it into slot 6. Next, 2 is copied into slot 2,
            // and the scans meet at slot 4, where 5 is written, leaving 1,3,2,4,5,9,6,8,7.
            while (startIndex < endIndex && a[endIndex] > pivotValue)
            {
                endIndex--;
            }
            a[startIndex] = a[endIndex];

            while (startIndex < endIndex && a[startIndex] < pivotValue)
            {
                startIndex++;
            }
            a[endIndex] = a[startIndex];
        }

        // At this point startIndex equals endIndex, which is the one slot whose value has already
        // been copied elsewhere, so the pivot can overwrite it.
        a[startIndex] = pivotValue;

        // Values left of startIndex are at most the pivot and values right of it are at least the
        // pivot, so each side is sorted on its own and the pivot's slot is left out.
        // Already-sorted input peels off one element per call, so recursion depth grows with the
        // list length.
        QuickSort(a, start, startIndex - 1);
        QuickSort(a, startIndex + 1, end);
    }
    private void QuickSortFishingLicense(List<FishingLicenseInInventory> a)
    {
        QuickSortFishingLicense(a, 0, a.Count - 1);
    }
    private void QuickSortFishingLicense(List<FishingLicenseInInventory> a, int start, int end)
    {
        if (start >= end)
        {
            return;
        }

        // Uses the same partition as QuickSort, but only fishingLicenseIndex values move between
        // entries; each entry object and its worldMapLocalMapIndex stay at their list position.
        int pivotValue = a[start].fishingLicenseIndex;
        int startIndex = start;
        int endIndex = end;

        while (startIndex < endIndex)
        {
            while (startIndex < endIndex && a[endIndex].fishingLicenseIndex > pivotValue)
            {
                endIndex--;
            }
            a[startIndex].fishingLicenseIndex = a[endIndex].fishingLicenseIndex;

            while (startIndex < endIndex && a[startIndex].fishingLicenseIndex < pivotValue)
            {
                startIndex++;
            }
            a[endIndex].fishingLicenseIndex = a[startIndex].fishingLicenseIndex;
        }

        a[startIndex].fishingLicenseIndex = pivotValue;

        QuickSortFishingLicense(a, start, startIndex - 1);
        QuickSortFishingLicense(a, startIndex + 1, end);
    }
    private void QuickSortRod(List<RodInInventory> a)
    {
        QuickSortRod(a, 0, a.Count - 1);
    }
    private void QuickSortRod(List<RodInInventory> a, int start, int end)
    {
        if (start >= end)
        {
            return;
        }

        // The rod, bait, reel, fishing line and bobber sorts partition the same way, moving only
        // the item index field, and they also rewrite the equipped position in itemsEquipped as
        // values move.
        int pivotValue = a[start].rodIndex;
        int startIndex = start;
        int endIndex = end;

        while (startIndex < endIndex)
        {
            while (startIndex < endIndex && a[endIndex].rodIndex > pivotValue)
            {
                endIndex--;
            }
            // Before slot startIndex is overwritten from endIndex, an equipped position equal to
            // startIndex is reassigned to endIndex.
            if (startIndex == itemsEquipped.equippedRodIndex)
            {
                itemsEquipped.equippedRodIndex = endIndex;
            }
            a[startIndex].rodIndex = a[endIndex].rodIndex;

            while (startIndex < endIndex && a[startIndex].rodIndex < pivotValue)
            {
                startIndex++;
            }
            // This is the mirror step for the left scan: an equipped position at the slot about to
            // take a[startIndex] is set to startIndex.
            if (endIndex == itemsEquipped.equippedRodIndex)
            {
                itemsEquipped.equippedRodIndex = startIndex;
            }
            a[endIndex].rodIndex = a[startIndex].rodIndex;
        }

        a[startIndex].rodIndex = pivotValue;

        QuickSortRod(a, start, startIndex - 1);
        QuickSortRod(a, startIndex + 1, end);
    }
    private void QuickSortBait(List<BaitInInventory> a)
    {
        QuickSortBait(a, 0, a.Count - 1);
    }
    private void QuickSortBait(List<BaitInInventory> a, int start, int end)
    {
        if (start >= end)
        {
            return;
        }

        int pivotValue = a[start].baitIndex;
        int startIndex = start;
        int endIndex = end;

        while (startIndex < endIndex)
        {
            while (startIndex < endIndex && a[endIndex].baitIndex > pivotValue)
            {
                endIndex--;
            }
            // Same equipped-position step as in QuickSortRod, applied to equippedBaitIndex.
            if (startIndex == itemsEquipped.equippedBaitIndex)
            {
                itemsEquipped.equippedBaitIndex = endIndex;
            }
            a[startIndex].baitIndex = a[endIndex].baitIndex;

            while (startIndex < endIndex && a[startIndex].baitIndex < pivotValue)
            {
                startIndex++;
            }
            if (endIndex == itemsEquipped.equippedBaitIndex)
            {
                itemsEquipped.equippedBaitIndex = startIndex;
            }
            a[endIndex].baitIndex = a[startIndex].baitIndex;
        }

        a[startIndex].baitIndex = pivotValue;

        QuickSortBait(a, start, startIndex - 1);
        QuickSortBait(a, startIndex + 1, end);
    }
    private void QuickSortBoat(List<BoatInInventory> a)
    {
        QuickSortBoat(a, 0, a.Count - 1);
    }
    private void QuickSortBoat(List<BoatInInventory> a, int start, int end)
    {
        if (start >= end)
        {
            return;
        }

        // Boats have no equipped position, so this sort moves boatIndex values only, with no
        // itemsEquipped step.
        int pivotValue = a[start].boatIndex;
        int startIndex = start;
        int endIndex = end;

        while (startIndex < endIndex)
        {
            while (startIndex < endIndex && a[endIndex].boatIndex > pivotValue)
            {
                endIndex--;
            }
            a[startIndex].boatIndex = a[endIndex].boatIndex;

            while (startIndex < endIndex && a[startIndex].boatIndex < pivotValue)
            {
                startIndex++;
            }
            a[endIndex].boatIndex = a[startIndex].boatIndex;
        }

        a[startIndex].boatIndex = pivotValue;

        QuickSortBoat(a, start, startIndex - 1);
        QuickSortBoat(a, startIndex + 1, end);
    }
    private void QuickSortReel(List<ReelInInventory> a)
    {
        QuickSortReel(a, 0, a.Count - 1);
    }
    private void QuickSortReel(List<ReelInInventory> a, int start, int end)
    {
        if (start >= end)
        {
            return;
        }

        int pivotValue = a[start].reelIndex;
        int startIndex = start;
        int endIndex = end;

        while (startIndex < endIndex)
        {
            while (startIndex < endIndex && a[endIndex].reelIndex > pivotValue)
            {
                endIndex--;
            }
            // Same equipped-position step as in QuickSortRod, applied to equippedReelIndex.
            if (startIndex == itemsEquipped.equippedReelIndex)
            {
                itemsEquipped.equippedReelIndex = endIndex;
            }
            a[startIndex].reelIndex = a[endIndex].reelIndex;

            while (startIndex < endIndex && a[startIndex].reelIndex < pivotValue)
            {
                startIndex++;
            }
            if (endIndex == itemsEquipped.equippedReelIndex)
            {
                itemsEquipped.equippedReelIndex = startIndex;
            }
            a[endIndex].reelIndex = a[startIndex].reelIndex;
        }

        a[startIndex].reelIndex = pivotValue;

        QuickSortReel(a, start, startIndex - 1);
        QuickSortReel(a, startIndex + 1, end);
    }
    private void QuickSortFishingLine(List<FishingLineInInventory> a)
    {
        QuickSortFishingLine(a, 0, a.Count - 1);
    }
    private void QuickSortFishingLine(List<FishingLineInInventory> a, int start, int end)
    {
        if (start >= end)
        {
            return;
        }

        int pivotValue = a[start].fishingLineIndex;
        int startIndex = start;
        int endIndex = end;

        while (startIndex < endIndex)
        {
            while (startIndex < endIndex && a[endIndex].fishingLineIndex > pivotValue)
            {
                endIndex--;
            }
            // Same equipped-position step as in QuickSortRod, applied to equippedFishingLineIndex.
            if (startIndex == itemsEquipped.equippedFishingLineIndex)
            {
                itemsEquipped.equippedFishingLineIndex = endIndex;
            }
            a[startIndex].fishingLineIndex = a[endIndex].fishingLineIndex;

            while (startIndex < endIndex && a[startIndex].fishingLineIndex < pivotValue)
            {
                startIndex++;
            }
            if (endIndex == itemsEquipped.equippedFishingLineIndex)
            {
                itemsEquipped.equippedFishingLineIndex = startIndex;
            }
            a[endIndex].fishingLineIndex = a[startIndex].fishingLineIndex;
        }

        a[startIndex].fishingLineIndex = pivotValue;

        QuickSortFishingLine(a, start, startIndex - 1);
        QuickSortFishingLine(a, startIndex + 1, end);
    }
    private void QuickSortBobber(List<BobberInInventory> a)
    {
        QuickSortBobber(a, 0, a.Count - 1);
    }
    private void QuickSortBobber(List<BobberInInventory> a, int start, int end)
    {
        if (start >= end)
        {
            return;
        }

        int pivotValue = a[start].bobberIndex;
        int startIndex = start;
        int endIndex = end;

        while (startIndex < endIndex)
        {
            while (startIndex < endIndex && a[endIndex].bobberIndex > pivotValue)
            {
                endIndex--;
            }
            // Same equipped-position step as in QuickSortRod, applied to equippedBobberIndex.
            if (startIndex == itemsEquipped.equippedBobberIndex)
            {
                itemsEquipped.equippedBobberIndex = endIndex;
            }
            a[startIndex].bobberIndex = a[endIndex].bobberIndex;

            while (startIndex < endIndex && a[startIndex].bobberIndex < pivotValue)
            {
                startIndex++;
            }
            if (endIndex == itemsEquipped.equippedBobberIndex)
            {
                itemsEquipped.equippedBobberIndex = startIndex;
            }
            a[endIndex].bobberIndex = a[startIndex].bobberIndex;
        }

        a[startIndex].bobberIndex = pivotValue;

        QuickSortBobber(a, start, startIndex - 1);
        QuickSortBobber(a, startIndex + 1, end);
    }

    // Save & Load

    public void Save()
    {
        // The wrapper holds references to the live lists, not copies, so the JSON shows their
        // contents at the moment ToJson runs.
        InventoryData data = new InventoryData();
        data.savedItemsEquipped = itemsEquipped;
        data.savedFishInInventory = fishInInventory;
        data.savedFishingLicenseInInventory = fishingLicenseInInventory;
        data.savedRodInInventory = rodInInventory;
        data.savedBaitInInventory = baitInInventory;
        data.savedBoatInInventory = boatInInventory;
        data.savedReelInInventory = reelInInventory;
        data.savedFishingLineInInventory = fishingLineInInventory;
        data.savedBobberInInventory = bobberInInventory;
        // Writes JSON text to playerInventory.dat under Application.persistentDataPath, replacing
        // the whole file each time; IO exceptions from File.WriteAllText are not caught here.
        File.WriteAllText(Application.persistentDataPath + "/playerInventory.dat", JsonUtility.ToJson(data));
    }
    private void Load()
    {
        // File existence is the only check made. A malformed file makes FromJson throw, and Awake
        // does not catch the exception.
        if (File.Exists(Application.persistentDataPath + "/playerInventory.dat"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/playerInventory.dat");
            InventoryData data = JsonUtility.FromJson<InventoryData>(json);
            // Every field is replaced from the file, so Inspector values do not survive once a
            // save exists.
            itemsEquipped = data.savedItemsEquipped;
            fishInInventory = data.savedFishInInventory;
            fishingLicenseInInventory = data.savedFishingLicenseInInventory;
            rodInInventory = data.savedRodInInventory;
            baitInInventory = data.savedBaitInInventory;
            boatInInventory = data.savedBoatInInventory;
            reelInInventory = data.savedReelInInventory;
            fishingLineInInventory = data.savedFishingLineInInventory;
            bobberInInventory = data.savedBobberInInventory;
        }
        else
        {
        // Initial values
            itemsEquipped = new ItemsEquipped();
            // The lists must be created here, because the methods above call Exists, FindIndex and
            // Add on them without null checks.
            fishInInventory = new List<FishInInventory>();
            fishingLicenseInInventory = new List<FishingLicenseInInventory>();
            rodInInventory = new List<RodInInventory>();
            baitInInventory = new List<BaitInInventory>();
            boatInInventory = new List<BoatInInventory>();
            reelInInventory = new List<ReelInInventory>();
            fishingLineInInventory = new List<FishingLineInInventory>();
            bobberInInventory = new List<BobberInInventory>();
            // The starter set holds one rod, bait, reel, fishing line and bobber, each with map
            // index 0 and item index 0, so position 0 exists in each equipment list; the fish,
            // licence and boat lists start empty.
            rodInInventory.Add(new RodInInventory(0, 0));
            baitInInventory.Add(new BaitInInventory(0, 0));
            reelInInventory.Add(new ReelInInventory(0, 0));
            fishingLineInInventory.Add(new FishingLineInInventory(0, 0));
            bobberInInventory.Add(new BobberInInventory(0, 0));
        }
    }

    // Auto Save
    private void OnApplicationPause()
    {
        // Each of these callbacks writes the full file. During shutdown Unity calls
        // OnApplicationQuit, then OnDisable and OnDestroy, so the same data is written several
        // times.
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
