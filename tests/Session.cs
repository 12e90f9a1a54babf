using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using FishingPlayer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fishing.Tests
{
    /// <summary>One run of the game as a user starts it, in its own persistentDataPath. Each start
    /// is a new process for the game, so its static fields start from their first values.</summary>
    public sealed class Session : IDisposable
    {
        static readonly Dictionary<FieldInfo, object> firstValues = StaticsOfTheGame();
        public readonly string DataPath;
        public Game Game { get; private set; }

        public Session(string dataPath = null)
        {
            DataPath = dataPath ?? NewDataPath();
            Start();
        }

        public void Start()
        {
            foreach (KeyValuePair<FieldInfo, object> first in firstValues) first.Key.SetValue(null, first.Value);
            Environment.SetEnvironmentVariable(Application.DataPathSetting, DataPath);
            Game = new Game();
            Game.Start();
        }

        /// <summary>Quits and starts the game again on the same saves.</summary>
        public void Restart()
        {
            Game.Run("quit");
            Start();
        }

        public string Run(params string[] lines)
        {
            return string.Join("\n", lines.Select(Game.Run));
        }

        public string Show() { return Game.Run("show"); }

        public static T Find<T>(string name) where T : Component
        {
            return GameObject.Find(name).GetComponent<T>();
        }

        /// <summary>The active object a tap at this name or path (#k for the k-th) reaches; null if none.</summary>
        public static GameObject Pick(string path) { return Game.Pick(path, out _); }

        /// <summary>The text shown by the active object at this name or path.</summary>
        public static string Text(string path) { return Pick(path).GetComponent<UnityEngine.UI.Text>().text; }

        /// <summary>Whether this child (an Owned or Equipped marker) of the active row at this name or path shows.</summary>
        public static bool Marked(string row, string child) { return Pick(row).transform.Find(child).gameObject.activeSelf; }

        /// <summary>What the active objects of this name show, in draw order, " | " between: a text
        /// without its quotes, else the rest of its show line.</summary>
        public string Texts(string name)
        {
            return string.Join(" | ", Show().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(name + " ")).Select(l => l.Substring(name.Length + 1).Trim('"')));
        }

        /// <summary>From the main menu to an island's map (0: Sunny Isle, 1: Misty Isle).</summary>
        public void ToIsland(int island) { Run("tap PlayButton", "tap MapButton(Clone)#" + (island + 1)); }

        static string NewDataPath() { return Path.Combine(Path.GetTempPath(), "fishing-tests", Guid.NewGuid().ToString("N")); }

        /// <summary>A new data folder holding a player's saves, written as SoftCurrencyController and
        /// Inventory write them: these coins, the starter gear, and the items given, e.g. "rod 0 2",
        /// "licence 0 0", "boat 0 0" (island, index) or "fish 0 2 0 12.5" (island, rarity, index, kg).
        /// Pass it to new Session(...).</summary>
        public static string Saves(int coins, params string[] items)
        {
            string path = NewDataPath();
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, "softCurrency.dat"), "{\"savedSoftCurrency\":" + coins + "}");
            string[][] all = new[] { "rod 0 0", "bait 0 0", "reel 0 0", "line 0 0", "bobber 0 0" }.Concat(items).Select(i => i.Split(' ')).ToArray();
            string[][] kinds = { new[] { "rod", "Rod" }, new[] { "bait", "Bait" }, new[] { "reel", "Reel" }, new[] { "line", "FishingLine" },
                new[] { "bobber", "Bobber" }, new[] { "boat", "Boat" }, new[] { "licence", "FishingLicense" }, new[] { "fish", "Fish" } };
            IEnumerable<string> lists = kinds.Select(k => "\"saved" + k[1] + "InInventory\":[" + string.Join(",", all.Where(i => i[0] == k[0]).Select(i =>
                "{\"worldMapLocalMapIndex\":" + i[1] + (k[0] == "fish"
                    ? ",\"fishType\":" + i[2] + ",\"fishIndexInType\":" + i[3] + ",\"amountOwned\":" + i[4]
                    : ",\"" + char.ToLowerInvariant(k[1][0]) + k[1].Substring(1) + "Index\":" + i[2]) + "}")) + "]");
            File.WriteAllText(Path.Combine(path, "playerInventory.dat"), "{\"savedItemsEquipped\":{}," + string.Join(",", lists) + "}");
            return path;
        }

        static Dictionary<FieldInfo, object> StaticsOfTheGame()
        {
            Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(Inventory).Assembly.GetTypes())
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly && !type.IsGenericTypeDefinition) values[f] = f.GetValue(null);
            }
            return values;
        }

        public void Dispose()
        {
            if (!Game.Quitted) Game.Run("quit");
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }

    /// <summary>A bare engine, no scenes, in its own empty persistentDataPath, for driving the
    /// game's components one by one; a test class derives from it to get a fresh one per test.</summary>
    public abstract class Bench : IDisposable
    {
        public static readonly string DataDir = Path.Combine(AppContext.BaseDirectory, "Data");
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "fishing-tests", Guid.NewGuid().ToString("N"));

        protected Bench()
        {
            Engine.Reset();
            Environment.SetEnvironmentVariable(Application.DataPathSetting, DataPath);
        }

        public void Dispose()
        {
            Engine.Quit();
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }
}
