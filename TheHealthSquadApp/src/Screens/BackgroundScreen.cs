using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.Screens
{
    /// <summary>
    /// The background screen sits behind all the other menu screens.
    /// It draws a background image that remains fixed in place regardless
    /// of whatever transitions the screens on top of it may be doing.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// A private ContentManager lets this screen release only its own assets in UnloadContent,
        /// leaving content loaded by other managers alone.
        /// </summary>
        ContentManager content;
        Texture2D backgroundTexture;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Loads graphics content for this screen.
        /// </summary>
        public override void LoadContent()
        {
            // The manager is created only once, so a repeated LoadContent reuses it instead of
            // making a second one.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("Backgrounds/MenuBackground");
        }


        /// <summary>
        /// Unloads graphics content for this screen.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }

        #endregion


        #region Update and Draw

        /// <summary>
        /// Handles input for the background screen.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // Back button detection
            if (input.IsNewButtonPress(Buttons.Back,
                ControllingPlayer, out playerIndex))
            {
                ExitScreen();
            }
        }


        /// <summary>
        /// Updates the background screen. Unlike most screens, this should not
        /// transition off even if it is covered by another screen: it is supposed
        /// to be covered, after all! This overload forces the covered parameter
        /// to false in order to ensure the background remains visible at all times.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Focus is still passed through unchanged; only the covered flag is overridden.
            base.Update(gameTime, otherScreenHasFocus, false);
        }


        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // The texture is stretched over the whole viewport, ignoring its own aspect ratio.
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            spriteBatch.Begin();
            // Each colour channel is scaled by TransitionAlpha while the colour stays opaque, so
            // the image fades through black rather than turning see-through.
            spriteBatch.Draw(backgroundTexture, fullscreen,
                new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            spriteBatch.End();
        }

        #endregion
    }
}
