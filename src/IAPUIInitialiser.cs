/*
 * Fills one shop entry's name, price and amount labels from the IAP manager for its pack index,
 * once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPUIInitialiser : MonoBehaviour
{
    public IAPManager iAPManager;

    public int packIndex;
    public Text packName;
    public Text packPrice;
    public Text packAmount;



    private void Start()
    {
        InitialisePack();
    }

    void InitialisePack()
    {
        // Name and price read the store controller, which is set only after IAP initialisation
        // succeeds, so this must not run earlier.
        packName.text = iAPManager.GetConsumablePackName(packIndex);
        packPrice.text = iAPManager.GetConsumablePackPrice(packIndex);
        packAmount.text = iAPManager.GetConsumablePackAmount(packIndex) + string.Empty;
    }
}
