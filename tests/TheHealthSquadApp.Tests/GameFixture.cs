using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp;
using TheHealthSquadApp.GameLevel;
using TheHealthSquadApp.ScreenManagement;
using TheHealthSquadApp.StateManagement;
using TheHealthSquadApp.Stubs;
using Xunit;

namespace TheHealthSquadApp.Tests
{
    /// <summary>
    /// One game for all tests, started under Xvfb as Program starts it, with its saved state in a
    /// folder of its own. Frames are stepped by hand at the game's 30 updates a second.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromTicks(333333));

        public TheHealthSquadAppGame Game { get; private set; }

        public GameFixture()
        {
            string home = Path.Combine(Path.GetTempPath(), "healthsquad-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);

            Game = new TheHealthSquadAppGame();
            Game.Components.Add(new MouseTouchScreen(Game));
            Game.RunOneFrame();
            StartScreens = Screens.GetScreens();
        }

        /// <summary>
        /// The screens after the first frame.
        /// </summary>
        public GameScreen[] StartScreens { get; private set; }

        public ScreenManager Screens
        {
            get { return Game.Components.OfType<ScreenManager>().Single(); }
        }

        public GameScreen Top
        {
            get { return Screens.GetScreens().Last(); }
        }

        /// <summary>
        /// Updates and draws the screens, as the game loop does.
        /// </summary>
        public void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Screens.Update(Frame);
                Screens.Draw(Frame);
            }
        }

        /// <summary>
        /// A finger down and up at a point of the screen, a frame each.
        /// </summary>
        public void Tap(float x, float y)
        {
            MouseTouchScreen.Touch(1000 + tapCount, TouchLocationState.Pressed, new Vector2(x, y));
            Step();
            MouseTouchScreen.Touch(1000 + tapCount++, TouchLocationState.Released, new Vector2(x, y));
            Step();
        }
        int tapCount;

        /// <summary>
        /// Leaves only the given screens, freshly added, and lets them come on.
        /// </summary>
        public void Show(params GameScreen[] screens)
        {
            foreach (GameScreen screen in Screens.GetScreens())
                Screens.RemoveScreen(screen);
            foreach (GameScreen screen in screens)
                Screens.AddScreen(screen, PlayerIndex.One);
            Step(20);
        }

        public void Dispose()
        {
            Game.Dispose();
        }

        /// <summary>
        /// A level loaded from its file, as GameplayScreen loads it.
        /// </summary>
        public Level LoadLevel(int index)
        {
            Screens.Config.CurrentLevel = index;
            Level level = new Level(Screens);
            level.LoadContent();
            return level;
        }

        public static List<GameObject> Objects(Level level)
        {
            return (List<GameObject>)typeof(Level)
                .GetField("gameObjects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(level);
        }

        public static T Find<T>(Level level) where T : GameObject
        {
            return Objects(level).OfType<T>().First();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}
