// Stand-in for the rest of the Unity runtime that the scripts call: Time, Input, Screen, Debug,
// Application (persistentDataPath from the FISHING_DATA_PATH setting), JsonUtility (handing on to
// Newtonsoft.Json with Unity's field rules), IMGUI labels, audio, Animator with states, triggers and
// animation events, Renderer and Material, Sprite and Texture placeholders, Handheld.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.deltaTime; } }
        /// <summary>
        /// In this stub unscaledDeltaTime is the same value as deltaTime, as there is no time scale
        /// here; in Unity it ignores Time.timeScale.
        /// </summary>
        public static float unscaledDeltaTime { get { return Engine.deltaTime; } }
        public static float time { get { return Engine.time; } }
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>The player's keyboard: the key counts as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void EndFrame() { down.Clear(); }

        internal static void Clear() { down.Clear(); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, settable fields in this stub, while in Unity Screen.width and
        /// Screen.height are read-only and give the actual screen's size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log.WriteLine(message); }
        public static void LogError(object message) { Engine.Log.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>The environment variable that sets persistentDataPath.</summary>
        public const string DataPathSetting = "FISHING_DATA_PATH";

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(DataPathSetting);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fishing-game");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class JsonUtility
    {
        // Unity's rules: public and [SerializeField] fields of [Serializable] types, no properties,
        // no references to engine objects, no constructor needed.
        class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType))
                            members.Insert(0, f);
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract c = base.CreateObjectContract(objectType);
                if (c.DefaultCreator == null && !objectType.IsAbstract)
                    c.DefaultCreator = () => Engine.NewInstance(objectType);
                return c;
            }

            static bool Serializable(Type type)
            {
                if (typeof(Object).IsAssignableFrom(type) || type.IsInterface || typeof(Delegate).IsAssignableFrom(type)) return false;
                if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
                if (type.IsArray) return type.GetArrayRank() == 1 && Element(type.GetElementType());
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Element(type.GetGenericArguments()[0]);
                if (type.IsGenericType) return false;
                return type.IsDefined(typeof(SerializableAttribute), false);
            }

            static bool Element(Type type)
            {
                return !type.IsArray && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(type);
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return string.Empty;
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            object obj = Engine.NewInstance(type);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            // Malformed JSON throws ArgumentException, as Unity's does.
            try { JsonConvert.PopulateObject(json, objectToOverwrite, settings); }
            catch (JsonException e) { throw new ArgumentException(e.Message, e); }
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>Renderer stand-in for immediate-mode labels: keeps the last label drawn.</summary>
    public static class GUI
    {
        public static string lastLabel;

        /// <summary>
        /// This stub draws nothing and ignores position and style; it only keeps the text, while
        /// Unity's GUI.Label draws the label on screen.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { lastLabel = text; }
    }

    public class Sprite : Object
    {
        public Sprite() { name = "Sprite"; }
    }

    public class Texture : Object
    {
        public Texture() { name = "Texture"; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material() { name = "Material"; }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            foreach (KeyValuePair<string, Vector2> p in source.offsets) offsets[p.Key] = p.Value;
        }

        public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero; }

        public void SetTextureOffset(string propertyName, Vector2 value) { offsets[propertyName] = value; }

        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_SharedMaterial;
        Material instance;
        public bool enabled = true;

        public Material sharedMaterial { get { return m_SharedMaterial; } set { m_SharedMaterial = value; instance = null; } }

        // Like Unity, the first read of material gives this renderer its own copy.
        public Material material
        {
            get
            {
                if (instance == null && m_SharedMaterial != null)
                {
                    // The copy keeps the source's name, while Unity adds " (Instance)" to the name
                    // of a material copied this way.
                    instance = new Material(m_SharedMaterial);
                    m_SharedMaterial = instance;
                }
                return m_SharedMaterial;
            }
            set { sharedMaterial = value; }
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// This stub has a settable field that defaults to one second; in Unity length is read-only
        /// and comes from the clip's audio data.
        /// </summary>
        public float length = 1f;
    }

    /// <summary>Plays nothing aloud: a looping source plays until stopped, another one for its
    /// clip's length (a second where it has no clip).</summary>
    public class AudioSource : Behaviour, ITicking
    {
        [SerializeField] float m_Volume = 1f;
        public AudioClip clip;
        public bool loop;
        float played;

        public bool isPlaying { get; private set; }

        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }

        public void Play()
        {
            isPlaying = true;
            played = 0f;
        }

        public void Stop() { isPlaying = false; }

        void ITicking.Tick(float deltaTime)
        {
            played += deltaTime;
            if (isPlaying && !loop && played >= (clip != null ? clip.length : 1f)) isPlaying = false;
        }
    }

    public class Camera : Behaviour { }

    /// <summary>Animator stand-in: the states the start program names, triggers that lead to them,
    /// and animation events (a function called on the object's scripts when a state has played
    /// that long).</summary>
    public class Animator : Behaviour, ITicking
    {
        class State
        {
            public float length;
            public readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
        }

        readonly Dictionary<string, State> states = new Dictionary<string, State>();
        readonly Dictionary<string, string> transitions = new Dictionary<string, string>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public string defaultState;
        float stateTime;

        public string currentState { get; private set; }

        public void AddState(string state, float length)
        {
            states[state] = new State { length = length };
            if (currentState == null) currentState = defaultState = state;
        }

        public void AddTransition(string trigger, string toState) { transitions[trigger] = toState; }

        public void AddEvent(string state, float time, string function)
        {
            states[state].events.Add(new KeyValuePair<float, string>(time, function));
        }

        /// <summary>
        /// The value is only stored and nothing in this stub reads it, while in Unity parameters
        /// drive transitions and blend trees.
        /// </summary>
        public void SetFloat(string name, float value) { floats[name] = value; }

        /// <summary>
        /// A trigger with no matching transition is dropped here, and a known one switches state at
        /// once; in Unity a trigger stays set until a transition uses it.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (transitions.TryGetValue(name, out string to)) Enter(to);
        }

        /// <summary>
        /// The duration is ignored and the state changes at once, while Unity blends between the
        /// two states over that time.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Enter(stateName); }

        void Enter(string state)
        {
            currentState = state;
            stateTime = 0f;
        }

        void ITicking.Tick(float deltaTime)
        {
            if (currentState == null || !states.TryGetValue(currentState, out State state)) return;
            string playing = currentState;
            float before = stateTime;
            // Nothing here wraps stateTime by the state's length, so each event fires once per
            // entry into a state, while Unity fires them again on each loop of a looping clip.
            stateTime += deltaTime;
            foreach (KeyValuePair<float, string> e in state.events.ToList())
                if (e.Key > before && e.Key <= stateTime && currentState == playing)
                    gameObject.SendMessage(e.Value);
        }
    }

    /// <summary>Device stand-in: a vibration is a printed line.</summary>
    public static class Handheld
    {
        public static void Vibrate() { Engine.Out.WriteLine("(the phone vibrates)"); }
    }
}

namespace UnityEngine.AI
{
    /// <summary>NavMeshAgent stand-in: moves its transform straight toward the destination at a
    /// fixed speed while not stopped, up to its stopping distance.</summary>
    public class NavMeshAgent : Behaviour, ITicking
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;
        Vector3 target;
        bool hasPath;

        /// <summary>From SetDestination to the next frame, when the path is computed.</summary>
        public bool pathPending { get; private set; }

        /// <summary>
        /// This stub always returns true and plans no path, while Unity returns false when no
        /// destination can be set.
        /// </summary>
        public bool SetDestination(Vector3 position)
        {
            target = position;
            pathPending = true;
            return true;
        }

        /// <summary>0 until a path is computed; the agent stops once within stoppingDistance.</summary>
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }

        void ITicking.Tick(float deltaTime)
        {
            if (pathPending) { pathPending = false; hasPath = true; }
            if (!hasPath || isStopped || remainingDistance <= stoppingDistance) return;
            // The move is a straight line at constant speed, with no acceleration, no turning of
            // the transform and no regard for obstacles, unlike Unity's agent, which follows a
            // navmesh path.
            transform.position = Vector3.MoveTowards(transform.position, target, speed * deltaTime);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
