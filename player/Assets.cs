using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace FishingPlayer
{
    /// <summary>The project's assets: the ScriptableObjects loaded from Data/*.json, their
    /// references to each other, blank placeholder pictures, and the prefabs built in code.</summary>
    public static class Assets
    {
        /// <summary>
        /// One instance per ScriptableObject type, keyed by its exact runtime type; a later Load
        /// replaces the whole set.
        /// </summary>
        static readonly Dictionary<Type, ScriptableObject> databases = new Dictionary<Type, ScriptableObject>();

        public static T Get<T>() where T : ScriptableObject
        {
            // The dictionary indexer throws KeyNotFoundException when no data file named for T was
            // loaded, so Load must have run first.
            return (T)databases[typeof(T)];
        }

        public static void Load(string dataDirectory)
        {
            // Cleared so a second Load keeps nothing from the previous directory.
            databases.Clear();
            Assembly game = typeof(Inventory).Assembly;
            // Sorted ordinally, so the load order does not depend on the order the file system
            // lists the files in.
            foreach (string file in Directory.GetFiles(dataDirectory, "*.json").OrderBy(f => f, StringComparer.Ordinal))
            {
                // The file name must be the type's full name in the game assembly; a file matching
                // no type, or a type that is not a ScriptableObject, is skipped without error.
                Type type = game.GetType(Path.GetFileNameWithoutExtension(file));
                if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type)) continue;
                // Activator needs a public parameterless constructor on the database type.
                ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type);
                so.name = type.Name;
                // FromJsonOverwrite keeps the field initializers' values for every field the JSON
                // leaves out.
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
                databases[type] = so;
            }
            // The references between the assets, as the inspector holds them.
            foreach (ScriptableObject so in databases.Values)
                foreach (FieldInfo f in so.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (databases.TryGetValue(f.FieldType, out ScriptableObject other) && f.GetValue(so) == null)
                        f.SetValue(so, other);
            // What the editor's refresh does before an asset is saved.
            foreach (ScriptableObject so in databases.Values)
                foreach (string refresh in new[] { "RefreshAllMaps", "RefreshAllLicenses", "RefreshAllBoats" })
                    so.GetType().GetMethod(refresh, Type.EmptyTypes)?.Invoke(so, null);
            // Runs after the wiring and the refresh, so entries those steps set are walked too;
            // filling only touches null pictures, so loaded ones stay.
            foreach (ScriptableObject so in databases.Values) FillPictures(so, so.name, 0);
            // Both FillAssets read the databases through Get, so they must follow the loading
            // above.
            MenuScenes.FillAssets();
            LevelScenes.FillAssets();
        }

        /// <summary>Gives every empty Sprite or Texture field a blank placeholder named after the
        /// entry it belongs to.</summary>
        static void FillPictures(object obj, string owner, int depth)
        {
            // The depth cap stops the walk on cyclic or very deep object graphs.
            if (obj == null || depth > 8) return;
            FieldInfo[] fields = obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            // The label is the first non-empty string field whose name contains "name" in any
            // case, else the owner; for an entry with reelName "Red", a null field icon becomes a
            // Sprite named "Red icon".
            string label = fields.Where(f => f.FieldType == typeof(string) && f.Name.ToLowerInvariant().Contains("name"))
                .Select(f => (string)f.GetValue(obj)).FirstOrDefault(n => !string.IsNullOrEmpty(n)) ?? owner;
            foreach (FieldInfo f in fields)
            {
                if (f.FieldType == typeof(Sprite) && f.GetValue(obj) == null) f.SetValue(obj, new Sprite { name = label + " " + f.Name });
                else if (f.FieldType == typeof(Texture) && f.GetValue(obj) == null) f.SetValue(obj, new Texture { name = label + " " + f.Name });
                else if (f.FieldType == typeof(List<Sprite>) && f.GetValue(obj) is List<Sprite> sprites)
                {
                    // Only null slots are filled, and the index is appended, so slot 2 of a list
                    // field frames becomes "Red frames 2".
                    for (int i = 0; i < sprites.Count; i++) if (sprites[i] == null) sprites[i] = new Sprite { name = label + " " + f.Name + " " + i };
                }
                else if (f.FieldType != typeof(string) && typeof(IList).IsAssignableFrom(f.FieldType) && f.GetValue(obj) is IList list)
                {
                    // Each element falls back to the list owner's label plus its index, for
                    // elements without a name field.
                    for (int i = 0; i < list.Count; i++) FillPictures(list[i], label + " " + i, depth + 1);
                }
                else if (f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
                    FillPictures(f.GetValue(obj), label, depth + 1);
            }
        }
    }

    public static class Scenes
    {
        /// <summary>
        /// MenuScenes and LevelScenes read the databases while registering, so Assets.Load must
        /// have run first.
        /// </summary>
        public static void Register()
        {
            MenuScenes.Register();
            LevelScenes.Register();
        }
    }
}
