/*
 * Sets up a fullscreen 800 by 480 landscape game with a target step of about 30 updates per second
 * and hands all screens to a ScreenManager component. At start it tries to restore saved screens
 * and falls back to a background and a main menu; on exit it saves the screen state.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheHealthSquadApp.ScreenManagement;
using TheHealthSquadApp.Screens;

namespace TheHealthSquadApp
{
    public class TheHealthSquadAppGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public TheHealthSquadAppGame()
        {
            // Content paths such as "Tiles/SolidWall/idle" are resolved under this folder.
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            graphics.IsFullScreen = true;

            // 333333 ticks of 100 ns each is 33.3333 ms, so about 30 updates per second.
            TargetElapsedTime = TimeSpan.FromTicks(333333);

            #region Init Graphics
            InitializeLandscapeGraphics();
            #endregion

            #region Start the game
            // Create the screen manager component.
            screenManager = new ScreenManager(this);
            Components.Add(screenManager);

            // If deserializing fails, GetScreens is not called; if it succeeds but yields no
            // screens, the default pair is still added.
            if (!screenManager.DeserializeState() || screenManager.GetScreens().Length == 0)
            {
                // Adds in the background and main menu screens
                screenManager.AddScreen(new BackgroundScreen(), null);
                screenManager.AddScreen(new MainMenuScreen(), null);
            }
            #endregion
        }

        /// <summary>
        /// This is called when the game should exit.
        /// </summary>
        protected override void OnExiting(Object sender, ExitingEventArgs args)
        {
            // Saved before the base exit handling runs, pairing with the DeserializeState call in
            // the constructor.
            screenManager.SerializeState();
            base.OnExiting(sender, args);
        }

        private void InitializePortraitGraphics()
        {
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 800;
        }

        private void InitializeLandscapeGraphics()
        {
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 480;
        }

        protected override void Draw(GameTime gameTime)
        {
            // Cleared before base.Draw, which draws the registered components such as the screen
            // manager.
            graphics.GraphicsDevice.Clear(Color.Black);
            // The real drawing happens inside the screen manager component.
            base.Draw(gameTime);
        }
    }
}
