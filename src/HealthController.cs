using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Line health: a base value plus the health bonuses of the equipped line, reel, rod and bobber,
/// kept on a slider.
/// </summary>
public class HealthController : MonoBehaviour 
{
    public FishingLineDatabaseSO fishingLineDatabaseSO; // the fishing line database
    public ReelDatabaseSO reelDatabaseSO; // the reel database
    public RodsDatabaseSO rodsDatabaseSO; // the rods database
    public BobberDatabaseSO bobberDatabaseSO; // the bobber database
    
    public Inventory inventory; // the inventory


    // the UI elements
    public GameObject healthSliderObj; // the health slider object
    public Slider healthSlider; // the health slider
    
    // the initial health
    public float initialMaxHealth;
    
    
    // the health parameters
    private float modifiedMaxHealth; // the modified max health



    private void OnEnable()
    {
        // Recalculates on every enable, so gear changed while disabled applies and health resets
        // to full.
        Initialise();
    } // OnEnable()



    // initialise
    private void Initialise()
    {
        // initialise the parameters
        modifiedMaxHealth = initialMaxHealth
            + fishingLineDatabaseSO.GetHealthIncreaseOfAFishingLine(inventory.GetWorldMapLocalMapIndexOfEquippedFishingLine(), inventory.GetFishingLineIndexOfEquippedFishingLine())
            + reelDatabaseSO.GetHealthIncreaseOfAReel(inventory.GetWorldMapLocalMapIndexOfEquippedReel(), inventory.GetReelIndexOfEquippedReel())
            + rodsDatabaseSO.GetHealthIncreaseOfARod(inventory.GetWorldMapLocalMapIndexOfEquippedRod(), inventory.GetRodIndexOfEquippedRod())
            + bobberDatabaseSO.GetHealthIncreaseOfABobber(inventory.GetWorldMapLocalMapIndexOfEquippedBobber(), inventory.GetBobberIndexOfEquippedBobber());

            
        // initialise the UI
        healthSlider.maxValue = modifiedMaxHealth;
        // Health starts full at the new maximum.
        healthSlider.value = modifiedMaxHealth;
    } // Initialise()



    // set the health slider active status
    public void SetHealthSliderActive(bool activeStatus)
    {
        healthSliderObj.SetActive(activeStatus);
    } // SetHealthSliderActive()



    // decrease the health
    public void DecreaseHealth(float decreaseValue)
    {
        // The slider clamps its value, so health never goes below the slider's minimum.
        healthSlider.value -= decreaseValue;
    } // DecreaseHealth()



    // get the current health
    public float GetCurrentHealth()
    {
        // The slider value is the only store of current health.
        return healthSlider.value;
    } // GetCurrentHealth()



    // get the current max health
    public float GetMaxHealth()
    {
        return modifiedMaxHealth;
    } // GetMaxHealth()
} // HealthController class
