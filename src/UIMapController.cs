using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Screen controller for the map panel. It works out unlock state for three levels: world maps, the
/// islands in each world map (worldMapLocalMaps), and the fishing spots in each island (localMaps).
/// It then builds one button per entry at the level being viewed. Every Generate method and the
/// back button read worldMapsUnlockStatus, so CheckMapUnlockStatus must have run first to size and
/// fill that list.
/// </summary>
public class UIMapController : MonoBehaviour
{

    public ChaptersDatabaseSO chaptersDatabaseSO;
    public FishingLicenseDatabaseSO fishingLicenseDatabaseSO;
    public BoatDatabaseSO boatDatabaseSO;
    public ShopMain shopMain;
    public Inventory inventory;
    public Music music;

    public UITutorialPerScreen uITutorialPerScreen;

    public GameObject sceneTransition;
    public GameObject mainMenuPanel;
    public GameObject mapPanel;
    public GameObject mapParts;

    public Image mapBackground;

    /// <summary>
    /// Handed to every map button so a click can call back into this controller. It is expected to
    /// point at this same component.
    /// </summary>
    public UIMapController uIMapController;
    public UIAnimationController uIAnimationController;
    /// <summary>
    /// Holds the objects built by the last Generate call so DeleteOldButtons can destroy them. Each
    /// Generate call replaces the list, so it only covers the most recent build. It stays null
    /// until the first Generate call.
    /// </summary>
    private List<GameObject> buttonsGenerated;

    // This variable denotes whether if the controller is currently in world map view or in local map view
    // true for world map view while false otherwise
    private bool inWorldMap;
    /// <summary>
    /// Decides what the back button does. True means it closes the panel to the main menu. False
    /// means it returns from an island view to the world map.
    /// </summary>
    public bool InWorldMap { get => inWorldMap; set => inWorldMap = value; }

    // Store the current index of the world map
    private int currentWorldMapIndex;

    // This hold the unlock status data of the lists of maps in the game
    private List<WorldMapsUnlockStatus> worldMapsUnlockStatus;

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    /// <summary>
    /// Builds the world map view for worldMapIndex: one background plus one full-screen button per
    /// island. worldMapIslands must have at least as many entries as worldMapLocalMaps, because
    /// both are read with the same index i. The unlock status list must already have the shape of
    /// the database.
    /// </summary>
    public void GenerateWorldMap(int worldMapIndex)
    {
        // Kept so the back button can rebuild this same world map after leaving an island view.
        currentWorldMapIndex = worldMapIndex;

        buttonsGenerated = new List<GameObject>();

        // Instanstiate background
        GameObject background = Instantiate(chaptersDatabaseSO.backgroundPrefab, transform.position, Quaternion.identity);
        // Passing false keeps the prefab's local layout instead of keeping its world position
        // under the new parent.
        background.transform.SetParent(mapParts.transform, false);
        buttonsGenerated.Add(background);

        // Set sprite image
        Image backgroundImage = background.GetComponent<Image>();
        backgroundImage.sprite = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapImage;

        // Loop to generate children objects (map local button)
        for (int i = 0; i < chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps.Count; i++)
        {
            // Every button is a child of mapParts, and later children draw on top of earlier ones.
            // The background is created first so the island buttons sit above it.
            GameObject buttonObj = Instantiate(chaptersDatabaseSO.buttonPrefab, transform.position, Quaternion.identity);
            buttonObj.transform.SetParent(mapParts.transform, false);

            // The purpose of this statement is so the raycast doesnt features if the images collider is transparent
            buttonObj.AddComponent<IgnoreAlpha>();

            // Stretches each island button to fill the whole map, offsets zero. Each island sprite
            // is therefore drawn in full-map coordinates and lines up with the background. The
            // overlapping buttons are told apart only by their opaque pixels.
            RectTransform rt = buttonObj.GetComponent<RectTransform>();
            rt.anchoredPosition = Vector3.zero;
            rt.anchorMin = new Vector2(0, 0);
            rt.anchorMax = new Vector2(1, 1);
            rt.offsetMin = new Vector2(0, 0);
            rt.offsetMax = new Vector2(0, 0);


            // Set the image and text based on the index
            Image buttonImage = buttonObj.GetComponent<Image>();

            // Uses the status computed by the last check, not the database flag. A locked island
            // still gets a button; only its sprite and the last SetButton argument differ.
            if (worldMapsUnlockStatus[worldMapIndex].worldMapLocalMapsUnlockStatus[i].isUnlocked)
            {
                buttonImage.sprite = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapIslands[i].worldMapIslandUnlockedImages;
            }
            else
            {
                buttonImage.sprite = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapIslands[i].worldMapIslandLockedImages;
            }

            // Set the button to be clicked
            MapButtonInfo button = buttonObj.GetComponent<MapButtonInfo>();

            // Arguments after sceneTransition: world map index, island index i, spot index 0
            // (unused at this level), false meaning the world map level, and the unlock flag. For
            // example, island 2 of world map 0 gets (0, 2, 0, false, status).
            button.SetButton(uIMapController, uIAnimationController, music, sceneTransition, worldMapIndex, i, 0, false, worldMapsUnlockStatus[worldMapIndex].worldMapLocalMapsUnlockStatus[i].isUnlocked);
            // The background is not added to this list.
            buttonsGenerated.Add(buttonObj);
        }
    }

