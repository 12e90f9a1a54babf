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


    private void OnEnable()
    {
        // sharedMaterial replaces the asset-level material, so every renderer using it sees the
        // change.
        rodRenderer.sharedMaterial = rodsDatabaseSO.GetMaterialOfARod(inventory.GetWorldMapLocalMapIndexOfEquippedRod(), inventory.GetRodIndexOfEquippedRod());



        // Looks up the prefab twice; the second lookup is only to copy its rotation as the local
        // rotation after parenting.
        GameObject reelInstance = Instantiate(reelDatabaseSO.GetPrefabOfAReel(inventory.GetWorldMapLocalMapIndexOfEquippedReel(), inventory.GetReelIndexOfEquippedReel()), reelPosition.transform.position, Quaternion.identity);
        // SetParent keeps the world position, so the reel stays where it was spawned.
        reelInstance.transform.SetParent(reelPosition.transform);
        reelInstance.transform.localRotation = reelDatabaseSO.GetPrefabOfAReel(inventory.GetWorldMapLocalMapIndexOfEquippedReel(), inventory.GetReelIndexOfEquippedReel()).transform.rotation;



        // OnEnable runs on every enable, so each re-enable spawns another reel, bobber and bait.
        GameObject bobberInstance = Instantiate(bobberDatabaseSO.GetPrefabOfABobber(inventory.GetWorldMapLocalMapIndexOfEquippedBobber(), inventory.GetBobberIndexOfEquippedBobber()), fishingLineLastBone.transform.position, Quaternion.identity);
        // Parented to this object, not the line bone; BobberMovement keeps it on the bone.
        bobberInstance.transform.SetParent(transform);



        GameObject baitInstance = Instantiate(baitDatabaseSO.GetPrefabOfABait(inventory.GetWorldMapLocalMapIndexOfEquippedBait(), inventory.GetBaitIndexOfEquippedBait()), fishingLineLastBone.transform.position, Quaternion.identity);
        baitInstance.transform.SetParent(transform);
    }
}
