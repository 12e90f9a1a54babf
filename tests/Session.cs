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
            DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "fishing-tests", Guid.NewGuid().ToString("N"));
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
