using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Xna.Framework;
using TestGame01;
using TestGame01.objects;
using Xunit;

// The real-input tests share one X display, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HauteCuisineTests
{
    /// <summary>
    /// Runs each test in a child process of its own (one Game per process, MouseHandler is a
    /// singleton), in a fresh working directory, with the OpenAL stub of stubs/.
    /// </summary>
    static class Harness
    {
        static bool _isChild;

        static int Main(string[] args)
        {
            _isChild = true;
            try
            {
                Type type = typeof(Harness).Assembly.GetType(args[0]);
                MethodInfo test = type.GetMethod(args[1]);
                object[] values = test.GetParameters().Select((p, i) => Convert.ChangeType(args[i + 2], p.ParameterType)).ToArray();
                test.Invoke(Activator.CreateInstance(type), values);
                Environment.Exit(0);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
            }
            Environment.Exit(1);
            return 1;
        }

        /// <summary>
        /// In the test process: runs the calling test in a child and returns true. In the child:
        /// returns false, and the test goes on with its own body.
        /// </summary>
        public static bool InChild(object[] args = null, [CallerMemberName] string method = "")
        {
            if (_isChild) return false;
            string type = new StackTrace().GetFrame(1).GetMethod().DeclaringType.FullName;
            string dir = Directory.CreateTempSubdirectory("hautecuisine").FullName;
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { WorkingDirectory = dir, RedirectStandardError = true, RedirectStandardOutput = true };
            info.ArgumentList.Add(typeof(Harness).Assembly.Location);
            info.ArgumentList.Add(type);
            info.ArgumentList.Add(method);
            foreach (object arg in args ?? new object[0]) info.ArgumentList.Add(arg.ToString());
            info.Environment["ALSOFT_CONF"] = Path.Combine(RepoRoot(), "stubs", "alsoft.conf");
            using Process child = Process.Start(info);
            var err = child.StandardError.ReadToEndAsync();
            var output = child.StandardOutput.ReadToEndAsync();
            if (!child.WaitForExit(180000)) { child.Kill(true); Assert.Fail("timed out\n" + err.Result); }
            Assert.True(child.ExitCode == 0, err.Result + output.Result);
            return true;
        }

        static string RepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "HauteCuisine.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>A game as Program makes it, after its first frame (the intro is on).</summary>
        public static Game1 NewGame()
        {
            Game1 game = new Game1();
            // One Update a frame, however long a frame takes to draw here.
            game.IsFixedTimeStep = false;
            game.RunOneFrame();
            return game;
        }

        public static void Frames(Game1 game, int n)
        {
            for (int i = 0; i < n; i++) game.RunOneFrame();
        }

        /// <summary>A game past the intro, on the kitchen, for a player with this progress.</summary>
        public static Game1 Kitchen(int game1, int game2, int game3)
        {
            Game1 game = NewGame();
            game.startID_Screen();
            game.CurrentUser = new TestGame01.identification_screen.User("Tester", game1, game2, game3, 1000, 1000, 1000, 300, 300, 300, 0, 0, 0);
            game.KitchenTutorialDone = true;
            game.startKitchen(false);
            game.RunOneFrame();
            return game;
        }

        /// <summary>
        /// Clicks a tutorial's weiter button as often as it has steps, a while apart; the tutorial
        /// stays on layer 4 until the last click.
        /// </summary>
        public static void StepThrough(Game1 game, Object2D weiter, int steps)
        {
            for (int step = 1; step < steps; step++)
            {
                weiter.handleLeftClick();
                Frames(game, 70);
                Assert.NotNull(game.StageLayer[4]);
            }
            weiter.handleLeftClick();
        }

        public static T Find<T>(Stage stage) where T : Object2D
        {
            return stage.Drawable2Ds.OfType<T>().First();
        }

        public static Object2D Textured(Stage stage, string asset)
        {
            return stage.Drawable2Ds.FirstOrDefault(o => o.FrontTexture.Name == asset);
        }

        /// <summary>
        /// Runs the game's own loop (which reads the real devices) while the script drives X input
        /// through xdotool; the loop ends when done holds, when the game exits, or after a minute.
        /// </summary>
        /// <returns>true when the game ended by itself</returns>
        public static bool RunWithInput(Game1 game, Action script, Func<bool> done)
        {
            var loop = new Driver(game, done);
            game.Components.Add(loop);
            new Thread(() => { Thread.Sleep(1000); Xdo("search --onlyvisible --name . windowfocus --sync"); script(); loop.ScriptDone = true; }) { IsBackground = true }.Start();
            game.Run();
            return !loop.Ended;
        }

        /// <summary>One xdotool command, such as "keydown a".</summary>
        public static void Xdo(string args)
        {
            using Process p = Process.Start("xdotool", args);
            p.WaitForExit();
            Thread.Sleep(150);
        }

        /// <summary>A key held across a few frames, so that the game's poll sees it.</summary>
        public static void Key(string key)
        {
            Xdo("keydown " + key);
            Xdo("keyup " + key);
        }

        class Driver : GameComponent
        {
            readonly Func<bool> _done;
            readonly DateTime _end = DateTime.Now.AddMinutes(1);
            public volatile bool ScriptDone;
            public bool Ended;
            public Driver(Game game, Func<bool> done) : base(game) { _done = done; }
            public override void Update(GameTime gameTime)
            {
                if ((ScriptDone && _done()) || DateTime.Now > _end) { Ended = true; Game.Exit(); }
            }
        }
    }
}
