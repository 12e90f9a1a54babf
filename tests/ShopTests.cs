using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Fishing.Tests
{
    /// <summary>An island's shop and restaurant, from the main menu through the start program.</summary>
    public class ShopTests
    {
        static string Prompt(string child) { return Session.Text("ShopConfirmationScreen/" + child); }
        static string Coins(string panel) { return Session.Text(panel + "/SoftCurrency(Text)"); }

        /// <summary>9. Misty Isle's shop shows its own vendor; the shop tutorial shows the first time only.</summary>
        [Fact]
        public void AShopShowsThisIslandsVendorAndItsTutorialOnce()
        {
            using Session s = new Session(Session.Saves(0, "licence 0 0"));
            s.ToIsland(1);
            s.Run("tap ShopButton(Clone)");
            Assert.Equal(("Misty Bait & Boats", "[picture Misty Bait & Boats vendorImage]", "Mind the fog. Need a permit for the cliffs?"),
                (Session.Text("ShopName(Text)"), s.Texts("Vendor(Image)"), Session.Text("VendorMessage(Text)")));
            Assert.NotNull(Session.Pick("ShopTutorial"));
            s.Run("tap ShopTutorial/CloseButton", "tap ShopBackButton", "tap ShopButton(Clone)");
            Assert.Null(Session.Pick("ShopTutorial"));
        }

        /// <summary>10. One item of each kind bought through its Yes/No prompt: the price is taken, the
        /// row shows Owned, also after a restart.</summary>
        [Fact]
        public void BuyingGearOfEachKindTakesItsPriceAndShowsOwned()
        {
            string[][] buys = { // tab, row, the prompt's kind, coins left
                new[] { "RodsBuyTab", "BuyRodButton(Clone)#2", "Fishing Rod", "710" },
                new[] { "AccessoriesTab", "BuyReelButton(Clone)#2", "Reel", "510" },
                new[] { "AccessoriesTab", "BuyBobberButton(Clone)#2", "Bobber", "450" },
                new[] { "AccessoriesTab", "BuyFishingLineButton(Clone)#2", "FishingLine", "330" },
                new[] { "BaitsBuyTab", "BuyBaitButton(Clone)#3", "Bait", "250" },
                new[] { "FishingLicenseAndBoatsBuyTab", "BuyFishingLicenseButton(Clone)#1", "Fishing License", "250" },
                new[] { "FishingLicenseAndBoatsBuyTab", "BuyBoatButton(Clone)#1", "Boat", "0" } };
            using Session s = new Session(Session.Saves(860));
            s.ToIsland(0);
            s.Run("tap ShopButton(Clone)");
            foreach (string[] buy in buys)
            {
                s.Run("tap " + buy[0], "tap " + buy[1]);
                Assert.Equal(("Do you want to buy this " + buy[2] + "?", "Yes", false), (Prompt("Message(Text)"), Prompt("OkButton/Text"), Session.Marked(buy[1], "Owned(Image)")));
                s.Run("tap OkButton");
                Assert.True(Session.Marked(buy[1], "Owned(Image)"), buy[1]);
                Assert.Equal(buy[3], Session.Find<SoftCurrencyController>("SoftCurrencyController").softCurrency.ToString());
            }
            s.Restart();
            s.ToIsland(0);
            Assert.Equal("0", Coins("Map(Panel)"));
            s.Run("tap ShopButton(Clone)");
            foreach (string[] buy in buys)
            {
                s.Run("tap " + buy[0]);
                Assert.True(Session.Marked(buy[1], "Owned(Image)"), buy[1]);
            }
        }

        /// <summary>An owned item opens no prompt; a too dear one says "Not enough
        /// money", its Ok only closes it; coins and inventory stay as they were.</summary>
        [Fact]
        public void AnOwnedOrTooDearItemBuysNothing()
        {
            using Session s = new Session(Session.Saves(100));
            s.ToIsland(0);
            s.Run("tap ShopButton(Clone)", "tap BuyRodButton(Clone)#1");
            Assert.Null(Session.Pick("ShopConfirmationScreen"));
            s.Run("tap BuyRodButton(Clone)#3");
            Assert.Equal(("Carbon Rod", "Not enough money", "Ok"), (Prompt("Name(Text)"), Prompt("Message(Text)"), Prompt("OkButton/Text")));
            Assert.Null(Session.Pick("ShopConfirmationScreen/CancelButton"));
            s.Run("tap OkButton");
            Assert.Equal((false, false), (Session.Pick("ShopConfirmationScreen") != null, Session.Marked("BuyRodButton(Clone)#3", "Owned(Image)")));
            Assert.Equal((100, 1), (Session.Find<SoftCurrencyController>("SoftCurrencyController").softCurrency, Session.Find<Inventory>("Inventory").rodInInventory.Count));

            // Misty Isle's shop names its own licence.
            s.Restart();
            Session.Find<Inventory>("Inventory").AddFishingLicense(0, 0);
            s.ToIsland(1);
            s.Run("tap ShopButton(Clone)", "tap FishingLicenseAndBoatsBuyTab", "tap BuyFishingLicenseButton(Clone)#1");
            Assert.Equal(("Cliff Permit", "Opens Misty Cliffs (Hidden Lagoon must be open too)."), (Prompt("Name(Text)"), Prompt("Description(Text)")));
        }

        /// <summary>11. The fish tab lists this island's fish with their prices here and the weight owned of each,
        /// also after Yes on a row.</summary>
        [Fact]
        public void TheFishTabShowsThisIslandsPricesAndOwnedWeights()
        {
            using Session s = new Session(Session.Saves(14, "licence 0 0", "fish 0 2 0 12.5", "fish 1 0 1 3"));
            s.ToIsland(1);
            s.Run("tap ShopButton(Clone)", "tap FishesBuyTab");
            Assert.StartsWith("[picture Herring fishImage]", s.Texts("Fish(Image)"));
            Assert.Equal("14 | 16 | 32 | 75 | 180 | 600", s.Texts("FishPrice(Text)"));
            Assert.Equal("0 | 3 | 0 | 0 | 0 | 0", s.Texts("FishOwnedAmount(Text)"));
            s.Run("tap BuyFishButton(Clone)#1", "tap OkButton");
            Assert.Equal("0 | 3 | 0 | 0 | 0 | 0", s.Texts("FishOwnedAmount(Text)"));
        }

        /// <summary>12. Sell tabs: one row per owned item, its picture and price here, however often opened.</summary>
        [Fact]
        public void SellTabsShowEachOwnedItemWithItsPriceHere()
        {
            using Session s = new Session(Session.Saves(0, "licence 0 0", "rod 0 2", "boat 0 0"));
            s.ToIsland(1);
            s.Run("tap ShopButton(Clone)", "tap RodsSellTab", "tap FishingLicenseAndBoatsSellTab");
            Assert.Equal(("[picture Misty Isle Licence fishingLicenseImage]", "0", "[picture Rowboat boatImage]", "250"), (s.Texts("FishingLicenseImage(Image)"),
                s.Texts("FishingLicensePrice(Text)"), s.Texts("BoatImage(Image)"), s.Texts("BoatPrice(Text)")));
            s.Run("tap RodsSellTab");
            Assert.Equal("[picture Bamboo Rod rodImage] | [picture Carbon Rod rodImage]", s.Texts("RodImage(Image)"));
            Assert.Equal("0 | 660", s.Texts("RodPrice(Text)"));
        }

        /// <summary>13. Back closes an open prompt only; the next Back saves the inventory and shows the island.</summary>
        [Fact]
        public void BackClosesThePromptFirstThenSavesAndShowsTheIsland()
        {
            using Session s = new Session(Session.Saves(150));
            s.ToIsland(0);
            s.Run("tap ShopButton(Clone)", "tap BuyRodButton(Clone)#2", "tap OkButton", "tap BuyRodButton(Clone)#3", "tap ShopBackButton");
            Assert.Equal((false, true), (Session.Pick("ShopConfirmationScreen") != null, Session.Pick("Shop(Panel)") != null));
            s.Run("tap ShopBackButton");
            Assert.Equal((false, true), (Session.Pick("Shop(Panel)") != null, Session.Pick("ShopButton(Clone)") != null));
            Assert.Contains("{\"rodIndex\":1,", File.ReadAllText(Path.Combine(s.DataPath, "playerInventory.dat")));
        }

        /// <summary>14. The free licence bought at Sunny Isle's shop unlocks Misty Isle on the world map,
        /// which opens after a restart.</summary>
        [Fact]
        public void ALicenceBoughtHereUnlocksItsIslandOnTheWorldMap()
        {
            using Session s = new Session();
            s.ToIsland(0);
            s.Run("tap ShopButton(Clone)", "tap FishingLicenseAndBoatsBuyTab", "tap BuyFishingLicenseButton(Clone)#1", "tap OkButton",
                "tap ShopBackButton", "tap BackButton");
            Assert.Contains("Misty Isle (unlocked)", s.Texts("MapButton(Clone)").Split('|').Last(b => b.Contains("Misty Isle")));
            s.Restart();
            s.ToIsland(1);
            Assert.Contains("[picture Misty Isle worldMapLocalMapImage]", s.Show());
        }

        /// <summary>15. The restaurant lists each owned fish, its price here; the dialog sells part (the
        /// row shows the rest, a second Sell sells nothing more) or all (the row goes) for coins; tutorials once; all saved.</summary>
        [Fact]
        public void TheRestaurantBuysPartOrAllOfAFish()
        {
            using Session s = new Session(Session.Saves(100, "fish 0 2 0 12.5", "fish 1 0 1 3"));
            s.ToIsland(0);
            s.Run("tap RestaurantButton(Clone)");
            Assert.Equal(("Red Snapper | Cod", "60 | 13", "12.5 Kg | 3.0 Kg"), (s.Texts("FishName(Text)"), s.Texts("FishPrice(Text)"), s.Texts("FishOwnedAmount(Text)")));
            Assert.NotNull(Session.Pick("RestaurantTutorial"));
            s.Run("tap SellFishButton(Clone)#1");
            Assert.NotNull(Session.Pick("RestaurantSellTutorial"));
            Assert.Equal(("Rare", "Inventory: 12.5", "Price: 60/ Kg"), (Session.Text("FishRarity(Text)"),
                Session.Text("RestaurantConfirmationScreen/FishOwnedAmount(Text)"), Session.Text("RestaurantConfirmationScreen/FishPrice(Text)")));
            s.Run("tap AddButton", "tap AddButton", "tap SellButton");
            Assert.Equal("700", Coins("Restaurant(Panel)"));
            Assert.StartsWith("2.5", Session.Text("SellFishButton(Clone)/FishOwnedAmount(Text)#1"));
            s.Run("tap SellButton");
            Assert.Equal(("700", "Inventory: 2.5", "0.0 Kg"), (Coins("Restaurant(Panel)"),
                Session.Text("RestaurantConfirmationScreen/FishOwnedAmount(Text)"), Session.Text("CurrentAmount(Text)")));
            s.Run("tap SellFishButton(Clone)#2", "tap AddButton", "tap SellButton", "tap RestaurantBackButton");
            Assert.Equal("739", Coins("Map(Panel)"));
            s.Restart();
            s.ToIsland(0);
            s.Run("tap RestaurantButton(Clone)");
            Assert.Equal(("739", "Red Snapper", "2.5 Kg"), (Coins("Restaurant(Panel)"), s.Texts("FishName(Text)"), s.Texts("FishOwnedAmount(Text)")));
            s.Run("tap SellFishButton(Clone)");
            Assert.Null(Session.Pick("RestaurantTutorial") ?? Session.Pick("RestaurantSellTutorial"));
        }

        /// <summary>The sell dialog's amount steps by the chosen step (5 kg at first),
        /// never below 0, never past the weight owned; the price is amount times price a kg, rounded.</summary>
        [Fact]
        public void TheSellDialogStepsTheAmountWithinWhatIsOwnedAndPricesIt()
        {
            string[][] steps = { // taps, amount, price
                new[] { "RemoveButton", "0.0 Kg", "0" },
                new[] { "AddButton", "5.0 Kg", "300" },
                new[] { "Amount1Button,AddButton", "6.0 Kg", "360" },
                new[] { "Amount10Button,AddButton", "12.4 Kg", "742" }, // all 12.37 kg, 742.2 rounded
                new[] { "RemoveButton", "2.4 Kg", "142" },
                new[] { "RemoveButton", "0.0 Kg", "0" } };
            using Session s = new Session(Session.Saves(0, "fish 0 2 0 12.37"));
            s.ToIsland(0);
            s.Run("tap RestaurantButton(Clone)", "tap SellFishButton(Clone)");
            foreach (string[] step in steps)
            {
                s.Run(step[0].Split(',').Select(b => "tap " + b).ToArray());
                Assert.Equal((step[1], step[2]), (Session.Text("CurrentAmount(Text)"), Session.Text("CurrentPrice(Text)")));
            }
            Assert.Equal("0", Coins("Restaurant(Panel)"));
        }

    }
}
