using System.IO;
using System.Reflection;
using UnityEngine.Purchasing;
using Xunit;

namespace Fishing.Tests
{
    /// <summary>The coin-pack panel and buying a pack.</summary>
    public class CoinPackTests
    {
        static readonly int[] Coins = { 5000, 20000, 60000, 150000, 1000000 };

        static IAPManager Store() { return Session.Find<IAPManager>("IAP"); }

        /// <summary>The store's own product for a pack, as the billing service handed it to the game.</summary>
        static Product Pack(int pack)
        {
            IStoreController controller = (IStoreController)typeof(IAPManager)
                .GetField("m_StoreController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Store());
            return controller.products.WithID("com.bratatro.fishing.pack" + pack);
        }

        /// <summary>The store is initialised at start, so the IAP button opens the panel; each
        /// pack row shows the store's title (up to a bracket), its price text and its coins.</summary>
        [Fact]
        public void PanelOpensOnceTheStoreIsReadyAndShowsEachPack()
        {
            using Session s = new Session();
            Assert.True(Store().IsInitialised);
            Assert.Null(Session.Pick("IAP(Panel)"));
            s.Run("tap IAPButton");
            Assert.NotNull(Session.Pick("IAP(Panel)"));
            for (int pack = 1; pack <= 5; pack++)
            {
                ProductMetadata shown = Pack(pack).metadata;
                Assert.Equal(shown.localizedTitle, Session.Text("Pack" + pack + "/PackName(Text)"));
                Assert.Equal(shown.localizedPriceString, Session.Text("Pack" + pack + "/PackPrice(Text)"));
                Assert.Equal(Coins[pack - 1].ToString(), Session.Text("Pack" + pack + "/PackAmount(Text)"));
            }
        }

        /// <summary>A tapped pack goes to the store, which answers unpaid: "Purchase Failed",
        /// no coins. Only the store's completion (called here) adds the pack's coins, shown and saved;
        /// a product the game does not sell fails.</summary>
        [Fact]
        public void APackIsPaidOnlyWhenTheStoreCompletesThePurchase()
        {
            using Session s = new Session(Session.Saves(100));
            s.Run("tap IAPButton");
            Assert.Contains("(the store stand-in takes no payment)", s.Run("tap Pack2"));
            Assert.Equal("Purchase Failed", Session.Text("IAPPrompt/Message(Text)"));
            Assert.Equal("100", Session.Text("IAP(Panel)/SoftCurrency(Text)"));
            s.Run("tap OkButton");

            Store().ProcessPurchase(new PurchaseEventArgs(Pack(2)));
            s.Run("wait 0.5");
            Assert.Equal("Purchase Successful", Session.Text("IAPPrompt/Message(Text)"));
            Assert.Equal("20100", Session.Text("IAP(Panel)/SoftCurrency(Text)"));
            s.Run("tap OkButton");

            Store().ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition("com.bratatro.fishing.pack6", ProductType.Consumable))));
            Assert.Equal("Purchase Failed", Session.Text("IAPPrompt/Message(Text)"));

            s.Restart();
            Assert.Contains("\"savedSoftCurrency\":20100", File.ReadAllText(Path.Combine(s.DataPath, "softCurrency.dat")));
            Assert.Equal("20100", Session.Text("MainMenu(Panel)/SoftCurrency(Text)"));
        }
    }
}
