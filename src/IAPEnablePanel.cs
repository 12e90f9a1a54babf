using UnityEngine;

public class IAPEnablePanel : MonoBehaviour
{
    public IAPManager iAPManager;
    public GameObject iapPanel;


    /// <summary>
    /// The panel's pack labels read store data, so it opens only after OnInitialized has run.
    /// </summary>
    public void EnableIAPPanel()
    {
        if (iAPManager.IsInitialised) //Do not open the panel if the IAP module is not initialised
        {
            Music.ButtonClick();
            iapPanel.SetActive(true);
        }
    }

}
