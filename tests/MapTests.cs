using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Fishing.Tests
{
    /// <summary>The world map, an island, back, the forced return, and the 3D local map.</summary>
    public class MapTests
    {
        /// <summary>The map buttons shown: the island picture (world map) or the spot name with the
        /// button's and the name's alpha (island).</summary>
        static string[] MapButtons()
        {
            return Engine.DrawOrder().Where(g => g.activeInHierarchy && g.name == "MapButton(Clone)").Select(g =>
            {
                Text name = g.GetComponentInChildren<Text>();
                return name.text.Length == 0 ? g.GetComponent<Image>().sprite.name
                    : FormattableString.Invariant($"{name.text} {g.GetComponent<Image>().color.a}/{name.color.a}");
            }).ToArray();
        }

        static readonly string[] LicenceOnlyWorld = { "Sunny Isle (unlocked)", "Misty Isle (unlocked)", "Volcano Isle (locked)" };

        /// <summary>One button per island, open by its rule (none; the licence owned; the
        /// second licence missing); a locked island does nothing when tapped, an open one opens.</summary>
        [Fact]
        public void WorldMapShowsEachIslandLockedOrOpenByItsRule()
        {
            using Session s = new Session(Session.Saves(0, "licence 0 0"));
            s.Run("tap PlayButton");
            Assert.Equal(LicenceOnlyWorld, MapButtons());
            s.Run("tap Volcano Isle", "wait 1");
            Assert.Equal(LicenceOnlyWorld, MapButtons());
            s.Run("tap Misty Isle");
            Assert.Equal(new[] { "Foggy Beach 1/1", "Misty Cliffs 0.34/0.34", "Sunken Wreck 0.34/0.34" }, MapButtons());
        }

        /// <summary>An island shows its spots by name, locked ones dimmed and inert, its shop
        /// and restaurant; the island tutorial shows on the first visit only, also after a restart.</summary>
        [Fact]
        public void IslandShowsSpotsShopRestaurantAndItsTutorialOnce()
        {
            using Session s = new Session();
            s.Run("tap PlayButton", "tap Sunny Isle");
            string[] sunny = { "Harbour Pier 1/1", "Coral Reef 0.34/0.34", "Hidden Lagoon 0.34/0.34" };
            Assert.Equal(sunny, MapButtons());
            string shown = s.Show();
            Assert.Contains("ShopButton(Clone) [picture Sunny Isle worldMapLocalMapShopImage] [button]", shown);
            Assert.Contains("RestaurantButton(Clone) [picture Sunny Isle worldMapLocalMapRestaurantImage] [button]", shown);
            Assert.Equal("[picture Sunny Isle worldMapLocalMapImage]", s.Texts("MapBackground(Clone)"));
            Assert.NotNull(Session.Pick("IslandTutorial"));

            s.Run("tap IslandTutorial/CloseButton", "tap Coral Reef", "wait 1");
            Assert.Equal(new[] { "MainMenu" }, Engine.LoadedSceneNames());
            Assert.Equal(sunny, MapButtons());

            s.Restart();
            s.Run("tap PlayButton", "tap Sunny Isle");
            Assert.Equal(sunny, MapButtons());
            Assert.Null(Session.Pick("IslandTutorial"));
        }

        /// <summary>Back from an island rebuilds the world map with the status worked out anew
        /// (a licence gained on the island opens Misty Isle); back again closes the map.</summary>
        [Fact]
        public void BackGoesFromIslandToRecomputedWorldMapThenToMainMenu()
        {
            using Session s = new Session();
            s.Run("tap PlayButton", "tap Sunny Isle", "tap IslandTutorial/CloseButton");
            Session.Find<Inventory>("Inventory").AddFishingLicense(0, 0); // as Sunny Isle's shop gives it
            s.Run("tap BackButton");
            Assert.Equal(LicenceOnlyWorld, MapButtons());
            Assert.Null(Session.Pick("ShopButton(Clone)"));
            Assert.Equal("[picture Coral Archipelago worldMapImage]", s.Texts("MapBackground(Clone)"));

            s.Run("tap BackButton");
            Assert.NotNull(Session.Pick("PlayButton"));
            Assert.Null(Session.Pick("BackButton"));
            Assert.Empty(MapButtons());
        }

        /// <summary>A level's World map and Island buttons load MainMenu alone, opened at the
        /// world map or at that island, the flags spent; the main-menu music is back.</summary>
        [Fact]
        public void ForcedReturnFromALevelOpensMainMenuAtThatMap()
        {
            using Session s = new Session(Session.Saves(0, "licence 0 0"));
            s.Run("tap PlayButton", "tap Misty Isle", "tap IslandTutorial/CloseButton", "tap Foggy Beach", "wait 3");
            Assert.Equal(new[] { "Level_0_Base", "Level_0_1_0" }, Engine.LoadedSceneNames());
            s.Run("tap WorldMapButton", "wait 3");
            Assert.Equal(new[] { "MainMenu" }, Engine.LoadedSceneNames());
            Assert.Equal(LicenceOnlyWorld, MapButtons());
            Assert.Null(Session.Pick("PlayButton"));
            Assert.False(GeneralInformationHolder.forceToWorldMap);

            s.Run("tap Misty Isle", "tap Foggy Beach", "wait 3", "tap IslandButton", "wait 3");
            Assert.Equal(new[] { "MainMenu" }, Engine.LoadedSceneNames());
            Assert.Equal(new[] { "Foggy Beach 1/1", "Misty Cliffs 0.34/0.34", "Sunken Wreck 0.34/0.34" }, MapButtons());
            Assert.Null(Session.Pick("PlayButton"));
            Assert.False(GeneralInformationHolder.forceToWorldMapLocalMap);
            Assert.Equal(1f, Session.Find<AudioSource>("MainMenuMusic").volume);
            Assert.True(Session.Find<AudioSource>("MainMenuMusic").isPlaying);
            Assert.False(Session.Find<AudioSource>("WaitingForFishMusic").isPlaying, "the level's waiting track plays on in the main menu");
        }

        /// <summary>Tapping a fishing zone turns the camera to the boat, takes it to the
        /// boat's camera mount and the mount's rotation, brings the boat (which stops short of the
        /// zone's point) to the edge point, turned as the zone's point, and the camera to the zone's
        /// level view.</summary>
        [Fact]
        public void TappingAFishingZoneMovesCameraAndBoatThere()
        {
            using Session s = new Session();
            Transform camera = Session.Find<Transform>("Main Camera"), boat = Session.Find<Transform>("Boat"), mount = Session.Find<Transform>("BoatCameraPosition");
            Vector3 edge = Session.Find<Transform>("FishingZones/FishingZone2/NavMeshDestinationEdge").position;
            Vector3 view = Session.Find<Transform>("FishingZones/FishingZone2/LevelCameraPosition").position;
            Quaternion berth = Session.Find<Transform>("FishingZones/FishingZone2/NavMeshDestination").rotation;
            Assert.True(Vector3.Distance(boat.position, edge) > 20f && Vector3.Distance(camera.position, view) > 20f);
            Vector3 cameraFrom = camera.position, boatFrom = boat.position;
            Quaternion toBoat = Quaternion.Euler(0, Quaternion.LookRotation(mount.position - camera.position).eulerAngles.y, 0);

            s.Run("tap FishingZone2");
            for (int frame = 0; frame < 200 && camera.position == cameraFrom; frame++) s.Run("wait 0.02");
            Assert.True(Quaternion.Angle(camera.rotation, toBoat) < 0.1f, "camera turned " + camera.rotation.eulerAngles);
            for (int frame = 0; frame < 500 && boat.position == boatFrom; frame++) s.Run("wait 0.02");
            Assert.True(Quaternion.Angle(camera.rotation, mount.rotation) < 0.1f, "camera turned " + camera.rotation.eulerAngles);
            s.Run("wait 20");
            Assert.True(Vector3.Distance(boat.position, edge) < 0.5f, "boat at " + boat.position);
            Assert.True(Quaternion.Angle(boat.rotation, berth) < 0.1f, "boat turned " + boat.rotation.eulerAngles);
            Assert.True(Vector3.Distance(camera.position, view) < 0.1f, "camera at " + camera.position);
            Assert.Null(camera.parent);
        }
    }
}
