using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RallyHost
{
    /// <summary>
    /// Unity's part: runs the game's scripts on the engine stand-in and takes typed commands
    /// (button presses, frames, triggers, selections) as a player would give them.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Fixed step for each simulated frame, so 50 frames make one second of game time; frames
        /// without a second argument also use it.
        /// </summary>
        public const float FrameSeconds = 0.02f;
        /// <summary>
        /// The assembly holding the game's scripts, reached through one of its types; Call looks
        /// script names up here first.
        /// </summary>
        static readonly Assembly game = typeof(mainMenu_script).Assembly;
        readonly TextWriter output;

        public Host(TextWriter output)
        {
            this.output = output;
            // Logs and exceptions go to the same writer as command results, so one transcript
            // shows all of them; scenes are registered before Start or a load command can ask for
            // one.
            Debug.output = line => output.WriteLine("log: " + line);
            Debug.exceptionOutput = Error;
            Scenes.RegisterAll();
        }

        /// <summary>A new profile (nothing saved, signed out), then the scene.</summary>
        public void Start(string scene)
        {
            // Deletes every saved value and signs out so each run starts as a first launch, and
            // restores the normal time scale so no earlier pause carries over.
            PlayerPrefs.DeleteAll();
            EasyMobile.GameServices.SignOutForTest();
            Time.timeScale = 1f;
            Load(scene);
        }

        void Load(string scene)
        {
            // Removing before adding keeps exactly one Loaded handler however often Load runs, so
            // each scene load is printed once.
            PlayerLoop.SceneLoaded -= Loaded;
            PlayerLoop.SceneLoaded += Loaded;
            PlayerLoop.LoadSceneNow(scene);
            PlayerLoop.Frame(FrameSeconds);
        }

        /// <summary>
        /// Set by Loaded; Frame clears it before a step and checks it after, to see whether the
        /// game loaded a scene during that step.
        /// </summary>
        bool sceneLoaded;

        void Loaded(string scene)
        {
            output.WriteLine("scene: " + scene);
            sceneLoaded = true;
        }

        /// <summary>One frame; when the game loaded a scene in it, one more so that the new scene has started.</summary>
        void Frame()
        {
            sceneLoaded = false;
            PlayerLoop.Frame(FrameSeconds);
            if (sceneLoaded) PlayerLoop.Frame(FrameSeconds);
        }

        public void Execute(string line)
        {
            // Splits off the first word as the command and keeps the rest, trimmed, as its
            // argument; a bare "frames" gives an empty argument.
            var words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "frames": Frames(rest); break;
                    case "trigger": Trigger(rest); break;
                    case "select": Select(rest); break;
                    case "type": Type(rest); break;
                    case "show": Show(rest); break;
                    case "pref": output.WriteLine(rest + " = " + Pref(rest)); break;
                    case "load":
                        // Unknown scene names are reported instead of loaded, so one wrong name
                        // does not stop the run.
                        if (!PlayerLoop.HasScene(rest)) { output.WriteLine("no scene " + rest); break; }
                        Load(rest);
                        break;
                    // Any other first word is taken as Script.method, a button press.
                    default: Call(words[0], rest); break;
                }
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                // Reflection wraps exceptions thrown by a called game method in
                // TargetInvocationException; the loop above unwraps them so the game's own message
                // is printed, and the host goes on with the next command.
                Error(e);
            }
        }

        void Error(Exception e)
        {
            output.WriteLine("error: " + e.Message);
            // With HOST_TRACE set to any value, also prints the inner exception (or the exception
            // itself) with its stack trace.
            if (Environment.GetEnvironmentVariable("HOST_TRACE") != null) output.WriteLine(e.InnerException ?? e);
        }

        void Frames(string args)
        {
            var parts = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // For example "frames 50 0.1" runs 50 frames of 0.1 s each; the seconds parse with the
            // invariant culture, so a dot is the decimal mark on any machine.
            int count = parts.Length > 0 ? int.Parse(parts[0]) : 1;
            float seconds = parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : FrameSeconds;
            PlayerLoop.Frames(count, seconds);
        }

        /// <summary>The Player enters the trigger of that object.</summary>
        void Trigger(string name)
        {
            // Only active objects are found by name; the collider sent is that of the object
            // tagged Player, as if the car drove into the target.
            var target = GameObject.Find(name);
            if (target == null) { output.WriteLine("no active object " + name); return; }
            var player = GameObject.FindGameObjectWithTag("Player");
            target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            Frame();
        }

        void Select(string name)
        {
            var target = GameObject.Find(name);
            if (target == null) { output.WriteLine("no active object " + name); return; }
            EventSystem.current.currentSelectedGameObject = target;
        }

        /// <summary>Types into an input field: type &lt;object&gt; &lt;text&gt;.</summary>
        void Type(string args)
        {
            var parts = args.Split(new[] { ' ' }, 2);
            var field = GameObject.Find(parts[0])?.GetComponent<InputField>();
            if (field == null) { output.WriteLine("no active input field " + parts[0]); return; }
            // For example "type nomeInput Ace Driver" sets the text to "Ace Driver"; with no text
            // the field is emptied.
            field.text = parts.Length > 1 ? parts[1] : "";
        }

        /// <summary>A button press: a public method of the scene's instance of that script, then one frame.</summary>
        void Call(string command, string args)
        {
            // The command must read Script.method with a non-empty script name; a dot at the start
            // or no dot leaves type null.
            int dot = command.IndexOf('.');
            var type = dot > 0 ? game.GetType(command.Substring(0, dot)) ?? typeof(GameObject).Assembly.GetType(command.Substring(0, dot)) : null;
            if (type == null) { output.WriteLine("unknown command or script: " + command); return; }
            // Takes the first instance found, inactive objects included, so a button on a hidden
            // panel can still be pressed.
            var script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true).FirstOrDefault(type.IsInstanceOfType);
            if (script == null) { output.WriteLine("no " + type.Name + " in this scene"); return; }
            var values = args.Length == 0 ? new string[0] : args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // The method is chosen by name and by the number of words given, so overloads are told
            // apart only by their parameter count.
            var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == command.Substring(dot + 1) && m.GetParameters().Length == values.Length);
            if (method == null) { output.WriteLine("no method " + command + " taking " + values.Length + " argument(s)"); return; }
            // Each word is converted to its parameter's type with the invariant culture: for an
            // int parameter "3" becomes 3, and for a float "0.5" becomes 0.5.
            var arguments = method.GetParameters().Select((p, i) => Convert.ChangeType(values[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            var result = method.Invoke(script, arguments);
            if (method.ReturnType != typeof(void)) output.WriteLine("= " + result);
            Frame();
        }

        /// <summary>Active objects whose name holds the filter, with their text, sprite, colour or button state.</summary>
        void Show(string filter)
        {
            foreach (var go in UnityEngine.Object.FindObjectsOfType<GameObject>(false))
            {
                // Case-insensitive substring match; an empty filter lists every active object.
                if (filter.Length > 0 && go.name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) < 0) continue;
                output.WriteLine("  " + Describe(go));
            }
        }

        public static string Describe(GameObject go)
        {
            var line = new StringBuilder(go.name);
            var text = go.GetComponent<Text>();
            // Line breaks in the text are written as \n so each object stays on one output line.
            if (text != null) line.Append(": \"" + text.text.Replace("\n", "\\n") + "\"");
            var image = go.GetComponent<Image>();
            if (image != null && image.sprite != null) line.Append(" [" + image.sprite.name + "]");
            if (image != null && !image.enabled) line.Append(" (hidden)");
            // The colour comes from the Text when there is one, otherwise from the Image; white is
            // left out, as is a white normal colour on buttons.
            var graphic = (Graphic)text ?? image;
            if (graphic != null && graphic.color != Color.white) line.Append(" color=" + graphic.color);
            var button = go.GetComponent<Button>();
            if (button != null && button.colors.normalColor != Color.white) line.Append(" normalColor=" + button.colors.normalColor);
            if (button != null && !button.interactable) line.Append(" (disabled)");
            return line.ToString();
        }

        /// <summary>A saved value as the game stores it; arrays as a list.</summary>
        public static string Pref(string key)
        {
            // The int and float reads use int.MinValue and NaN as defaults, to tell which type the
            // key holds before falling back to the string.
            if (!PlayerPrefs.HasKey(key)) return "(none)";
            int i = PlayerPrefs.GetInt(key, int.MinValue);
            if (i != int.MinValue) return i.ToString();
            float f = PlayerPrefs.GetFloat(key, float.NaN);
            if (!float.IsNaN(f)) return f.ToString(CultureInfo.InvariantCulture);
            string s = PlayerPrefs.GetString(key, "");
            int colon = s.IndexOf(':');
            // A string with an integer before its first colon is shown as a list of what follows
            // it, each separator character turned into a comma and a space.
            if (colon > 0 && int.TryParse(s.Substring(0, colon), out _)) return "[" + s.Substring(colon + 1).Replace("\u001f", ", ") + "]";
            return s;
        }

        /// <summary>The scene's instance of a script, inactive or not.</summary>
        public T Script<T>() where T : MonoBehaviour
        {
            return UnityEngine.Object.FindObjectsOfType<T>(true).FirstOrDefault();
        }

        /// <summary>A scene object by name, inactive or not.</summary>
        public GameObject Find(string name)
        {
            // Unlike the command lookups, which see only active objects, this finds inactive ones
            // too and needs the exact name.
            return UnityEngine.Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(g => g.name == name);
        }
    }
}
