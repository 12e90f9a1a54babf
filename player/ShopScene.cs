/*
 * Builds the main menu's shop, restaurant and inventory panels in code, wiring the fields and
 * button listeners a Unity scene would hold. Build first finds the scene's existing controllers.
 * Each Build* method then makes a hidden panel with tabbed content panels, list scripts with row
 * prefabs, a confirmation prompt and a back button, and hands a result to UIMapController or
 * SoftCurrencyController. Scripts are added by type name through reflection: Add fills
 * ScriptableObject fields from Assets and scene references from the given refs, and Lister fills
 * GameObject fields with the row prefab or content holder.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Make = FishingPlayer.Build;

namespace FishingPlayer
{
    /// <summary>The MainMenu's shop, restaurant and inventory panels and their list-row prefabs.</summary>
    public static class ShopScene
    {
        // The gear kinds, grouped as the shop and inventory tabs show them; each kind names its
        // scripts: Shop<K>Buy, Shop<K>Sell, Inventory<K>, Buy<K>Button, Equip<K>Button.
        static readonly string[][] Groups = { new[] { "Rod" }, new[] { "Reel", "Bobber", "FishingLine" }, new[] { "Bait" },
            new[] { "FishingLicense", "Boat" } };
        /// <summary>
        /// These are index-aligned with Groups: group g's lists go on BuyPanels[g], SellPanels[g]
        /// and InventoryPanels[g]. So Reel, Bobber and FishingLine all share Accessories(Panel) and
        /// its sell and inventory counterparts.
        /// </summary>
        static readonly string[] BuyPanels = { "RodsBuyContent(Panel)", "Accessories(Panel)", "BaitsBuyContent(Panel)",
            "FishingLicenseAndBoatsBuyContent(Panel)" };
        static readonly string[] SellPanels = { "RodsSellContent(Panel)", "AccessoriesSell(Panel)", "BaitsSellContent(Panel)",
            "FishingLicenseAndBoatsSellContent(Panel)" };
        static readonly string[] InventoryPanels = { "RodsInventoryContent(Panel)", "AccessoriesInventory(Panel)",
            "BaitsInventoryContent(Panel)", "FishingLicenseAndBoatsInventoryContent(Panel)" };
        /// <summary>
        /// Static, so it holds the MusicClick of the canvas most recently passed to Build.
        /// </summary>
        static MusicClick click; // the canvas's click sound, which every menu button plays

        /// <summary>Builds Shop(Panel), Restaurant(Panel) and Inventory(Panel) under the canvas, all
        /// hidden. Needs the scene's Inventory, SoftCurrencyController, Tutorials (UITutorialPerScreen)
        /// and UIMapController built first; sets UIMapController.shopMain and the restaurant and
        /// inventory coin labels of SoftCurrencyController (Restaurant(Panel)/SoftCurrency(Text),
        /// Inventory(Panel)/SoftCurrency(Text)). The shop and restaurant map buttons need nothing of
        /// these panels but the ShopMain they get from UIMapController; the island's inventory button
        /// (the map's) shows Inventory(Panel) and hides the map panel.</summary>
        public static void Build(GameObject canvas)
        {
            // Must come first, because every Button and BackButton call below adds a listener on
            // click.
            click = canvas.GetComponent<MusicClick>();
            // Each controller is the first found in root order, with inactive children searched
            // too.
            GameObject[] roots = canvas.scene.GetRootGameObjects();
            Inventory inventory = Find<Inventory>(roots);
            UITutorialPerScreen tutorials = Find<UITutorialPerScreen>(roots);
            UIMapController map = Find<UIMapController>(roots);
            SoftCurrencyController coins = Find<SoftCurrencyController>(roots);

            // Each builder returns what another controller needs: the ShopMain for the map's shop
            // button and the two coin labels.
            map.shopMain = BuildShop(canvas, inventory, map);
            coins.softCurrencyText_Restaurant = BuildRestaurant(canvas, inventory, map, tutorials);
            coins.softCurrencyText_Inventory = BuildInventory(canvas, inventory, map, tutorials);
        }

        static ShopMain BuildShop(GameObject canvas, Inventory inventory, UIMapController map)
        {
            GameObject shop = Make.Obj("Shop(Panel)", canvas, false);
            UIAnimationController animation = shop.AddComponent<UIAnimationController>();
            ShopMain shopMain = Add<ShopMain>(shop);
            shopMain.shopName = Make.Label("ShopName(Text)", shop);
            shopMain.vendorImage = Make.Picture("Vendor(Image)", shop);
            shopMain.vendorMessage = Make.Label("VendorMessage(Text)", shop);
            // Add gives each field the first entry here that its type accepts.
            Object[] refs = { inventory, animation, shopMain };

            // Panel indexes are the four buy panels (0 to 3), FishesBuyContent (4), then the four
            // sell panels (5 to 8). Only index 0, RodsBuyContent, starts active, so the shop opens
            // on rods.
            GameObject[] panels = BuyPanels.Concat(new[] { "FishesBuyContent(Panel)" }).Concat(SellPanels).Select((n, i) => Make.Obj(n, shop, i == 0)).ToArray();
            for (int g = 0; g < Groups.Length; g++)
                foreach (string kind in Groups[g])
                {
                    // Group g buys on panels[g] and sells on panels[g + 5]; Bait is group 2, so it
                    // uses panels 2 and 7.
                    Lister(panels[g], "Shop" + kind + "Buy", kind, Row("Buy" + kind + "Button", "Buy" + kind + "Button",
                        kind + "Image(Image)", kind + "Name(Text)", kind + "Price(Text)", "Owned(Image)"), refs);
                    // Sell rows get no row script and so no Button; only FishingLicense sell rows
                    // carry an Owned marker.
                    Lister(panels[g + 5], "Shop" + kind + "Sell", kind, Row("Sell" + kind + "Button", null,
                        kind + "Image(Image)", kind + "Price(Text)", kind == "FishingLicense" ? "Owned(Image)" : null), refs);
                }
            // Fish get a buy list here only; their sell list is in the restaurant.
            Lister(panels[4], "ShopFishBuy", "Fish", Row("BuyFishButton", "BuyFishButton",
                "FishTypeOutline(Image)", "Fish(Image)", "FishPrice(Text)", "FishOwnedAmount(Text)"), refs);
            // Every panel gets a tab, the sell panels included.
            Tabs(shop, panels);

            GameObject confirm = Make.Obj("ShopConfirmationScreen", shop, false);
            ShopConfirmationScreen screen = confirm.AddComponent<ShopConfirmationScreen>();
            screen.uIAnimationController_ConfirmationScreen = confirm.AddComponent<UIAnimationController>();
            screen.nameText = Make.Label("Name(Text)", confirm);
            screen.messageText = Make.Label("Message(Text)", confirm);
            screen.descriptionText = Make.Label("Description(Text)", confirm);
            screen.image = Make.Picture("Item(Image)", confirm);
            // Cancel calls SetConfirmationPanelInactive on the screen; the OK button gets no
            // listener here.
            screen.cancelButton = Button("CancelButton", confirm, screen, "SetConfirmationPanelInactive");
            screen.cancelButtonObject = screen.cancelButton.gameObject;
            screen.cancelButtonText = Make.Label("Text", screen.cancelButtonObject, "No");
            screen.okButton = Button("OkButton", confirm);
            screen.okButtonObject = screen.okButton.gameObject;
            screen.okButtonText = Make.Label("Text", screen.okButtonObject, "Yes");

            BackButton("ShopBackButton", "ShopBackButton", shop, confirm, inventory, map, animation,
                screen.uIAnimationController_ConfirmationScreen);
            return shopMain;
        }

        static Text BuildRestaurant(GameObject canvas, Inventory inventory, UIMapController map, UITutorialPerScreen tutorials)
        {
            GameObject restaurant = Make.Obj("Restaurant(Panel)", canvas, false);
            UIAnimationController animation = restaurant.AddComponent<UIAnimationController>();
            Text coins = Make.Label("SoftCurrency(Text)", restaurant);
            GameObject row = Row("SellFishButton", "SellFishButton", "Fish(Image)", "FishName(Text)", "FishPrice(Text)", "FishOwnedAmount(Text)");
            // The row script's owned-amount field points at the row's own child, which Add cannot
            // fill because that child is not among its refs.
            row.GetComponent<SellFishButton>().fishOwnedAmount = row.transform.Find("FishOwnedAmount(Text)").GetComponent<Text>();
            // The restaurant list gets only the inventory and the panel animation, with no prompt
            // among its refs.
            Lister(restaurant, "ShopFishSell", "Fish", row, inventory, animation);

            GameObject confirm = Make.Obj("RestaurantConfirmationScreen", restaurant, false);
            RestaurantConfirmationScreen screen = Add<RestaurantConfirmationScreen>(confirm, inventory, tutorials);
            screen.fishNameText = Make.Label("FishName(Text)", confirm);
            screen.fishRarityText = Make.Label("FishRarity(Text)", confirm);
            screen.fishImage = Make.Picture("Fish(Image)", confirm);
            screen.fishOwnedAmountText = Make.Label("FishOwnedAmount(Text)", confirm);
            screen.fishPriceText = Make.Label("FishPrice(Text)", confirm);
            screen.currentAmountText = Make.Label("CurrentAmount(Text)", confirm);
            screen.currentPriceText = Make.Label("CurrentPrice(Text)", confirm);
            screen.onAmountSelectColor = Color.yellow;
            // The buttons are Amount1Button, Amount5Button and Amount10Button. Each passes its
            // step to ChangeIncDecAmount and its own Image to OnAmountSelect, and uses a sprite
            // named after the step, such as "5 Kg".
            foreach (float step in new[] { 1f, 5f, 10f })
            {
                Button amount = Button("Amount" + step + "Button", confirm, screen, "ChangeIncDecAmount", step);
                Image image = amount.GetComponent<Image>();
                image.sprite = Make.Sprite(step + " Kg");
                amount.Also(screen, "OnAmountSelect", image);
                // Only the 5 kg button's image is stored on the screen.
                if (step == 5f) screen.amountImage_5 = image;
            }
            Button("RemoveButton", confirm, screen, "RemoveAmount");
            Button("AddButton", confirm, screen, "AddAmount");
            Button("SellButton", confirm, screen, "SellFish");
            // Close hides the prompt by calling SetActive(false) on it directly, not through the
            // screen script.
            Button("CloseButton", confirm, confirm, "SetActive", false);

            // The restaurant's back button also runs ShopBackButton. It passes the panel's own
            // animation controller where the prompt's would go.
            BackButton("ShopBackButton", "RestaurantBackButton", restaurant, confirm, inventory, map, animation, animation);
            return coins;
        }

        static Text BuildInventory(GameObject canvas, Inventory inventory, UIMapController map, UITutorialPerScreen tutorials)
        {
            GameObject panel = Make.Obj("Inventory(Panel)", canvas, false);
            UIAnimationController animation = panel.AddComponent<UIAnimationController>();
            Add<InventoryAwake>(panel, tutorials);
            Text coins = Make.Label("SoftCurrency(Text)", panel);

            GameObject confirm = Make.Obj("InventoryConfirmationScreen", panel, false);
            InventoryConfirmationScreen screen = confirm.AddComponent<InventoryConfirmationScreen>();
            screen.uIAnimationController_ConfirmationScreen = confirm.AddComponent<UIAnimationController>();
            screen.nameText = Make.Label("Name(Text)", confirm);
            screen.rarity = Make.Obj("Rarity", confirm);
            screen.rarityText = Make.Label("Rarity(Text)", screen.rarity);
            screen.descriptionText = Make.Label("Description(Text)", confirm);
            screen.image = Make.Picture("Item(Image)", confirm);
            screen.okButton = Button("OkButton", confirm);
            screen.okButtonText = Make.Label("Text", screen.okButton.gameObject);
            Object[] refs = { inventory, animation, screen };

            // Indexes are the four gear panels (0 to 3), then FishInventoryContent (4); only the
            // rods panel starts active.
            GameObject[] panels = InventoryPanels.Concat(new[] { "FishInventoryContent(Panel)" }).Select((n, i) => Make.Obj(n, panel, i == 0)).ToArray();
            for (int g = 0; g < Groups.Length; g++)
                foreach (string kind in Groups[g])
                {
                    Component list = Lister(panels[g], "Inventory" + kind, kind, Row("Equip" + kind + "Button", "Equip" + kind + "Button",
                        kind + "Image(Image)", kind + "Name(Text)", g < 3 ? "Equipped(Image)" : null), refs);
                    // Group 3's empty notice is set only on the Boat list, its last kind, so the
                    // FishingLicense list's inventoryEmpty stays unset.
                    if (kind == "Boat") list.Set("inventoryEmpty", Empty(panels[g], "No licences or boats yet"));
                }
            Lister(panels[4], "InventoryFish", "Fish", Row("EquipFishButton", "EquipFishButton",
                "FishImage(Image)", "FishName(Text)", "FishOwnedAmount(Text)"), refs).Set("inventoryEmpty", Empty(panels[4], "No fish yet"));
            Tabs(panel, panels);
            // Moved after the tab panels and tab buttons are added, so the prompt draws on top of
            // them.
            confirm.transform.SetAsLastSibling();

            BackButton("InventoryBackButton", "InventoryBackButton", panel, confirm, inventory, map, animation,
                screen.uIAnimationController_ConfirmationScreen);
            return coins;
        }

        /// <summary>The back button: its script (ShopBackButton or InventoryBackButton) closes the
        /// prompt first, else saves the inventory and shows the island.</summary>
        static void BackButton(string script, string name, GameObject panel, GameObject confirm, Inventory inventory, UIMapController map,
            UIAnimationController animation, UIAnimationController confirmAnimation)
        {
            GameObject go = Make.Obj(name, panel);
            // Fields whose names differ between the two back-button scripts are set by name after
            // Add; the panel field is shopPanel or inventoryPanel, depending on the script.
            Component back = Add(go, script, inventory, map, animation)
                .Set("uIAnimationControllerConfirmationScreen", confirmAnimation)
                .Set("confirmationPanel", confirm)
                .Set(script == "ShopBackButton" ? "shopPanel" : "inventoryPanel", panel);
            go.AddComponent<Image>();
            // The island's old buttons go first, as the map builds them anew when the panel closes.
            Button button = go.AddComponent<Button>();
            button.onClick.AddPersistentListener(map, "DeleteOldButtons");
            // Back and the click sound are added after DeleteOldButtons.
            button.Also(back, "Back").Also(click, "ButtonClick");
        }

        /// <summary>The hidden notice a list shows when it has nothing to list.</summary>
        static GameObject Empty(GameObject panel, string notice)
        {
            // The notice is made inactive and left to the list script to show.
            return Make.Label("InventoryEmpty(Text)", panel, notice, false).gameObject;
        }

        /// <summary>One tab button per panel: shows its panel and hides the others.</summary>
        static void Tabs(GameObject parent, GameObject[] panels)
        {
            foreach (GameObject panel in panels)
            {
                // The tab name drops the Content(Panel) or (Panel) suffix: RodsBuyContent(Panel)
                // becomes RodsBuyTab, and Accessories(Panel) becomes AccessoriesTab.
                Button tab = Button(panel.name.Replace("Content(Panel)", "").Replace("(Panel)", "") + "Tab", parent);
                // Each tab gets one SetActive listener per panel, true for its own and false for
                // the rest, so after a click only its panel of this set is shown.
                foreach (GameObject other in panels) tab.Also(other, "SetActive", other == panel);
            }
        }

        /// <summary>A list script on the panel, filling its rows from the prefab into a content object
        /// named after the kind.</summary>
        static Component Lister(GameObject panel, string script, string kind, GameObject prefab, params Object[] refs)
        {
            Component list = Add(panel, script, refs);
            GameObject content = Make.Obj(kind + "Content", panel);
            // Every public GameObject field except inventoryEmpty is filled by name: names
            // containing "Cont" get the new content holder, and the rest get the row prefab.
            // inventoryEmpty is skipped so the prefab never lands there; callers set it
            // afterwards.
            foreach (FieldInfo f in list.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType == typeof(GameObject) && f.Name != "inventoryEmpty")
                    f.SetValue(list, f.Name.Contains("Cont") ? content : prefab); // some spell it shopContetPanel
            return list;
        }

        /// <summary>A list-row prefab: the row script (sell rows have none) whose click opens its
        /// prompt, and the children the list scripts look up; Owned and Equipped markers start
        /// hidden.</summary>
        static GameObject Row(string name, string script, params string[] children)
        {
            return Engine.BuildPrefab(() =>
            {
                GameObject row = Make.Obj(name);
                row.AddComponent<RectTransform>();
                row.AddComponent<Image>();
                row.AddComponent<UIAnimation>();
                // A row goes when its list is hidden; the list builds its rows anew when shown.
                row.AddComponent<SelfDestroy>();
                // Rows with a script get a Button whose click calls InitializeConfirmationScreen
                // on that script. Add gets no refs here, so only the script's asset fields are
                // filled.
                if (script != null) row.AddComponent<Button>().onClick.AddPersistentListener(Add(row, script), "InitializeConfirmationScreen");
                // Null entries are skipped, which lets callers leave a child out conditionally.
                foreach (string child in children.Where(c => c != null))
                {
                    // Children whose names begin with Owned or Equipped start inactive; all others
                    // start active.
                    GameObject go = Make.Obj(child, row, !child.StartsWith("Owned") && !child.StartsWith("Equipped"));
                    // The suffix picks the component. A "(Text)" child gets a Text; any other gets
                    // an Image with the sprite named after the child minus "(Image)", so
                    // "RodImage(Image)" uses sprite "RodImage".
                    if (child.EndsWith("(Text)")) go.AddComponent<Text>();
                    else go.AddComponent<Image>().sprite = Make.Sprite(child.Replace("(Image)", ""));
                    go.AddComponent<UIAnimation>();
                }
                return row;
            });
        }

        /// <summary>A button that also plays the click sound, as every menu button does.</summary>
        static Button Button(string name, GameObject parent, Object target = null, string method = null, params object[] arguments)
        {
            return Make.Button(name, parent, target, method, arguments).Also(click, "ButtonClick");
        }

        static T Add<T>(GameObject go, params Object[] refs) where T : Component
        {
            // T's name must match a type in the assembly that defines Inventory, because Add looks
            // scripts up by name.
            return (T)Add(go, typeof(T).Name, refs);
        }

        /// <summary>Adds a game script by name, as the inspector fills it: every asset field from the
        /// loaded assets, every scene reference from the first of refs of its type.</summary>
        static Component Add(GameObject go, string script, params Object[] refs)
        {
            Component c = go.AddComponent(typeof(Inventory).Assembly.GetType(script));
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // A ScriptableObject-typed field is always filled from Assets.Get of its exact
                // field type, whether or not refs hold one.
                if (typeof(ScriptableObject).IsAssignableFrom(f.FieldType))
                    f.SetValue(c, typeof(Assets).GetMethod("Get").MakeGenericMethod(f.FieldType).Invoke(null, null));
                else if (refs.FirstOrDefault(r => f.FieldType.IsInstanceOfType(r)) is Object found)
                    f.SetValue(c, found);
            }
            return c;
        }

        static T Find<T>(GameObject[] roots) where T : Component
        {
            // Roots are searched in order, inactive children included; the result is null when no
            // root has a T.
            return roots.Select(r => r.GetComponentInChildren<T>(true)).FirstOrDefault(c => c != null);
        }
    }
}
