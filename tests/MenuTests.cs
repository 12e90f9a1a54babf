using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Fishing.Tests
{
    /// <summary>The start and the main menu's settings.</summary>
    public class MenuTests
    {
        static Text[] CoinLabels()
        {
            SoftCurrencyController coins = Session.Find<SoftCurrencyController>("SoftCurrencyController");
            return new[] { coins.softCurrencyText, coins.softCurrencyText_Restaurant, coins.softCurrencyText_IAP,
                coins.softCurrencyText_Inventory, coins.softCurrencyText_Map };
        }

        static bool Playing(string track) { return Session.Find<AudioSource>(track).isPlaying; }

        /// <summary>LaunchScene loads MainMenu and goes; the holders it made live on; the
        /// main-menu music plays; the saved coins are on every coin label.</summary>
        [Fact]
        public void StartOpensTheMainMenuWithTheHoldersTheMusicAndTheCoins()
        {
            using Session s = new Session(Session.Saves(1234));
            Assert.Equal(new[] { "MainMenu" }, Engine.LoadedSceneNames());
            Assert.Contains("\n  MainMenu(Panel) [picture Main menu]", s.Show());
            foreach (string holder in new[] { "GeneralInformationHolder", "Music", "Vibration", "SceneTransitionController" })
                Assert.True(GameObject.Find(holder) != null, holder + " did not survive LaunchScene");
            Assert.True(Playing("MainMenuMusic"));
            Assert.Equal(1f, Session.Find<AudioSource>("MainMenuMusic").volume);
            Assert.All(CoinLabels(), label => Assert.Equal("1234", label.text));
        }

        /// <summary>Music off shows the line and stops the track; on hides it and plays; each
        /// setting comes back after a restart.</summary>
        [Fact]
        public void MusicOffAndOnStopsAndStartsTheTrackAndIsSaved()
        {
            using Session s = new Session();
            Assert.Null(Session.Pick("MusicButton/Line"));
            s.Run("tap MusicButton");
            Assert.NotNull(Session.Pick("MusicButton/Line"));
            Assert.False(Playing("MainMenuMusic"));

            s.Restart();
            Assert.Contains("\"savedIsMusic\":false", File.ReadAllText(Path.Combine(s.DataPath, "music.dat")));
            Assert.NotNull(Session.Pick("MusicButton/Line"));
            Assert.False(Playing("MainMenuMusic"));
            s.Run("tap MusicButton");
            Assert.Null(Session.Pick("MusicButton/Line"));
            Assert.True(Playing("MainMenuMusic"));

            s.Restart();
            Assert.Null(Session.Pick("MusicButton/Line"));
            Assert.True(Playing("MainMenuMusic"));
        }

        /// <summary>Vibration starts on; off shows the line and does not vibrate; on vibrates
        /// once; each setting comes back after a restart.</summary>
        [Fact]
        public void VibrationOnVibratesOnceAndTheSettingIsSaved()
        {
            const string buzz = "(the phone vibrates)";
            using Session s = new Session();
            Assert.Null(Session.Pick("VibrationButton/Line"));
            Assert.DoesNotContain(buzz, s.Run("tap VibrationButton"));
            Assert.NotNull(Session.Pick("VibrationButton/Line"));

            s.Restart();
            Assert.NotNull(Session.Pick("VibrationButton/Line"));
            string said = s.Run("tap VibrationButton", "wait 1");
            Assert.Single(said.Split('\n'), line => line == buzz);
            Assert.Null(Session.Pick("VibrationButton/Line"));

            s.Restart();
            Assert.Null(Session.Pick("VibrationButton/Line"));
        }

        /// <summary>A damaged music, vibration or tutorials file counts as
        /// not saved: music plays, vibration is on, the island tutorial shows, and quitting mends the files.</summary>
        [Fact]
        public void DamagedSettingsFilesCountAsNotSaved()
        {
            string path = Session.Saves(0);
            foreach (string file in new[] { "music.dat", "vibration.dat", "tutorials.dat" }) File.WriteAllText(Path.Combine(path, file), "not json");
            using Session s = new Session(path);
            Assert.True(Playing("MainMenuMusic"));
            Assert.Null(Session.Pick("VibrationButton/Line"));
            s.ToIsland(0);
            Assert.NotNull(Session.Pick("IslandTutorial"));
            s.Restart();
            Assert.Contains("\"savedIsMusic\":true", File.ReadAllText(Path.Combine(s.DataPath, "music.dat")));
        }

        /// <summary>Key R puts the coins back on labels that show something else.</summary>
        [Fact]
        public void KeyRRefreshesTheCoinLabels()
        {
            using Session s = new Session(Session.Saves(250));
            foreach (Text label in CoinLabels()) label.text = "stale";
            s.Run("wait 1");
            Assert.Equal("stale", Session.Text("MainMenu(Panel)/SoftCurrency(Text)"));
            s.Run("key R");
            Assert.All(CoinLabels(), label => Assert.Equal("250", label.text));
        }
    }
}
