/*
 * Base for the xunit game tests. Each test gets a fresh instance whose constructor sends Console
 * output into a buffer, deletes saved preferences, sets the locale to English and resets static
 * game flags, and Dispose restores the console. Tests then drive the host through scene starts,
 * text commands, waits and single frames, and check scene names, objects and the captured log. The
 * assembly attribute runs tests one at a time because they share this static state and the
 * redirected Console.
 */
using System;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts scenes through the host and reads what the game printed.</summary>
    public abstract class GameTest : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter log = new StringWriter();

        protected GameTest()
        {
            Console.SetOut(log);
            PlayerPrefs.DeleteAll();
            Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
            C_Scene3Controll._win = false;
            C_Scene3Controll.mv_need_suit = 44;
            HelloweenRunLevel.IS_PAUSE = HelloweenRunLevel.GLOBAL_SCROLLING = false;
        }

        public void Dispose() { Console.SetOut(console); }

        protected string Log { get { return log.ToString(); } }

        protected void ClearLog() { log.GetStringBuilder().Clear(); }

        protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

        protected static void Start(string scene) { Host.Start(scene); }

        protected static void Run(params string[] commands)
        {
            foreach (string command in commands) Host.Run(command);
        }

        protected static void Wait(float seconds) { Host.Wait(seconds); }

        protected static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Engine.Frame(Host.FrameTime);
        }

        protected static bool WaitFor(Func<bool> condition, float seconds)
        {
            // Steps at most seconds / FrameTime frames and stops early once the condition holds;
            // the result is the condition checked once more after the loop, so a timeout gives
            // false.
            for (int i = 0; i < seconds / Host.FrameTime && !condition(); i++) Engine.Frame(Host.FrameTime);
            return condition();
        }

        protected static GameObject Obj(string name) { return GameObject.Find(name); }

        protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

        protected static void TapAt(Vector3 world) { Host.TapAt(world); }
    }
}
