using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;

/// <summary>
/// Keeps the player's coin count, shows it on five text fields and stores it as JSON in
/// softCurrency.dat under persistentDataPath.
/// </summary>
public class SoftCurrencyController : MonoBehaviour
{
    public Text softCurrencyText; // the soft currency text
    public Text softCurrencyText_Restaurant; // the soft currency text
    public Text softCurrencyText_IAP; // the soft currency text


    public Text softCurrencyText_Inventory; // the soft currency text
    public Text softCurrencyText_Map; // the soft currency text

    public int softCurrency; // the soft currency possessed by the player


    /// <summary>
    /// Unused.
    /// </summary>
    private bool isStartCalled; // whether the start is called


    // this is called when the script instance is being loaded
    private void Awake()
    {
        // load the soft currency
        Load();

        // refresh the ui
        RefreshUI();
    }



    // this is called every time the gameobject of the script is active
    // for GameplayPanel's case, whenever the user pause and resume, this will run
    // this is to make sure in-game soft currency gained will be displayed
    // reason: originally the ui is updated with value load from file in awake() of this script
    // however, added soft currency in exit of fishing session and added soft currency from buying specimen (save()), realized desync happen
    // if the user does not pause and resume app since the session exit, the ui in main menu will not be updated
    // this is to avoid that
    private void OnEnable()
    {
        // refresh the ui
        RefreshUI();
    } // OnEnable()



    // show the soft currency
    public void ShowSoftCurrency(Text softCurrencyText)
    {
        // set the text
        softCurrencyText.text = string.Empty + softCurrency;
    } // ShowSoftCurrency()



    // for showing purpose when go to build, as it is necessary to build a new build when press g then unlock a local map, the save file will be reset
    private void Update()
    {
        // R refreshes and saves the shown value.
        if (Input.GetKeyDown(KeyCode.R))
        {
            RefreshUI();
        } // if
    } // Update()



    // refresh the UI
    public void RefreshUI()
    {
        // set the text of the main menu soft currency
        softCurrencyText.text = string.Empty + softCurrency;

        // set the text of the restaurant soft currency
        softCurrencyText_Restaurant.text = string.Empty + softCurrency;

        // set the text of the IAP soft currency
        softCurrencyText_IAP.text = string.Empty + softCurrency;

        // set the text of the inventory soft currency
        softCurrencyText_Inventory.text = string.Empty + softCurrency;

        // set the text of the map soft currency
        softCurrencyText_Map.text = string.Empty + softCurrency;

        // save the soft currency
        Save();
    } // RefreshUI()



    // add soft currency
    public void AddSoftCurrency(int addValue)
    {
        // No bounds check; the value can go negative or overflow, and nothing is saved until the
        // next refresh or lifecycle save.
        softCurrency += addValue;
    }



    // remove soft currency
    public void RemoveSoftCurrency(int removeValue)
    {
        softCurrency -= removeValue;
    }



    // get the soft currency
    public int GetSoftCurrency()
    {
        return softCurrency;
    }



    // save the soft currency
    public void Save()
    {
        SoftCurrencyData softCurrencyData = new SoftCurrencyData();

        // save the soft currency
        softCurrencyData.savedSoftCurrency = softCurrency;


        // The file is overwritten whole; a write failure throws out of whichever lifecycle method
        // called Save.
        File.WriteAllText(Application.persistentDataPath + "/softCurrency.dat", JsonUtility.ToJson(softCurrencyData));
    } // Save()



    // load the soft currency
    private void Load()
    {
        // if the save file exists, then load it
        if (File.Exists(Application.persistentDataPath + "/softCurrency.dat"))
        {
            SoftCurrencyData softCurrencyData = JsonUtility.FromJson<SoftCurrencyData>(File.ReadAllText(Application.persistentDataPath + "/softCurrency.dat"));

            // load the soft currency
            softCurrency = softCurrencyData != null ? softCurrencyData.savedSoftCurrency : 0;
        }
        // if the save file does not exist, this might be the first time to play this, hence, set the initial soft currency
        else
        {
            // initial soft currency
            softCurrency = 0;
        }
    } // Load()



    // on pause
    private void OnApplicationPause()
    {
        Save();
    } // OnApplicationPause()



    // on disable
    private void OnDisable()
    {
        Save();
    } // OnDisable()



    // on destroy
    private void OnDestroy()
    {
        Save();
    } // OnDestroy()



    // on exit
    private void OnApplicationQuit()
    {
        Save();
    } // OnApplicationQuit()


    /// <summary>
    /// Wrapper because JsonUtility serialises objects, not bare ints.
    /// </summary>
    [Serializable]
    private class SoftCurrencyData
    {
        // the soft currency
        public int savedSoftCurrency;
    } // SoftCurrencyData class

} // SoftCurrencyController class
