using System.IO;
using System.Linq;
using RallyHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in, PlayerPrefs and the plug-ins are static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rally.Tests
{
    /// <summary>The host with its output kept, started on the main menu with a new profile.</summary>
    public class Game
    {
        readonly StringWriter output = new StringWriter();
        public readonly Host host;

        public Game()
        {
            host = new Host(output);
            host.Start("main_menu");
        }

        /// <summary>Runs the commands and gives what they printed.</summary>
        public string Run(params string[] commands)
        {
            var start = output.GetStringBuilder().Length;
            foreach (var command in commands) host.Execute(command);
            var printed = output.ToString().Substring(start);
            Assert.DoesNotContain("error:", printed);
            return printed;
        }

        public T Script<T>() where T : MonoBehaviour { return host.Script<T>(); }
        public GameObject Find(string name) { return host.Find(name); }
        public string Text(string name) { return Find(name).GetComponent<Text>().text; }
        public string Sprite(string name) { return Find(name).GetComponent<Image>().sprite?.name; }
        public bool Active(string name) { return Find(name).activeInHierarchy; }
        public string Pref(string key) { return Host.Pref(key); }
        public string Log { get { return output.ToString(); } }
    }
}
