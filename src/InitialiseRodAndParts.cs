/*
 * Each time this object is enabled, it dresses the rod in the inventory's equipped gear. The rod
 * renderer gets the equipped rod's material, and fresh reel, bobber and bait instances are spawned
 * from their prefabs, replacing any from the previous enable. The reel hangs under reelPosition,
 * while the bobber and bait start at the FishingLineLastBone object and hang under this object.
 */
using UnityEngine;

public class InitialiseRodAndParts : MonoBehaviour
{
    public Inventory inventory;

    public RodsDatabaseSO rodsDatabaseSO;
    public BaitDatabaseSO baitDatabaseSO;
    public BobberDatabaseSO bobberDatabaseSO;
    public ReelDatabaseSO reelDatabaseSO;

    public Renderer rodRenderer;
    public GameObject fishingLineLastBone;
    public GameObject reelPosition;

    // the reel, bobber and bait made by the last enable
    private GameObject reelInstance;
    private GameObject bobberInstance;
    private GameObject baitInstance;


    private void OnEnable()
    {
        // an enable again replaces them, so no copies pile up
        Destroy(reelInstance);
        Destroy(bobberInstance);
        Destroy(baitInstance);

        // sharedMaterial puts the material asset itself on the renderer, without making a
        // per-renderer copy.
        rodRenderer.sharedMaterial = rodsDatabaseSO.GetMaterialOfARod(inventory.GetWorldMapLocalMapIndexOfEquippedRod(), inventory.GetRodIndexOfEquippedRod());



        reelInstance = Instantiate(reelDatabaseSO.GetPrefabOfAReel(inventory.GetWorldMapLocalMapIndexOfEquippedReel(), inventory.GetReelIndexOfEquippedReel()), reelPosition.transform.position, Quaternion.identity);
        reelInstance.transform.SetParent(reelPosition.transform);
        // Parenting keeps the world rotation given at spawn, so the local rotation is then set to
        // the prefab's rotation, which orients the reel relative to its mount.
        reelInstance.transform.localRotation = reelDatabaseSO.GetPrefabOfAReel(inventory.GetWorldMapLocalMapIndexOfEquippedReel(), inventory.GetReelIndexOfEquippedReel()).transform.rotation;



        bobberInstance = Instantiate(bobberDatabaseSO.GetPrefabOfABobber(inventory.GetWorldMapLocalMapIndexOfEquippedBobber(), inventory.GetBobberIndexOfEquippedBobber()), fishingLineLastBone.transform.position, Quaternion.identity);
        bobberInstance.transform.SetParent(transform);



        baitInstance = Instantiate(baitDatabaseSO.GetPrefabOfABait(inventory.GetWorldMapLocalMapIndexOfEquippedBait(), inventory.GetBaitIndexOfEquippedBait()), fishingLineLastBone.transform.position, Quaternion.identity);
        baitInstance.transform.SetParent(transform);
    }
}