    // This function is to instantiate the map and its buttons
    public void GenerateLocalMap(int worldMapIndex, int worldMapLocalMapIndex)
    {
        // Builds one island's view: background, one button per fishing spot, then a shop button
        // and a restaurant button. The spots are placed at stored anchored positions rather than
        // stretched. The list is replaced, not cleared, so any earlier buttons still alive must be
        // destroyed before this call.
        buttonsGenerated = new List<GameObject>();

        // Instanstiate background
        GameObject background = Instantiate(chaptersDatabaseSO.backgroundPrefab, transform.position, Quaternion.identity);
        background.transform.SetParent(mapParts.transform, false);
        buttonsGenerated.Add(background);

        // Set sprite image
        Image backgroundImage = background.GetComponent<Image>();
        backgroundImage.sprite = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps[worldMapLocalMapIndex].worldMapLocalMapImage;

        // Loop to generate children objects (map local button)
        for (int i = 0; i < chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps[worldMapLocalMapIndex].localMaps.Count; i++)
        {
            GameObject buttonObj = Instantiate(chaptersDatabaseSO.buttonPrefab, transform.position, Quaternion.identity);
            buttonObj.transform.SetParent(mapParts.transform, false);

            RectTransform rt = buttonObj.GetComponent<RectTransform>();
            // Unlike the world map buttons, spot buttons keep the prefab's anchors.
            // uiButtonPosition is taken relative to those anchors.
            rt.anchoredPosition = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps[worldMapLocalMapIndex].localMaps[i].uiButtonPosition;

            // Set the text of the button to the name of the current map the button is representing
            Text buttonText = buttonObj.transform.GetChild(0).GetComponent<Text>();
            buttonText.text = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps[worldMapLocalMapIndex].localMaps[i].localMapName;

            // Set the button to be clicked
            MapButtonInfo button = buttonObj.GetComponent<MapButtonInfo>();

            // SetButton(var of this script, animation controller, music controller, index of world map, index of world map local map, index of local map)
            // This is the function to set button to load to open that local map, we pass in arguments to properly load that specific corresponding local map in the correct world map
            button.SetButton(uIMapController, uIAnimationController, music, sceneTransition, worldMapIndex, worldMapLocalMapIndex, i, true, worldMapsUnlockStatus[worldMapIndex].worldMapLocalMapsUnlockStatus[worldMapLocalMapIndex].localMapsUnlockStatus[i].isUnlocked);

            // Spot buttons are added to the list in spot index order, before the shop and
            // restaurant buttons.
            buttonsGenerated.Add(buttonObj);
        }

        // Shop Button
        GameObject shopObj = Instantiate(chaptersDatabaseSO.shopButtonPrefab, transform.position, Quaternion.identity);
        shopObj.transform.SetParent(mapParts.transform, false);

        RectTransform shopRT = shopObj.GetComponent<RectTransform>();
        // The shop and restaurant positions and sprites are set per island, so each island can
        // place them differently.
        shopRT.anchoredPosition = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps[worldMapLocalMapIndex].worldMapLocalMapShopPosition;

        Image shopImage = shopObj.GetComponent<Image>();
        shopImage.sprite = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps[worldMapLocalMapIndex].worldMapLocalMapShopImage;

        // Set the button to be clicked
        ShopButtonInfo shopButton = shopObj.GetComponent<ShopButtonInfo>();

        // Passes this controller's GameObject so the shop button can act on the map panel itself.
        shopButton.SetButton(shopMain, uIAnimationController, gameObject);

        buttonsGenerated.Add(shopObj);

        // Restaurant Button
        GameObject restaurantObj = Instantiate(chaptersDatabaseSO.restaurantButtonPrefab, transform.position, Quaternion.identity);
        restaurantObj.transform.SetParent(mapParts.transform, false);

        RectTransform restaurantRT = restaurantObj.GetComponent<RectTransform>();
        restaurantRT.anchoredPosition = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps[worldMapLocalMapIndex].worldMapLocalMapRestaurantPosition;

        Image restaurantImage = restaurantObj.GetComponent<Image>();
        restaurantImage.sprite = chaptersDatabaseSO.worldMaps[worldMapIndex].worldMapLocalMaps[worldMapLocalMapIndex].worldMapLocalMapRestaurantImage;

        // Set the button to be clicked
        RestaurantButtonInfo restaurantButton = restaurantObj.GetComponent<RestaurantButtonInfo>();

        // The restaurant button gets no map indexes; it is the same for every island apart from
        // its position and sprite.
        restaurantButton.SetButton(uIAnimationController, gameObject);

        buttonsGenerated.Add(restaurantObj);
    }

