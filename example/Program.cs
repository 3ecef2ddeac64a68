// The start: a console program that plays the engine's part. It registers each scene's builder, loads
// the menu and turns typed lines into taps, waits, keys, presses, contacts and a print of the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Main routes all engine output through a logger that folds repeated lines. It then starts
        /// the host and feeds it one typed line at a time. It stops at end of input, or once
        /// Application.Quit has set Engine.Quit.
        /// </summary>
        public static void Main()
        {
            // Both the logger and Flush read and write these two locals: the last printed text and
            // how many identical lines came after it.
            string last = null;
            int repeats = 0;
            // Flush prints the number of lines it held back and then forgets the last text. For
            // example, if a script logs "x" on each of 50 frames, the output is "x" and then "(and
            // 49 more times)".
            void Flush()
            {
                if (repeats > 0) Console.WriteLine($"  (and {repeats} more times)");
                last = null;
                repeats = 0;
            }
            // The logger is replaced before Host.Start, so messages from building scene 0 and from
            // its Awake calls are folded too. Debug.Log also ends up here.
            Engine.Log = text =>
            {
                if (text == last) repeats++;
                else
                {
                    Flush();
                    Console.WriteLine(last = text);
                }
            };
            // With RealTime on, Engine.Frame sleeps to keep one frame per 0.02 s of clock time, so
            // "wait 2" takes about two real seconds.
            Engine.RealTime = true;
            Host.Start();
            string line;
            // Quit is tested before reading, so no further line is read after the game quits.
            while (!Engine.Quit && (line = Console.ReadLine()) != null)
            {
                Host.Run(line);
                // Flushing after each command keeps a repeat count with the command that caused
                // it.
                Flush();
            }
        }
    }

    /// <summary>A button: a tap on it calls the method on the scripts of its target.</summary>
    public class ButtonTarget : MonoBehaviour
    {
        public GameObject target;
    }

    public static class Host
    {
        /// <summary>
        /// Parsing with the invariant culture means "0.5" reads the same whatever the machine's
        /// locale is.
        /// </summary>
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// Register must run before Load(0), because Load logs "not in the build" and returns for
        /// an index that has no builder.
        /// </summary>
        public static void Start()
        {
            Engine.Reset();
            Scenes.Register();
            Engine.Load(0);
        }

        public static void Run(string line)
        {
            // Empty entries are dropped, so extra spaces are harmless. A blank line gives an empty
            // array, whose first word is null, and nothing happens.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float x = 0, y = 0;
            // The scene index is saved so that a change made during this command can be detected
            // afterwards.
            int level = Application.loadedLevel;
            // Each case checks the word count and parses its arguments. If any check fails, the
            // line falls to default and is logged as unknown: for example "wait abc" or "tap Yes".
            switch (w.FirstOrDefault())
            {
                case null:
                    break;
                case "tap" when w.Length == 3:
                    Tap(w[1], w[2]);
                    break;
                // This runs round(x / 0.02) frames, so "wait 1.5" runs 75 frames, fewer if the
                // game quits first.
                case "wait" when w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, Invariant, out x):
                    Engine.Run(x);
                    break;
                // The key is held for the single frame run next. Frame ends with Input.Clear, so
                // GetKeyUp is true only during that frame.
                case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
                    Engine.KeyUp(key);
                    Engine.Frame();
                    break;
                // Press sets the pointer position and the button-down flag for the next frame
                // only.
                case "press" when w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, Invariant, out x)
                                  && float.TryParse(w[2], NumberStyles.Float, Invariant, out y):
                    Engine.Press(x, y);
                    Engine.Frame();
                    break;
                case "release" when w.Length == 1:
                    Engine.Release();
                    Engine.Frame();
                    break;
                case "touch" when w.Length == 3:
                    Touch(w[1], w[2]);
                    break;
                case "show" when w.Length == 1:
                    Show();
                    break;
                default:
                    Engine.Log($"unknown line: {line}");
                    break;
            }
            // A new scene gets its first frame, so that its scripts have started when it is shown.
            if (Application.loadedLevel != level) Engine.Frame();
        }

        /// <summary>
        /// If nothing is found, a line is logged and the empty result is still returned, so callers
        /// must test it.
        /// </summary>
        static GameObject Find(string name)
        {
            GameObject o = GameObject.Find(name);
            if (!o) Engine.Log($"no active object {name}");
            return o;
        }

        /// <summary>
        /// Tap calls the public method on the named object's scripts and, if it has a ButtonTarget
        /// with a target, on the target's scripts too. It logs only when neither object had it,
        /// then runs one frame.
        /// </summary>
        static void Tap(string name, string method)
        {
            GameObject o = Find(name);
            if (!o) return;
            GameObject target = o.GetComponent<ButtonTarget>()?.target;
            if (Engine.Send(o, method, true) + (target ? Engine.Send(target, method, true) : 0) == 0)
                Engine.Log($"{name} has no {method}");
            Engine.Frame();
        }

        /// <summary>
        /// Both objects must be found before the contact is sent. Contact picks trigger or
        /// collision messages from the two colliders.
        /// </summary>
        static void Touch(string a, string b)
        {
            GameObject first = Find(a), second = Find(b);
            if (!first || !second) return;
            Engine.Contact(first, second);
            Engine.Frame();
        }

        /// <summary>
        /// Show logs the scene, screen size and time scale, then each active object in creation
        /// order. Each entry carries its text, its fill to two decimals and its position.
        /// </summary>
        static void Show()
        {
            Engine.Log($"scene {Application.loadedLevel}, screen {Screen.width}x{Screen.height}, time scale {Time.timeScale}");
            foreach (GameObject o in Engine.Objects)
            {
                Text text = o.GetComponent<Text>();
                Image image = o.GetComponent<Image>();
                Engine.Log($"  {o.name}{(text ? $" \"{text.text}\"" : "")}{(image ? string.Format(Invariant, " fill {0:0.00}", image.fillAmount) : "")} at {o.transform.position}");
            }
        }
    }
}
