using System.IO;
using Xunit;

namespace Fishing.Tests
{
    /// <summary>The inventory panel, opened from the world map through the start program.</summary>
    public class InventoryPanelTests
    {
        static string Prompt(string child) { return Session.Text("InventoryConfirmationScreen/" + child); }

        /// <summary>16. Each tab lists the gear owned by name and picture, or says it has none; the
        /// inventory tutorial shows the first time only.</summary>
        [Fact]
        public void TheInventoryListsEachKindOrSaysItIsEmptyAndShowsItsTutorialOnce()
        {
            string[][] tabs = { // tab, the object showing a name or the empty notice, what it shows
                new[] { "RodsInventoryTab", "RodName(Text)", "Bamboo Rod" },
                new[] { "AccessoriesInventoryTab", "ReelName(Text)", "Basic Reel" },
                new[] { "AccessoriesInventoryTab", "BobberName(Text)", "Cork Bobber" },
                new[] { "AccessoriesInventoryTab", "FishingLineName(Text)", "Nylon Line" },
                new[] { "BaitsInventoryTab", "BaitName(Text)", "Worm" },
                new[] { "FishingLicenseAndBoatsInventoryTab", "InventoryEmpty(Text)", "No licences or boats yet" },
                new[] { "FishInventoryTab", "InventoryEmpty(Text)", "No fish yet" } };
            using Session s = new Session();
            s.Run("tap PlayButton", "tap InventoryButton");
            Assert.NotNull(Session.Pick("InventoryTutorial"));
            foreach (string[] tab in tabs)
            {
                s.Run("tap " + tab[0]);
                Assert.Equal(tab[2], s.Texts(tab[1]));
                if (tab[1] != "InventoryEmpty(Text)") Assert.Contains(tab[2], s.Texts(tab[1].Replace("Name(Text)", "Image(Image)")));
            }
            s.Restart();
            s.Run("tap PlayButton", "tap InventoryButton");
            Assert.Null(Session.Pick("InventoryTutorial"));
        }

        /// <summary>17. Equipping a rod and a reel moves their Equipped markers; the choice is saved and
        /// the next fight uses that rod and reel.</summary>
        [Fact]
        public void EquippedGearIsMarkedSavedAndUsedInTheNextFight()
        {
            using Session s = new Session(Session.Saves(0, "rod 0 2", "reel 0 1"));
            s.Run("tap PlayButton", "tap InventoryButton", "tap EquipRodButton(Clone)#2");
            Assert.Equal(("Carbon Rod", "EQUIP"), (Prompt("Name(Text)"), Prompt("OkButton/Text")));
            s.Run("tap OkButton");
            Assert.Equal((false, true), (Session.Marked("EquipRodButton(Clone)#1", "Equipped(Image)"), Session.Marked("EquipRodButton(Clone)#2", "Equipped(Image)")));
            s.Run("tap AccessoriesInventoryTab", "tap EquipReelButton(Clone)#2", "tap OkButton", "tap InventoryBackButton");
            s.Restart();
            s.Run("tap PlayButton", "tap InventoryButton");
            Assert.Equal((false, true), (Session.Marked("EquipRodButton(Clone)#1", "Equipped(Image)"), Session.Marked("EquipRodButton(Clone)#2", "Equipped(Image)")));
            s.Run("tap InventoryBackButton", "tap MapButton(Clone)#1", "wait 2");
            Assert.Contains("[texture Carbon Rod]", s.Texts("FishingRod"));
            Assert.Equal("[texture Spinning Reel]", s.Texts("Reel(Clone)"));
        }

        /// <summary>18. A fish's details show its rarity and weight; a licence's and a boat's their
        /// description, no rarity; each prompt only closes.</summary>
        [Fact]
        public void DetailsOfAFishALicenceAndABoat()
        {
            using Session s = new Session(Session.Saves(0, "fish 0 2 0 12.5", "licence 0 0", "boat 0 0"));
            s.Run("tap PlayButton", "tap InventoryButton", "tap FishInventoryTab", "tap EquipFishButton(Clone)");
            Assert.Equal(("Red Snapper", "Rare", "12.5Kg", "CLOSE"), (Prompt("Name(Text)"), Prompt("Rarity/Rarity(Text)"), Prompt("Description(Text)"), Prompt("OkButton/Text")));
            s.Run("tap OkButton", "tap FishingLicenseAndBoatsInventoryTab", "tap EquipFishingLicenseButton(Clone)");
            Assert.Null(Session.Pick("Rarity"));
            Assert.Equal(("Misty Isle Licence", "Lets you fish on Misty Isle. Free for new anglers.", "CLOSE"), (Prompt("Name(Text)"), Prompt("Description(Text)"), Prompt("OkButton/Text")));
            s.Run("tap OkButton", "tap EquipBoatButton(Clone)");
            Assert.Equal(("Rowboat", "Row out to the Coral Reef."), (Prompt("Name(Text)"), Prompt("Description(Text)")));
            s.Run("tap OkButton");
            Assert.Null(Session.Pick("InventoryConfirmationScreen"));
        }

        /// <summary>19. Back closes an open prompt and nothing else; the next Back saves the inventory
        /// and shows the island.</summary>
        [Fact]
        public void BackClosesThePromptFirstThenSavesAndShowsTheIsland()
        {
            using Session s = new Session(Session.Saves(0, "rod 0 2"));
            s.Run("tap PlayButton", "tap InventoryButton", "tap EquipRodButton(Clone)#2", "tap OkButton", "tap EquipRodButton(Clone)#1", "tap InventoryBackButton");
            Assert.Equal((false, true), (Session.Pick("InventoryConfirmationScreen") != null, Session.Marked("EquipRodButton(Clone)#2", "Equipped(Image)")));
            s.Run("tap InventoryBackButton");
            Assert.Equal((false, true), (Session.Pick("Inventory(Panel)") != null, Session.Pick("ShopButton(Clone)") != null));
            Assert.Contains("\"equippedRodIndex\":1", File.ReadAllText(Path.Combine(s.DataPath, "playerInventory.dat")));
        }
    }
}