    // This function is used to check the status of the unlocking critera of all maps, so the controller would know which maps should be unlocked and which should be not-unlocked
    public void CheckMapUnlockStatus()
    {
        // Initialise a new worldMapsUnlockStatus list
        worldMapsUnlockStatus = new List<WorldMapsUnlockStatus>();

        /* This sussy segment can actually be preprocessed and which may save runtime and memory
         * but I feel like the optimisation impact of this code is very minimal and is not worth doing
         * as we currently dont have the most complexed map setup in the game (in the future maybe we do have)
         * So for now we'll keep this template of more clean-looking code (as the preprocessed one looks way too messy)
         */
        // Add r (global index of world maps) empty entries in worldMapsUnlockStatus
        for (int i = 0; i < chaptersDatabaseSO.worldMaps.Count; i++)
        {
            // Step one builds the nested status list to match the database exactly, so every
            // [i][j][k] index used below is valid. Step two fills it in. The two steps cannot be
            // merged, because a map requirement may point at any index in the tree, including ones
            // not yet reached.
            worldMapsUnlockStatus.Add(new WorldMapsUnlockStatus());

            // Add empty entries in worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus by the amount of world maps local maps in each world maps
            for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps.Count; j++)
            {
                worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus.Add(new WorldMapLocalMapsUnlockStatus());

                // Add a empty entries in worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus.localMapsUnlockStatus by the amount of local maps in all local map in each world maps
                for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps.Count; k++)
                {
                    worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].localMapsUnlockStatus.Add(new LocalMapsUnlockStatus());
                }
            }
        }

        // Preset map statuses by checking from the EARLIER (smaller) INDEX TO THE LATER (larger) INDEX
        for (int i = 0; i < chaptersDatabaseSO.worldMaps.Count; i++)
        {
            // If the unlock criteria is based on none or the map has already been unlocked
            if (chaptersDatabaseSO.worldMaps[i].unlockCriteria == criteria.none || chaptersDatabaseSO.worldMaps[i].isUnlocked == true)
            {
                worldMapsUnlockStatus[i].isUnlocked = true;
            }
            else
            {
                // Initialise worldMap status that will be true until it finds a false condition
                bool isUnlockedMap = true;

                switch (chaptersDatabaseSO.worldMaps[i].unlockCriteria)
                {
                    case criteria.fishingLicense:

                        // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                        for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].requiredFishingLicenseIndexes.Count; j++)
                        {
                            // requiredFishingLicenseIndexes holds global indexes into
                            // allLicensesData. Each entry is turned into an (island index, licence
                            // index) pair, which is the form the inventory checks.
                            int index = chaptersDatabaseSO.worldMaps[i].requiredFishingLicenseIndexes[j];

                            if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                            {
                                isUnlockedMap = false;
                            }
                        }

                        break;
                    // For each required map this checks its computed status, not the database
                    // isUnlocked flag. A map unlocked in this pass can therefore unlock the next
                    // one in the same pass.
                    case criteria.map:

                        // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                        for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].requiredWorldMapIndexes.Count; j++)
                        {
                            // The index is global into allMapsData2. Each entry there names a map
                            // by world map, island and spot index, with -1 for a level that does
                            // not apply.
                            int index = chaptersDatabaseSO.worldMaps[i].requiredWorldMapIndexes[j];

                            // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                            if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                            {
                                if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }
                            // If it only has a world map and a local map index, if only has a world map local map index only
                            else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                            {
                                if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }
                            // Or has a world map only
                            else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                            {
                                isUnlockedMap = false;
                            }
                        }

                        break;
                    // Licence checks and map checks both have to pass. A world map has no boat
                    // case, so criteria.boat falls through to default here and leaves the map
                    // unlocked.
                    case criteria.both:

                        // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                        for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].requiredFishingLicenseIndexes.Count; j++)
                        {
                            int index = chaptersDatabaseSO.worldMaps[i].requiredFishingLicenseIndexes[j];

                            if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                            {
                                isUnlockedMap = false;
                            }
                        }

                        // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                        for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].requiredWorldMapIndexes.Count; j++)
                        {
                            int index = chaptersDatabaseSO.worldMaps[i].requiredWorldMapIndexes[j];

                            // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                            if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                            {
                                if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }
                            // If it only has a world map and a local map index, if only has a world map local map index only
                            else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                            {
                                if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }
                            // Or has a world map only
                            else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                            {
                                isUnlockedMap = false;
                            }
                        }

                        break;
                    // Any criterion without a case, boat included at this level, leaves
                    // isUnlockedMap true.
                    default:
                        break;
                }

                // Written only after all requirements are checked, so no requirement ever reads a
                // half-decided value for this map.
                worldMapsUnlockStatus[i].isUnlocked = isUnlockedMap;
            }

            // Loop through all local maps for a given world map

            for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps.Count; j++)
            {
                // If the unlock criteria is based on none or the map has already been unlocked
                if (chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].unlockCriteria == criteria.none || chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].isUnlocked == true)
                {
                    worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].isUnlocked = true;
                }
                else
                {
                    // Initialise worldMap status that will be true until it finds a false condition
                    bool isUnlockedMap = true;

                    switch (chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].unlockCriteria)
                    {
                        case criteria.fishingLicense:

                            // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                            for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredFishingLicenseIndexes.Count; k++)
                            {
                                int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredFishingLicenseIndexes[k];

                                if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                                {
                                    isUnlockedMap = false;
                                }
                            }

                            break;
                        // Islands read requiredWorldMapLocalMapIndexes; world maps read
                        // requiredWorldMapIndexes. Both index the same allMapsData2 table.
                        case criteria.map:

                            // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                            for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredWorldMapLocalMapIndexes.Count; k++)
                            {
                                int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredWorldMapLocalMapIndexes[k];

                                // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                                if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                                {
                                    if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }
                                // If it only has a world map and a local map index, if only has a world map local map index only
                                else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                                {
                                    if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }
                                // Or has a world map only
                                else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }

                            break;
                        // As with world maps, an island has no boat case; criteria.boat leaves it
                        // unlocked.
                        case criteria.both:

                            // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                            for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredFishingLicenseIndexes.Count; k++)
                            {
                                int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredFishingLicenseIndexes[k];

                                if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                                {
                                    isUnlockedMap = false;
                                }
                            }

                            // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                            for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredWorldMapLocalMapIndexes.Count; k++)
                            {
                                int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredWorldMapLocalMapIndexes[k];

                                // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                                if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                                {
                                    if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }
                                // If it only has a world map and a local map index, if only has a world map local map index only
                                else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                                {
                                    if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }
                                // Or has a world map only
                                else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }

                            break;
                        default:
                            break;
                    }

                    worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].isUnlocked = isUnlockedMap;
                }

                // Loop throuch all local maps of a given world map local map in the given world map
                for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps.Count; k++)
                {
                    // If the unlock criteria is based on none or the map has already been unlocked
                    if (chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].unlockCriteria == criteria.none || chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].isUnlocked == true)
                    {
                        worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].localMapsUnlockStatus[k].isUnlocked = true;
                    }
                    else
                    {
                        // Initialise worldMap status that will be true until it finds a false condition
                        bool isUnlockedMap = true;

                        switch (chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].unlockCriteria)
                        {
                            case criteria.fishingLicense:

                                // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredFishingLicenseIndexes.Count; l++)
                                {
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredFishingLicenseIndexes[l];

                                    if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                break;
                            case criteria.boat:

                                // Loop through all (if there are more than 1) required boat to check whether it has been earned
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredBoatIndexes.Count; l++)
                                {
                                    // Like licences, boat indexes are global into allBoatsData and
                                    // are turned into an (island index, boat index) pair for the
                                    // inventory.
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredBoatIndexes[l];

                                    if (!inventory.GetOwnedStatusOfABoat(boatDatabaseSO.allBoatsData[index].worldMapLocalMapIndex, boatDatabaseSO.allBoatsData[index].boatIndex))
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                break;
                            case criteria.map:

                                // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredLocalMapIndexes.Count; l++)
                                {
                                    // Spots read requiredLocalMapIndexes, also global into
                                    // allMapsData2.
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredLocalMapIndexes[l];

                                    // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                                    if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                                    {
                                        if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                        {
                                            isUnlockedMap = false;
                                        }
                                    }
                                    // If it only has a world map and a local map index, if only has a world map local map index only
                                    else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                                    {
                                        if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                        {
                                            isUnlockedMap = false;
                                        }
                                    }
                                    // Or has a world map only
                                    else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                break;
                            case criteria.both:

                                // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredFishingLicenseIndexes.Count; l++)
                                {
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredFishingLicenseIndexes[l];

                                    if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredLocalMapIndexes.Count; l++)
                                {
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredLocalMapIndexes[l];

                                    // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                                    if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                                    {
                                        if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                        {
                                            isUnlockedMap = false;
                                        }
                                    }
                                    // If it only has a world map and a local map index, if only has a world map local map index only
                                    else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                                    {
                                        if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                        {
                                            isUnlockedMap = false;
                                        }
                                    }
                                    // Or has a world map only
                                    else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                break;
                            default:
                                break;
                        }

                        // This is the last level written for island j, so spots in later islands
                        // and world maps can read it in this pass.
                        worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].localMapsUnlockStatus[k].isUnlocked = isUnlockedMap;
                    }
                }
            }
        }
    }

    // This function is used to check the status of the unlocking critera of all maps, so the controller would know which maps should be unlocked and which should be not-unlocked
    // and this is checking in a BACKWARDS THIS TIME, for ensuring that the map can be unlocked in one check even though it has to be unlocked twice, because there is only the mechanism
    // right now for unlocking maps by (int index) and wont automatically run a backward check to lower to index of the unlocked map
    public void CheckMapUnlockStatusBackwards()
    {
        // Preset map statuses by checking from the LATER (larger) INDEX TO THE EARLIER (smaller) INDEX, BACKWARDS (i--), FOR ENSURING THE 2 STEP UNLOCKS
        // CAN BE ACHIEVED IN ONE CHECK, THE PURPOSE OF THIS FUNCTION!!!
        for (int i = chaptersDatabaseSO.worldMaps.Count - 1; i >= 0; i--)
        {
            // If the unlock criteria is based on none or the map has already been unlocked
            if (chaptersDatabaseSO.worldMaps[i].unlockCriteria == criteria.none || chaptersDatabaseSO.worldMaps[i].isUnlocked == true)
            {
                worldMapsUnlockStatus[i].isUnlocked = true;
            }
            else
            {
                // Initialise worldMap status that will be true until it finds a false condition
                bool isUnlockedMap = true;

                switch (chaptersDatabaseSO.worldMaps[i].unlockCriteria)
                {
                    case criteria.fishingLicense:

                        // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                        for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].requiredFishingLicenseIndexes.Count; j++)
                        {
                            int index = chaptersDatabaseSO.worldMaps[i].requiredFishingLicenseIndexes[j];

                            if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                            {
                                isUnlockedMap = false;
                            }
                        }

                        break;
                    case criteria.map:

                        // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                        for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].requiredWorldMapIndexes.Count; j++)
                        {
                            int index = chaptersDatabaseSO.worldMaps[i].requiredWorldMapIndexes[j];

                            // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                            if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                            {
                                if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }
                            // If it only has a world map and a local map index, if only has a world map local map index only
                            else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                            {
                                if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }
                            // Or has a world map only
                            else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                            {
                                isUnlockedMap = false;
                            }
                        }

                        break;
                    case criteria.both:

                        // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                        for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].requiredFishingLicenseIndexes.Count; j++)
                        {
                            int index = chaptersDatabaseSO.worldMaps[i].requiredFishingLicenseIndexes[j];

                            if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                            {
                                isUnlockedMap = false;
                            }
                        }

                        // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                        for (int j = 0; j < chaptersDatabaseSO.worldMaps[i].requiredWorldMapIndexes.Count; j++)
                        {
                            int index = chaptersDatabaseSO.worldMaps[i].requiredWorldMapIndexes[j];

                            // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                            if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                            {
                                if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }
                            // If it only has a world map and a local map index, if only has a world map local map index only
                            else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                            {
                                if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }
                            // Or has a world map only
                            else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                            {
                                isUnlockedMap = false;
                            }
                        }

                        break;
                    default:
                        break;
                }

                worldMapsUnlockStatus[i].isUnlocked = isUnlockedMap;
            }

            // Loop through all local maps for a given world map

            for (int j = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps.Count - 1; j >= 0; j--)
            {
                // If the unlock criteria is based on none or the map has already been unlocked
                if (chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].unlockCriteria == criteria.none || chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].isUnlocked == true)
                {
                    worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].isUnlocked = true;
                }
                else
                {
                    // Initialise worldMap status that will be true until it finds a false condition
                    bool isUnlockedMap = true;

                    switch (chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].unlockCriteria)
                    {
                        case criteria.fishingLicense:

                            // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                            for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredFishingLicenseIndexes.Count; k++)
                            {
                                int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredFishingLicenseIndexes[k];

                                if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                                {
                                    isUnlockedMap = false;
                                }
                            }

                            break;
                        case criteria.map:

                            // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                            for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredWorldMapLocalMapIndexes.Count; k++)
                            {
                                int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredWorldMapLocalMapIndexes[k];

                                // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                                if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                                {
                                    if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }
                                // If it only has a world map and a local map index, if only has a world map local map index only
                                else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                                {
                                    if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }
                                // Or has a world map only
                                else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }

                            break;
                        case criteria.both:

                            // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                            for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredFishingLicenseIndexes.Count; k++)
                            {
                                int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredFishingLicenseIndexes[k];

                                if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                                {
                                    isUnlockedMap = false;
                                }
                            }

                            // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                            for (int k = 0; k < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredWorldMapLocalMapIndexes.Count; k++)
                            {
                                int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].requiredWorldMapLocalMapIndexes[k];

                                // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                                if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                                {
                                    if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }
                                // If it only has a world map and a local map index, if only has a world map local map index only
                                else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                                {
                                    if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }
                                // Or has a world map only
                                else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                                {
                                    isUnlockedMap = false;
                                }
                            }

                            break;
                        default:
                            break;
                    }

                    worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].isUnlocked = isUnlockedMap;
                }

                // Loop throuch all local maps of a given world map local map in the given world map
                for (int k = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps.Count - 1; k >= 0; k--)
                {
                    // If the unlock criteria is based on none or the map has already been unlocked
                    if (chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].unlockCriteria == criteria.none || chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].isUnlocked == true)
                    {
                        worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].localMapsUnlockStatus[k].isUnlocked = true;
                    }
                    else
                    {
                        // Initialise worldMap status that will be true until it finds a false condition
                        bool isUnlockedMap = true;

                        switch (chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].unlockCriteria)
                        {
                            case criteria.fishingLicense:

                                // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredFishingLicenseIndexes.Count; l++)
                                {
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredFishingLicenseIndexes[l];

                                    if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                break;
                            case criteria.boat:

                                // Loop through all (if there are more than 1) required boat to check whether it has been earned
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredBoatIndexes.Count; l++)
                                {
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredBoatIndexes[l];

                                    if (!inventory.GetOwnedStatusOfABoat(boatDatabaseSO.allBoatsData[index].worldMapLocalMapIndex, boatDatabaseSO.allBoatsData[index].boatIndex))
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                break;
                            case criteria.map:

                                // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredLocalMapIndexes.Count; l++)
                                {
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredLocalMapIndexes[l];

                                    // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                                    if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                                    {
                                        if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                        {
                                            isUnlockedMap = false;
                                        }
                                    }
                                    // If it only has a world map and a local map index, if only has a world map local map index only
                                    else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                                    {
                                        if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                        {
                                            isUnlockedMap = false;
                                        }
                                    }
                                    // Or has a world map only
                                    else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                break;
                            case criteria.both:

                                // Loop through all (if there are more than 1) required fishingLicense to check whether it has been earned
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredFishingLicenseIndexes.Count; l++)
                                {
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredFishingLicenseIndexes[l];

                                    if (!inventory.GetOwnedStatusOfAFishingLicense(fishingLicenseDatabaseSO.allLicensesData[index].worldMapLocalMapIndex, fishingLicenseDatabaseSO.allLicensesData[index].fishingLicenseIndex))
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                // Loop through all (if there are more than 1) required index of a map, to see weather if it has been unlocked or not
                                for (int l = 0; l < chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredLocalMapIndexes.Count; l++)
                                {
                                    int index = chaptersDatabaseSO.worldMaps[i].worldMapLocalMaps[j].localMaps[k].requiredLocalMapIndexes[l];

                                    // If the map reference is a local map in a world map, get only the exact entry from the worldMapsUnlockStatus
                                    if (chaptersDatabaseSO.allMapsData2[index].localMapIndex != -1)
                                    {
                                        if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].localMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].localMapIndex].isUnlocked)
                                        {
                                            isUnlockedMap = false;
                                        }
                                    }
                                    // If it only has a world map and a local map index, if only has a world map local map index only
                                    else if (chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex != -1)
                                    {
                                        if (!worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].worldMapLocalMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapLocalMapIndex].isUnlocked)
                                        {
                                            isUnlockedMap = false;
                                        }
                                    }
                                    // Or has a world map only
                                    else if (chaptersDatabaseSO.allMapsData2[index].worldMapIndex != -1 && !worldMapsUnlockStatus[chaptersDatabaseSO.allMapsData2[index].worldMapIndex].isUnlocked)
                                    {
                                        isUnlockedMap = false;
                                    }
                                }

                                break;
                            default:
                                break;
                        }

                        // Overwrites the forward result. Because the inputs are the same or more
                        // unlocked, a map true after the forward pass comes out true again here.
                        worldMapsUnlockStatus[i].worldMapLocalMapsUnlockStatus[j].localMapsUnlockStatus[k].isUnlocked = isUnlockedMap;
                    }
                }
            }
        }
    }

    // This function is called from another script CHoose Map Panel to check
    // the unlock status of the maps and to initialise the map buttons and set-up things
    public void EnableAndInitialise(bool worldMap)
    {
        CheckMapUnlockStatus();
        CheckMapUnlockStatusBackwards();
        // Activated before building, so the new children are created under an active hierarchy.
        gameObject.SetActive(true);

        if (worldMap)
        {
            GenerateWorldMap(0);
            inWorldMap = true;
        }
        else
        {
            // That static index must be a valid island index for world map 0, or the database
            // lookups throw.
            GenerateLocalMap(0, GeneralInformationHolder.currentWorldMapLocalMapIndex);
            inWorldMap = false;
        }
    }

    // This function is called when the chapter is changed and before it is instantiated
    public void DeleteOldButtons()
    {
        for (int i = 0; i < buttonsGenerated.Count; i++)
        {
            Destroy(buttonsGenerated[i]);
        }
    }

    // This function is called when the back button is clicked
    public void OnClickBackButton()
    {
        // From an island view, the status is recomputed before the world map is rebuilt. A
        // licence, boat or map gained while in the island then shows on the world map. From the
        // world map, the panel closes and nothing is rebuilt.
        if (!inWorldMap)
        {
            CheckMapUnlockStatus();
            CheckMapUnlockStatusBackwards();
            DeleteOldButtons();
            // Returns to the world map last built, not always map 0.
            GenerateWorldMap(currentWorldMapIndex);
            inWorldMap = true;
        }
        else
        {
            mapPanel.SetActive(false);
            mainMenuPanel.SetActive(true);
        }
    }

    // The functions below control save and load and is called based on unity's MonoBehaviour lifecycle methods

    private void Save()
    {
        MapSave data = new MapSave();

        // The list is stored by reference, so the file reflects the state at the moment Save runs.
        data.savedWorldMapsUnlockStatus = worldMapsUnlockStatus;

        File.WriteAllText(Application.persistentDataPath + "/mapSave.dat", JsonUtility.ToJson(data));
    }

    // When you want to extract the data from .dat file
    private void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/mapSave.dat"))
        {
            // Throws if the file is not valid JSON. A saved tree whose shape differs from the
            // current database would misalign the [i][j][k] indexes if it were read before a new
            // check.
            MapSave data = JsonUtility.FromJson<MapSave>(File.ReadAllText(Application.persistentDataPath + "/mapSave.dat"));

            worldMapsUnlockStatus = data.savedWorldMapsUnlockStatus;
        }
        else
        {
            worldMapsUnlockStatus = new List<WorldMapsUnlockStatus>();
        }
    }

    /// <summary>
    /// Unity calls this when the component or its scene is destroyed. Saving here stores the last
    /// computed unlock state.
    /// </summary>
    private void OnDestroy()
    {
        Save();
    }

    private void OnApplicationQuit()
    {
        Save();
    }


    // This class is for everything that you want to store inside a DATA file
    [System.Serializable]
    class MapSave
    {
        public List<WorldMapsUnlockStatus> savedWorldMapsUnlockStatus;
    }
}
