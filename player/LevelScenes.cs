using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FishingPlayer
{
    /// <summary>Level_0_Base and each spot's level scene, and the gear prefabs.</summary>
    public static class LevelScenes
    {
        /// <summary>Level_0_Base (the fight, its UI and the rod) and one scene per spot of the data,
        /// Level_world_island_spot (the water and the background), as MapButtonInfo names them.</summary>
        public static void Register()
        {
            Engine.RegisterScene("Level_0_Base", BuildBase);
            // Throws when ChaptersDatabaseSO was not loaded.
            List<WorldMaps> worldMaps = Assets.Get<ChaptersDatabaseSO>().worldMaps;
            for (int w = 0; w < worldMaps.Count; w++)
                for (int i = 0; i < worldMaps[w].worldMapLocalMaps.Count; i++)
                    for (int s = 0; s < worldMaps[w].worldMapLocalMaps[i].localMaps.Count; s++)
                        Engine.RegisterScene("Level_" + w + "_" + i + "_" + s, BuildSpot);
        }

        /// <summary>A model for each gear kind the level shows (reel, bobber with its BobberEnd, bait
        /// tagged Bait) and a material for each rod, put into the databases.</summary>
        public static void FillAssets()
        {
            foreach (ReelPerWorldMapLocalMap list in Assets.Get<ReelDatabaseSO>().reelPerWorldMapLocalMap)
                foreach (Reel reel in list.reel)
                    reel.reelPrefab = Engine.BuildPrefab(() => Model(Build.Obj("Reel"), reel.reelName).gameObject);
            foreach (BobberPerWorldMapLocalMap list in Assets.Get<BobberDatabaseSO>().bobberPerWorldMapLocalMap)
                foreach (Bobber bobber in list.bobber)
                    bobber.bobberPrefab = Engine.BuildPrefab(() =>
                    {
                        GameObject go = Model(Build.Obj("Bobber"), bobber.bobberName).gameObject;
                        go.AddComponent<BobberMovement>();
                        // BobberEnd is created as a child of the bobber, so it moves with it.
                        Build.Obj("BobberEnd", go);
                        return go;
                    });
            foreach (BaitPerWorldMapLocalMap list in Assets.Get<BaitDatabaseSO>().baitPerWorldMapLocalMap)
                foreach (Bait bait in list.bait)
                    bait.baitPrefab = Engine.BuildPrefab(() =>
                    {
                        GameObject go = Model(Build.Obj("Bait", null, true, "Bait"), bait.baitName).gameObject;
                        go.AddComponent<BaitMovement>();
                        return go;
                    });
            foreach (RodPerWorldMapLocalMap list in Assets.Get<RodsDatabaseSO>().rodPerWorldMapLocalMap)
                foreach (Rod rod in list.rod)
                    if (rod.rodMaterial == null) rod.rodMaterial = new Material { name = rod.rodName, mainTexture = new Texture { name = rod.rodName } };
        }

        /// <summary>A renderer on go whose material shows a blank texture of that name.</summary>
        static Renderer Model(GameObject go, string texture)
        {
            Renderer renderer = go.AddComponent<Renderer>();
            // Each call makes a new material, so two models never share one.
            renderer.sharedMaterial = new Material { name = texture, mainTexture = new Texture { name = texture } };
            return renderer;
        }

        /// <summary>A spot's scene: the island's water and the scrolling background.</summary>
        static void BuildSpot()
        {
            GameSceneWater water = Build.Obj<GameSceneWater>("Water");
            water.chaptersDatabaseSO = Assets.Get<ChaptersDatabaseSO>();
            water.thisRenderer = Model(water.gameObject, "Water");
            ParallaxBackground background = Build.Obj<ParallaxBackground>("Background");
            background.scrollSpeed = 0.05f;
            background.rend = Model(background.gameObject, "Sky");
        }

        /// <summary>The level base: inventory and tutorials, the rod and its gear, the fight's
        /// controllers, the level menu and the gameplay panel.</summary>
        static void BuildBase()
        {
            DifficultyDatabaseSO difficulty = Assets.Get<DifficultyDatabaseSO>();

            // Loaded first, so the rod, the parts and the health read the saved gear.
            Inventory inventory = Build.Obj<Inventory>("Inventory");

            UITutorialPerScreen tutorials = Build.Obj<UITutorialPerScreen>("Tutorials");
            // The first-bite screen starts inactive under the tutorials object.
            GameObject firstBite = Build.Obj("FirstBiteTutorial", tutorials.gameObject, false);
            // SelfDestroy lets the OK button below remove the screen once it is read.
            firstBite.AddComponent<SelfDestroy>();
            Build.Label("Text", firstBite, "A fish bites! Hold while HOLD shows, let go while RELEASE shows.");
            tutorials.tutorialScreens_MainMenu = new GameObject[0];
            // The game-scene screens are looked up by index; slot 0 has none and the first bite is
            // slot 1. The level has no main-menu screens.
            tutorials.tutorialScreens_GameScene = new[] { null, firstBite };

            GameObject sounds = Build.Obj("GameplaySounds");
            sounds.AddComponent<GameplaySounds>();
            // Reachable only by its name under GameplaySounds; no script field here holds it.
            Build.Obj<AudioSource>("FightResult", sounds);
            AudioSource catchSound = Build.Obj<AudioSource>("CatchSound", sounds);
            AudioSource breakSound = Build.Obj<AudioSource>("BreakSound", sounds);

            // The rod: its animation states, the triggers the fight sets and the cast's end event.
            GameObject rodObj = Build.Obj("FishingRod");
            Animator animator = rodObj.AddComponent<Animator>();
            foreach (string state in new[] { "Idle", "Cast", "Hold", "Release", "Pull", "Break" }) animator.AddState(state, 1f);
            // Each state lasts 1, so an event at 1 on Cast calls OnCastEnd when the cast animation
            // ends.
            animator.AddEvent("Cast", 1f, "OnCastEnd");
            // These transition names are the ones the fight sets; renaming one here silently
            // breaks that transition.
            animator.AddTransition("AnyToIdle", "Idle");
            animator.AddTransition("HoldToRelease", "Release");
            animator.AddTransition("ReleaseToHold", "Hold");
            animator.AddTransition("AnyToPull", "Pull");
            animator.AddTransition("AnyToBreak", "Break");
            RodController rod = rodObj.AddComponent<RodController>();
            rod.mainFishingRodAnimator = animator;
            InitialiseRodAndParts parts = rodObj.AddComponent<InitialiseRodAndParts>();
            parts.inventory = inventory;
            parts.rodsDatabaseSO = Assets.Get<RodsDatabaseSO>();
            parts.baitDatabaseSO = Assets.Get<BaitDatabaseSO>();
            parts.bobberDatabaseSO = Assets.Get<BobberDatabaseSO>();
            parts.reelDatabaseSO = Assets.Get<ReelDatabaseSO>();
            parts.rodRenderer = rodObj.AddComponent<Renderer>();
            parts.reelPosition = Build.Obj("ReelPosition", rodObj);
            // Tagged as well as named FishingLineLastBone.
            parts.fishingLineLastBone = Build.Obj("FishingLineLastBone", rodObj, true, "FishingLineLastBone");

            // All the fight's controllers share one object.
            GameObject game = Build.Obj("GameController");
            FishFightController fight = game.AddComponent<FishFightController>();
            FishMovement fish = game.AddComponent<FishMovement>();
            TouchAndHoldController touch = game.AddComponent<TouchAndHoldController>();
            ScoreController score = game.AddComponent<ScoreController>();
            FishFightResult result = game.AddComponent<FishFightResult>();
            AdsController ads = game.AddComponent<AdsController>();
            StartGame start = game.AddComponent<StartGame>();
            Retry retry = game.AddComponent<Retry>();
            BackToMainMenu back = game.AddComponent<BackToMainMenu>();
            Build.Obj<FPSDisplay>("FPSDisplay");

            GameObject canvas = Build.Obj("Canvas");
            GameObject menu = Build.Obj("LevelMenu", canvas);
            // Start also resets the fight and the result buttons that Back hid, so a new cast follows a
            // result the same way Retry does.
            Button startButton = Build.Button("StartButton", menu, start, "StartCasting").Also(retry, "RetryCast").Also(back, "SetBackButtonActive", true);
            Build.Label("Text", startButton.gameObject, "Start");
            Build.Label("Text", Build.Button("WorldMapButton", menu, back, "BackToMainMenu_ForceWorldMap").gameObject, "World map");
            Build.Label("Text", Build.Button("IslandButton", menu, back, "BackToMainMenu_ForceWorldMapLocalMap").gameObject, "Island");

            // The cast meter and the health sit on their sliders, so each cast and each bite
            // (activation) runs their OnEnable reset anew.
            GameObject gameplay = Build.Obj("Gameplay", canvas, false);
            Slider castSlider = Build.Slider("CastSlider", gameplay, 0f, 1f, 0f, false);
            CastController cast = castSlider.gameObject.AddComponent<CastController>();
            Button castButton = Build.Button("CastButton", gameplay, cast, "StopBouncing");
            // The cast button starts hidden; StartGame and Retry hold it as castButton.
            castButton.gameObject.SetActive(false);
            Build.Label("Text", castButton.gameObject, "Cast");

            Slider healthSlider = Build.Slider("HealthSlider", gameplay, 0f, 1f, 0f, false);
            HealthController health = healthSlider.gameObject.AddComponent<HealthController>();
            Slider holdSlider = Build.Slider("TouchAndHoldSlider", gameplay, 0f, 1f, 0f, false);
            GameObject holdText = Build.Label("HoldText", holdSlider.gameObject, "HOLD").gameObject;
            GameObject releaseText = Build.Label("ReleaseText", holdSlider.gameObject, "RELEASE", false).gameObject;
            GameObject holdButton = Build.Picture("HoldButton", gameplay).gameObject;
            // Pointer down and up on the hold button drive TouchAndHoldController.
            Build.Pointer(holdButton, touch, "OnPointerDown", "OnPointerUp");

            GameObject pausePanel = Build.Obj("PausePanel", gameplay, false);
            Build.Label("Text", pausePanel, "Paused");
            // Pausing sets the fight paused, shows the pause panel and, through the next line,
            // hides the pause button itself.
            Button pauseButton = Build.Button("PauseButton", gameplay, fight, "SetIsPaused", true).Also(pausePanel, "SetActive", true);
            pauseButton.Also(pauseButton.gameObject, "SetActive", false);
            // The button starts hidden; Resume does not show it again, FishFightController holds
            // it as pauseButtonObj.
            pauseButton.gameObject.SetActive(false);
            Build.Label("Text", Build.Button("ResumeButton", pausePanel, pausePanel, "SetActive", false).Also(fight, "StartResume").gameObject, "Resume");
            // Both time labels start hidden and empty; the fight holds them and their objects.
            Text resumeText = Build.Label("ResumeTimeRemaining", gameplay, "", false);
            Text timeText = Build.Label("TimeRemaining", gameplay, "", false);
            // OK destroys the first-bite screen and resumes the fight, the same StartResume as the
            // Resume button.
            Build.Label("Text", Build.Button("TutorialOKButton", firstBite, firstBite.GetComponent<SelfDestroy>(), "DestroyThis").Also(fight, "StartResume").gameObject, "OK");

            GameObject panel = Build.Obj("FishFightResult", gameplay, false);
            panel.AddComponent<FishFightResultPanel>();
            Text resultName = Build.Label("Name", panel);
            Text rarity = Build.Label("Rarity", panel);
            Image picture = Build.Picture("Picture", panel);
            Text size = Build.Label("Size", panel);
            Text weight = Build.Label("Weight", panel);
            Button retryButton = Build.Button("RetryButton", panel, retry, "RetryCast");
            Build.Label("Text", retryButton.gameObject, "Retry");
            Button backButton = Build.Button("BackButton", panel, back, "Back");
            Build.Label("Text", backButton.gameObject, "Back");
            // Added only once the result panel exists: Start also shows the retry button again.
            startButton.Also(retryButton.gameObject, "SetActive", true);

            // The inspector's fields.
            fight.difficultyDatabaseSO = difficulty;
            fight.fishMovement = fish;
            fight.touchAndHoldController = touch;
            fight.rodController = rod;
            fight.healthController = health;
            fight.scoreController = score;
            fight.fishFightResult = result;
            fight.castController = cast;
            fight.uITutorialPerScreen = tutorials;
            fight.adsController = ads;
            fight.pauseButtonObj = pauseButton.gameObject;
            fight.resumeTimeRemainingObj = resumeText.gameObject;
            fight.resumeTimeRemainingText = resumeText;
            fight.timeRemainingObj = timeText.gameObject;
            fight.timeRemainingText = timeText;
            // The resume countdown length, in the same units as the time labels the fight fills.
            fight.resumeDuration = 3f;

            fish.difficultyDatabaseSO = difficulty;
            fish.fishFightController = fight;
            fish.touchAndHoldController = touch;

            touch.difficultyDatabaseSO = difficulty;
            touch.fishFightController = fight;
            touch.healthController = health;
            touch.touchAndHoldSliderObj = holdSlider.gameObject;
            touch.touchAndHoldSlider = holdSlider;
            touch.holdObj = holdText;
            touch.releaseObj = releaseText;

            rod.fishFightController = fight;
            rod.fishMovement = fish;

            health.fishingLineDatabaseSO = Assets.Get<FishingLineDatabaseSO>();
            health.reelDatabaseSO = Assets.Get<ReelDatabaseSO>();
            health.rodsDatabaseSO = Assets.Get<RodsDatabaseSO>();
            health.bobberDatabaseSO = Assets.Get<BobberDatabaseSO>();
            health.inventory = inventory;
            health.healthSliderObj = healthSlider.gameObject;
            health.healthSlider = healthSlider;
            // Health starts from 100 before the gear is counted in.
            health.initialMaxHealth = 100f;

            cast.difficultyDatabaseSO = difficulty;
            cast.fishFightController = fight;
            cast.rodController = rod;
            cast.scoreController = score;
            cast.castSliderObj = castSlider.gameObject;
            cast.castObj = castButton.gameObject;
            cast.castSlider = castSlider;

            result.fishDatabase = Assets.Get<FishDatabaseSO>();
            result.baitDatabaseSO = Assets.Get<BaitDatabaseSO>();
            // The picture the result panel shows when the fight fails.
            result.resultUnsuccesfulImage = Build.Sprite("Genuine Leather Boot");
            result.inventory = inventory;
            result.scoreController = score;
            result.fishFightResultPanel = panel;
            result.fishFightResultRarityObj = rarity.gameObject;
            result.fishFightResultName = resultName;
            result.fishFightResultRarity = rarity;
            result.fishFightResultImage = picture;
            result.fishFightResultSize = size;
            result.fishFightResultWeight = weight;
            result.successfulSoundEffect = catchSound;
            result.unsuccessfulSoundEffect = breakSound;

            start.mainMenuPanel = menu;
            start.gameplayPanel = gameplay;
            start.castSlider = castSlider.gameObject;
            start.castButton = castButton.gameObject;

            retry.rodCastController = rod;
            retry.fishFightController = fight;
            retry.fishMovement = fish;
            retry.healthController = health;
            retry.touchAndHoldController = touch;
            retry.timeRemainingObj = timeText.gameObject;
            retry.fishFightResultPanel = panel;
            retry.castSlider = castSlider.gameObject;
            retry.castButton = castButton.gameObject;

            back.rodCastController = rod;
            back.fishFightResultName = panel;
            back.backButton = backButton.gameObject;
            back.retryButton = retryButton.gameObject;
            back.gameplayPanel = gameplay;
            back.mainMenuPanel = menu;
        }
    }
}
