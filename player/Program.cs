/*
 * Drives the game from typed text. Main builds a Game, whose Start resets the engine, loads the
 * Data assets beside the executable, registers the code-built scenes, loads LaunchScene and runs
 * half a second of frames. Each console line then goes through Run, which sends Engine.Out into a
 * buffer while Execute parses a verb. The verb acts on a picked object, presses a key, advances
 * time, describes the scene or quits. Tap, hold and release find their target with Pick, which
 * searches Engine.DrawOrder by hierarchy path or by a button's visible text or sprite, then run
 * InputFrames fixed steps before the next command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FishingPlayer
{
    /// <summary>The Unity player's part: loads the data assets, registers the scenes built in code,
    /// starts LaunchScene, runs frames at a fixed step and takes a user's typed commands.</summary>
    public class Game
    {
        /// <summary>
        /// Number of fixed steps run after every tap, hold, release or key command, so handlers can
        /// react before the next one. RunSeconds(InputFrames * FixedStep) turns it back into
        /// frames: 6 * step / step rounds to 6.
        /// </summary>
        public const float InputFrames = 6;
        /// <summary>
        /// Set only by the quit command; Main stops reading input once it is true.
        /// </summary>
        public bool Quitted { get; private set; }

        /// <summary>Starts the game as the player does at launch and runs it until the first scene
        /// has loaded the main menu.</summary>
        public void Start()
        {
            // Engine state is reset before assets load, and scenes are registered before
            // LaunchScene is requested by name.
            Engine.Reset();
            Assets.Load(Path.Combine(AppContext.BaseDirectory, "Data"));
            Scenes.Register();
            Engine.LoadFirstScene("LaunchScene");
            // Half a second of frames lets LaunchScene get as far as loading the main menu before
            // the first command is read.
            RunSeconds(0.5f);
        }

        public static void RunSeconds(float seconds)
        {
            // Rounds to the nearest whole step and runs at least one frame. With a step of 0.02,
            // 0.5 s gives 25 frames, and 0.001 s, zero or a negative time gives 1.
            int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FixedStep));
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        /// <summary>Carries out one typed command and returns what it prints, with what the device,
        /// ad and store stand-ins printed meanwhile.</summary>
        public string Run(string line)
        {
            // Output is captured per command and the previous writer is put back in finally, even
            // when Execute throws, so text the game prints during the command's frames comes back
            // with the reply.
            TextWriter before = Engine.Out;
            StringWriter printed = new StringWriter();
            Engine.Out = printed;
            try
            {
                string said = Execute(line);
                // Printed text comes before the reply; trimming makes a command that printed
                // nothing return an empty string, which Main skips.
                return (printed.ToString() + said).Trim();
            }
            finally
            {
                Engine.Out = before;
            }
        }

        string Execute(string line)
        {
            // Blank lines and lines starting with # do nothing and run no frames.
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return string.Empty;
            // The verb is the first space-separated word, matched case-insensitively; the argument
            // is the rest of the line, spaces kept, so "tap Play Button#2" gives arg "Play
            // Button#2".
            string verb = line.Split(' ')[0].ToLowerInvariant();
            string arg = line.Length > verb.Length ? line.Substring(verb.Length).Trim() : string.Empty;
            switch (verb)
            {
                case "tap":
                    return Input(arg, Tap);
                case "hold":
                    return Input(arg, go => Pointer(go, true));
                case "release":
                    return Input(arg, go => Pointer(go, false));
                case "key":
                    // Key names parse case-insensitively against KeyCode; an unknown name returns
                    // a message and runs no frames.
                    if (!Enum.TryParse(arg, true, out KeyCode key)) return "no key " + arg;
                    UnityEngine.Input.PressKey(key);
                    RunSeconds(InputFrames * Engine.FixedStep);
                    return string.Empty;
                case "wait":
                    // The invariant culture makes "1.5" parse the same on every machine locale.
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "wait takes seconds";
                    RunSeconds(seconds);
                    return string.Empty;
                case "show":
                    return Show();
                case "quit":
                    // The engine is told to quit before the flag is set; Main reads Quitted only
                    // after printing "bye".
                    Engine.Quit();
                    Quitted = true;
                    return "bye";
                default:
                    // Any unknown verb returns this usage line.
                    return "commands: tap NAME[#k], hold NAME, release NAME, key K, wait SECONDS, show, quit";
            }
        }

        /// <summary>
        /// Shared path of tap, hold and release. When Pick fails, its error is returned and no
        /// frames run; when the action itself reports a problem, the frames still run.
        /// </summary>
        string Input(string arg, Func<GameObject, string> act)
        {
            GameObject go = Pick(arg, out string error);
            if (go == null) return error;
            string said = act(go);
            RunSeconds(InputFrames * Engine.FixedStep);
            return said;
        }

        /// <summary>The active object a touch at this name or path reaches: the topmost drawn, or the
        /// k-th (from the bottom) with #k.</summary>
        public static GameObject Pick(string arg, out string error)
        {
            error = null;
            int k = 0;
            // A trailing #k picks the k-th match, but only when # is not the first character and k
            // parses as an int; otherwise # stays part of the name. "Fish#2" gives arg Fish and k
            // 2.
            int hash = arg.LastIndexOf('#');
            if (hash > 0 && int.TryParse(arg.Substring(hash + 1), out k)) arg = arg.Substring(0, hash).Trim();
            // The list keeps draw order, bottom first, so the last entry is the one drawn on top.
            List<GameObject> matches = Engine.DrawOrder().Where(g => g.activeInHierarchy && (Matches(g, arg) || Shows(g, arg))).ToList();
            if (matches.Count == 0) { error = "nothing active named " + arg; return null; }
            if (k > matches.Count) { error = "only " + matches.Count + " active named " + arg; return null; }
            // With three matches, #1 picks the bottom one and #3 the top one, #4 is an error, and
            // no suffix (or k of zero or less) picks matches[2].
            return k > 0 ? matches[k - 1] : matches[matches.Count - 1];
        }

        /// <summary>
        /// Compares the path from its end against the object and then its ancestors.
        /// "Shop(Panel)/ShopBackButton" matches any ShopBackButton whose parent is Shop(Panel),
        /// anywhere in the tree, and a bare name matches any object of that name. Running out of
        /// parents before the path is used up fails.
        /// </summary>
        static bool Matches(GameObject go, string path)
        {
            string[] parts = path.Split('/');
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != parts[i]) return false;
                t = t.parent;
            }
            return true;
        }

        /// <summary>A button whose label or picture shows the text: a user taps what they see.</summary>
        static bool Shows(GameObject go, string text)
        {
            Image picture = go.GetComponent<Image>();
            // Only objects with a Button qualify. The text may be any enabled Text on it or under
            // it, or its Image sprite's name, either exact or followed by " (", so a sprite named
            // "Rod (1)" answers to "Rod".
            return go.GetComponent<Button>() != null && (go.GetComponentsInChildren<Text>().Any(t => t.enabled && t.text == text)
                || picture != null && picture.sprite != null && (picture.sprite.name == text || picture.sprite.name.StartsWith(text + " (")));
        }

        static string Tap(GameObject go)
        {
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                // A Button is clicked only when both the component and its interactable flag allow
                // it, as for a user. Objects without a Button get the OnMouseDown message instead.
                if (!button.enabled || !button.interactable) return go.name + " is not interactable";
                button.onClick.Invoke();
                return string.Empty;
            }
            go.SendMessage("OnMouseDown");
            return string.Empty;
        }

        static string Pointer(GameObject go, bool down)
        {
            EventTrigger trigger = go.GetComponent<EventTrigger>();
            if (trigger == null) return go.name + " takes no hold";
            (down ? trigger.pointerDown : trigger.pointerUp).Invoke();
            return string.Empty;
        }

        /// <summary>What a player would see: every active object that shows something.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            // Scenes come first, then objects in draw order, each indented two spaces per
            // ancestor; objects Describe has nothing to say about are left out.
            sb.AppendLine("scenes: " + string.Join(", ", Engine.LoadedSceneNames()));
            foreach (GameObject go in Engine.DrawOrder())
            {
                if (!go.activeInHierarchy) continue;
                string what = Describe(go);
                if (what.Length == 0) continue;
                int depth = 0;
                for (Transform t = go.transform.parent; t != null; t = t.parent) depth++;
                sb.Append(' ', depth * 2).Append(go.name).Append(what).AppendLine();
            }
            // The last GUI label is added at the end, since it belongs to no object in the list.
            if (GUI.lastLabel != null) sb.AppendLine("label: " + GUI.lastLabel);
            return sb.ToString().TrimEnd();
        }

        static string Describe(GameObject go)
        {
            StringBuilder sb = new StringBuilder();
            // Appends one fragment per component in component order. The first matching case wins,
            // so a disabled Text, or an Image without a sprite, adds nothing.
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text t when t.enabled:
                        sb.Append(" \"").Append(t.text.Replace("\n", "\\n")).Append('"');
                        break;
                    case Slider s:
                        sb.AppendFormat(CultureInfo.InvariantCulture, " [slider {0:0.##} of {1:0.##}..{2:0.##}]", s.value, s.minValue, s.maxValue);
                        break;
                    case Image i when i.enabled && i.sprite != null:
                        sb.Append(" [picture ").Append(i.sprite != null ? i.sprite.name : "none");
                        // The colour is listed only when it differs from opaque white, so tinted
                        // or faded pictures stand out.
                        if (i.color.r != 1f || i.color.g != 1f || i.color.b != 1f || i.color.a != 1f) sb.Append(", ").Append(i.color);
                        sb.Append(']');
                        break;
                    case Button b:
                        sb.Append(b.interactable ? " [button]" : " [button, not interactable]");
                        break;
                    case EventTrigger _:
                        sb.Append(" [hold/release]");
                        break;
                    case AudioSource a when a.isPlaying:
                        sb.AppendFormat(CultureInfo.InvariantCulture, " [playing, volume {0:0.##}]", a.volume);
                        break;
                    case Animator an when an.currentState != null:
                        sb.Append(" [animation ").Append(an.currentState).Append(']');
                        break;
                    case NavMeshAgent _:
                    case Camera _:
                        // Agents and cameras report only their world position.
                        sb.Append(" at ").Append(go.transform.position);
                        break;
                    case Renderer r when r.sharedMaterial != null && r.sharedMaterial.mainTexture != null:
                        sb.Append(" [texture ").Append(r.sharedMaterial.mainTexture.name);
                        Vector2 offset = r.sharedMaterial.mainTextureOffset;
                        // The texture offset is printed only when it is not zero.
                        if (offset.x != 0f || offset.y != 0f) sb.AppendFormat(CultureInfo.InvariantCulture, ", offset ({0:0.##}, {1:0.##})", offset.x, offset.y);
                        sb.Append(']');
                        break;
                }
            }
            return sb.ToString();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            Game game = new Game();
            game.Start();
            Console.WriteLine("Fishing game started. Type a command (tap NAME, hold NAME, release NAME, key K, wait SECONDS, show, quit).");
            string line;
            while (!game.Quitted && (line = Console.ReadLine()) != null)
            {
                // Echoes each real command with "> " so the transcript shows input next to output
                // when input is piped.
                if (line.Trim().Length > 0 && !line.Trim().StartsWith("#")) Console.WriteLine("> " + line.Trim());
                string said = game.Run(line);
                if (said.Length > 0) Console.WriteLine(said);
            }
            // At end of input, quit is still run so the engine is shut down the same way as by the
            // command.
            if (!game.Quitted) game.Run("quit");
            return 0;
        }
    }
}
