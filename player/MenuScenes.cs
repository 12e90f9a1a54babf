using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace FishingPlayer
{
    /// <summary>LaunchScene and MainMenu, built as the editor holds them.</summary>
    public static class MenuScenes
    {
        public static void Register()
        {
            Engine.RegisterScene("LaunchScene", BuildLaunchScene);
            Engine.RegisterScene("MainMenu", BuildMainMenu);
        }

        /// <summary>The map prefabs that UIMapController instantiates, and a picture name per island
        /// so the world map shows which island is locked.</summary>
        public static void FillAssets()
        {
            ChaptersDatabaseSO chapters = Assets.Get<ChaptersDatabaseSO>();
            // Each prefab is built by a callback, so every instance UIMapController makes gets its
            // own objects.
            chapters.backgroundPrefab = Engine.BuildPrefab(() =>
            {
                GameObject background = UIObject("MapBackground", null);
                background.AddComponent<UIAnimation>();
                return background;
            });
            // Only spot buttons carry a picture and a "Name(Text)" label; the shop and restaurant
            // buttons have neither.
            chapters.buttonPrefab = ClickPrefab<MapButtonInfo>("MapButton", Build.Sprite("Spot button"), "Name(Text)");
            chapters.shopButtonPrefab = ClickPrefab<ShopButtonInfo>("ShopButton", null, null);
            chapters.restaurantButtonPrefab = ClickPrefab<RestaurantButtonInfo>("RestaurantButton", null, null);
            foreach (WorldMaps world in chapters.worldMaps)
                for (int i = 0; i < world.worldMapIslands.Count && i < world.worldMapLocalMaps.Count; i++)
                {
                    // Set unconditionally, replacing any placeholder or loaded picture with one
                    // named after the local map, as "X (unlocked)" and "X (locked)".
                    world.worldMapIslands[i].worldMapIslandUnlockedImages = Build.Sprite(world.worldMapLocalMaps[i].worldMapLocalMapName + " (unlocked)");
                    world.worldMapIslands[i].worldMapIslandLockedImages = Build.Sprite(world.worldMapLocalMaps[i].worldMapLocalMapName + " (locked)");
                }
        }

        /// <summary>A UI object: RectTransform and Image.</summary>
        static GameObject UIObject(string name, Sprite sprite)
        {
            GameObject go = Build.Obj(name);
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>().sprite = sprite;
            return go;
        }

        /// <summary>A map button prefab whose click calls its info script's OnClick.</summary>
        static GameObject ClickPrefab<T>(string name, Sprite sprite, string label) where T : MonoBehaviour
        {
            return Engine.BuildPrefab(() =>
            {
                GameObject go = UIObject(name, sprite);
                T info = go.AddComponent<T>();
                // The click is bound to the info component on the same object, so each button
                // calls its own OnClick.
                go.AddComponent<Button>().onClick.AddPersistentListener(info, "OnClick");
                if (label != null) Build.Label(label, go);
                return go;
            });
        }

        static void BuildLaunchScene()
        {
            Build.Obj<LoadingScreenController>("LoadingScreenController");
            Build.Obj<GeneralInformationHolder>("GeneralInformationHolder");

            Music music = Build.Obj<Music>("Music");
            // In the index order of Music.BackgroundMusicNames.
            List<AudioSource> tracks = new List<AudioSource>();
            foreach (string track in new[] { "MainMenuMusic", "WaitingForFishMusic", "FishOnHookMusic" })
            {
                AudioSource source = Build.Obj<AudioSource>(track, music.gameObject);
                // The music tracks loop; the click source below does not.
                source.loop = true;
                tracks.Add(source);
            }
            music.backgroundMusic = tracks.ToArray();
            // tracks is filled in the order of the array above, so that order must match the
            // enum's values.
            music.mainMenu = tracks[(int)Music.BackgroundMusicNames.MAIN_MENU];
            music.waitingForFish = tracks[(int)Music.BackgroundMusicNames.WAITING_FOR_FISH];
            music.fishOnHook = tracks[(int)Music.BackgroundMusicNames.FISH_ON_HOOK];
            music.crossfadeSpeed = 0.5f;
            Build.Obj<AudioSource>("ButtonClick", music.gameObject);
            // The line picture starts inactive.
            music.line = Build.Picture("Line", music.gameObject, Build.Sprite("Line"), false).gameObject;

            Build.Obj<Vibration>("Vibration");
            Build.Obj<SceneTransitionController>("SceneTransitionController");
        }

        static void BuildMainMenu()
        {
            // Inventory, coins and the canvas come before MainMenuController, whose Awake may open
            // the map at once (the flags BackToMainMenu sets) and so reads the inventory.
            Inventory inventory = Build.Obj<Inventory>("Inventory");
            SoftCurrencyController coins = Build.Obj<SoftCurrencyController>("SoftCurrencyController");
            GameObject canvas = Build.Obj("Canvas");
            // Every menu button adds click.ButtonClick, so all share this one click sound.
            MusicClick click = canvas.AddComponent<MusicClick>();

            GameObject mainMenu = Build.Picture("MainMenu(Panel)", canvas, Build.Sprite("Main menu")).gameObject;
            coins.softCurrencyText = Build.Label("SoftCurrency(Text)", mainMenu);
            Button play = Build.Button("PlayButton", mainMenu);
            Toggle<MusicButton>("MusicButton", mainMenu);
            Toggle<VibrationButton>("VibrationButton", mainMenu);

            // The map panel starts inactive; Play enables and initialises it.
            GameObject mapPanel = Build.Obj("Map(Panel)", canvas, false);
            UIMapController map = mapPanel.AddComponent<UIMapController>();
            map.chaptersDatabaseSO = Assets.Get<ChaptersDatabaseSO>();
            map.fishingLicenseDatabaseSO = Assets.Get<FishingLicenseDatabaseSO>();
            map.boatDatabaseSO = Assets.Get<BoatDatabaseSO>();
            map.inventory = inventory;
            map.mainMenuPanel = mainMenu;
            map.mapPanel = mapPanel;
            map.mapParts = Build.Obj("MapParts", mapPanel);
            // The controller's field points back at itself.
            map.uIMapController = map;
            map.uIAnimationController = mapPanel.AddComponent<UIAnimationController>();
            coins.softCurrencyText_Map = Build.Label("SoftCurrency(Text)", mapPanel);
            // The view's buttons go first: from the world map the panel closes and Play builds it anew.
            Build.Button("BackButton", mapPanel, map, "DeleteOldButtons").Also(map, "OnClickBackButton").Also(click, "ButtonClick");
            // The map is enabled and initialised before the main menu is hidden.
            play.onClick.AddPersistentListener(map, "EnableAndInitialise", true);
            play.Also(mainMenu, "SetActive", false).Also(click, "ButtonClick");

            // One tutorial screen per main-menu screen index; index 0 has none.
            UITutorialPerScreen tutorials = Build.Obj<UITutorialPerScreen>("Tutorials", canvas);
            // Sized by SHOP, so SHOP must be the highest value; a higher one would be out of
            // range.
            GameObject[] screens = new GameObject[(int)UITutorialPerScreen.MainMenuScreenType.SHOP + 1];
            foreach (UITutorialPerScreen.MainMenuScreenType type in System.Enum.GetValues(typeof(UITutorialPerScreen.MainMenuScreenType)))
            {
                // "WORLD_MAP" would become "WorldMap"; a name with an empty segment, as from a
                // double or trailing underscore, throws on w[0].
                string title = string.Join("", System.Array.ConvertAll(type.ToString().Split('_'), w => w[0] + w.Substring(1).ToLowerInvariant()));
                GameObject screen = Build.Picture(title + "Tutorial", tutorials.gameObject, Build.Sprite(title + " tutorial"), false).gameObject;
                Build.Button("CloseButton", screen, screen, "SetActive", false).Also(click, "ButtonClick");
                screens[(int)type] = screen;
            }
            tutorials.tutorialScreens_MainMenu = screens;
            tutorials.tutorialScreens_GameScene = new GameObject[0];
            map.uITutorialPerScreen = tutorials;

            // The shop, restaurant and inventory panels (ShopScene.cs); it sets map.shopMain.
            ShopScene.Build(canvas);
            // Transform.Find returns null when ShopScene.Build made no direct child of that name,
            // and .gameObject then throws.
            GameObject inventoryPanel = canvas.transform.Find("Inventory(Panel)").gameObject;
            Build.Button("InventoryButton", mapPanel, inventoryPanel, "SetActive", true).Also(mapPanel, "SetActive", false).Also(click, "ButtonClick");

            BuildCoinPacks(canvas, coins, mainMenu, mapPanel, click);

            // Moved last, so the tutorial screens draw above every panel added after them.
            tutorials.transform.SetAsLastSibling();
            // Created after that move, so the transition draws above the tutorials.
            map.sceneTransition = Build.Picture("SceneTransition", canvas, Build.Sprite("Scene transition"), false).gameObject;

            MainMenuController controller = Build.Obj<MainMenuController>("MainMenuController");
            controller.mainMenu = mainMenu;
            controller.uIMapController = map;
            Build.Obj<MainMenuAwake>("MainMenuAwake");

            // Zones come from world 0's first island only; at least one world and one island must
            // exist or this throws.
            BuildLocalMap(Assets.Get<ChaptersDatabaseSO>().worldMaps[0].worldMapLocalMaps[0].localMaps.Count);
        }

        /// <summary>A settings button whose script wires its own click, and the line it shows when off.</summary>
        static void Toggle<T>(string name, GameObject parent) where T : MonoBehaviour
        {
            Button button = Build.Button(name, parent);
            T toggle = button.gameObject.AddComponent<T>();
            toggle.Set("button", button);
            toggle.Set("line", Build.Picture("Line", button.gameObject, Build.Sprite("Line")).gameObject);
        }

        /// <summary>The coin-pack store: WorldMapAwake initialises it, the IAP buttons open it once
        /// it is, one row per pack buys through the billing stand-in.</summary>
        static void BuildCoinPacks(GameObject canvas, SoftCurrencyController coins, GameObject mainMenu, GameObject mapPanel, MusicClick click)
        {
            GameObject iap = Build.Obj("IAP", canvas);
            IAPManager manager = iap.AddComponent<IAPManager>();
            manager.softCurrencyController = coins;
            iap.AddComponent<WorldMapAwake>().iAPManager = manager;
            IAPEnablePanel enable = iap.AddComponent<IAPEnablePanel>();
            enable.iAPManager = manager;
            enable.iapPanel = Build.Picture("IAP(Panel)", iap, Build.Sprite("Coin packs"), false).gameObject;
            coins.softCurrencyText_IAP = Build.Label("SoftCurrency(Text)", enable.iapPanel);
            // Packs are numbered 1 to 5; the same number goes to the buy call and to packIndex.
            for (int pack = 1; pack <= 5; pack++)
            {
                GameObject row = Build.Button("Pack" + pack, enable.iapPanel, manager, "BuyConsumablePackGeneral", pack).gameObject;
                IAPUIInitialiser initialiser = row.AddComponent<IAPUIInitialiser>();
                initialiser.iAPManager = manager;
                initialiser.packIndex = pack;
                initialiser.packName = Build.Label("PackName(Text)", row);
                initialiser.packPrice = Build.Label("PackPrice(Text)", row);
                initialiser.packAmount = Build.Label("PackAmount(Text)", row);
            }
            Build.Button("CloseButton", enable.iapPanel, enable.iapPanel, "SetActive", false).Also(click, "ButtonClick");
            // The prompt starts hidden inside the pack panel.
            manager.iapPrompt = Build.Picture("IAPPrompt", enable.iapPanel, Build.Sprite("Prompt"), false).gameObject;
            manager.iapPromptText = Build.Label("Message(Text)", manager.iapPrompt);
            Build.Button("OkButton", manager.iapPrompt, manager.iapPrompt, "SetActive", false).Also(click, "ButtonClick");
            foreach (GameObject panel in new[] { mainMenu, mapPanel })
                Build.Button("IAPButton", panel, enable, "EnableIAPPanel");
        }

        /// <summary>The 3D local map: the camera, the boat with its agent and camera mount, and one
        /// tappable zone per spot, where the boat lies facing out from the harbour.</summary>
        static void BuildLocalMap(int zones)
        {
            GameObject camera = Build.Obj("Main Camera");
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(-10f, 10f, -10f);
            ChangeMapLocal change = Build.Obj<ChangeMapLocal>("LocalMap");
            change.mainCamera = camera;
            change.boat = Build.Obj("Boat");
            change.navMeshAgent = change.boat.AddComponent<NavMeshAgent>();
            change.navMeshAgent.stoppingDistance = 1f;
            change.boatCameraPosition = Build.Obj("BoatCameraPosition", change.boat);
            // The camera mount sits 3 above and 6 behind the boat.
            change.boatCameraPosition.transform.localPosition = new Vector3(0f, 3f, -6f);

            GameObject all = Build.Obj("FishingZones");
            change.localFishingZones = new LocalFishingZones[zones];
            for (int k = 0; k < zones; k++)
            {
                GameObject zone = Build.Obj("FishingZone" + k, all);
                zone.AddComponent<Renderer>().sharedMaterial = new Material { mainTexture = new Texture { name = "Fishing zone " + k } };
                // Zones are 15 apart along x, centred on 0, at z 20: 3 zones sit at -15, 0 and 15;
                // 4 at -22.5, -7.5, 7.5 and 22.5; with 0 zones none are made.
                zone.transform.position = new Vector3((k - (zones - 1) / 2f) * 15f, 0f, 20f);
                SelectLocalFishingLevel select = zone.AddComponent<SelectLocalFishingLevel>();
                select.changeMapLocal = change;
                select.thisLevelIndex = k;
                change.localFishingZones[k] = new LocalFishingZones
                {
                    navMeshDestination = Point("NavMeshDestination", zone, Vector3.zero),
                    navMeshDestinationEdge = Point("NavMeshDestinationEdge", zone, new Vector3(0f, 0f, 3f)),
                    levelCameraPosition = Point("LevelCameraPosition", zone, new Vector3(0f, 4f, 0f))
                };
                // Faces the direction from the world origin to the zone; that vector is never
                // zero, since z is 20.
                change.localFishingZones[k].navMeshDestination.transform.rotation = Quaternion.LookRotation(zone.transform.position);
            }
        }

        static GameObject Point(string name, GameObject parent, Vector3 localPosition)
        {
            GameObject go = Build.Obj(name, parent);
            go.transform.localPosition = localPosition;
            return go;
        }
    }
}
