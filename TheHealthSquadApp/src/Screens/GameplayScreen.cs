#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.GameControls;
using TheHealthSquadApp.GameLevel;
using TheHealthSquadApp.ScreenManagement;
#endregion

namespace TheHealthSquadApp.Screens
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        SpriteFont gameFont;

        ControlDevice control;


        private GameplayInput playerInput = new GameplayInput();
        Level level;
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            gameFont = content.Load<SpriteFont>("gamefont");

            // The ButtonsControl default stays in place when PrefferedControl matches no case, so
            // control is never null after this.
            control = new ButtonsControl(ScreenManager);

            switch (ScreenManager.Config.PrefferedControl)
            {
                case ControlDeviceType.buttons:
                    control = new ButtonsControl(ScreenManager);
                    break;
            }

            control.LoadContent();

            // The level is loaded after the control because HandleInput and Update use both of
            // them.
            level = new Level(ScreenManager); 
            level.LoadContent();

            // once the load has finished, we use ResetElapsedTime to tell the game's
            // timing mechanism that we have just finished a very long frame, and that
            // it should not try to catch up.
            ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        /// Clean up the resources that were loaded for the game.
        /// </summary>
        public override void UnloadContent()
        {
            control.UnloadContent();
            content.Unload();
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Handles user input.
        /// </summary>
        /// <remarks>
        /// This method checks user input for pausing the game
        /// checks control input.
        /// </remarks>
        /// <param name="input">Input states</param>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // ControllingPlayer.Value throws when no controlling player is set; this screen
            // requires one.
            int playerIndex = (int)ControllingPlayer.Value;

            if (input.IsPauseGame(ControllingPlayer))
            {
                // Opening the pause screen takes focus away, so on the next Update IsActive is
                // false and the level is paused.
                ScreenManager.AddScreen(new GamePauseScreen(), ControllingPlayer);
            } 
            else
            {
                // Input goes only to the active character, so switching characters sends the next
                // touches to a different GameplayInput.
                control.HandleInput(input, level.ActiveCharacter.PlayerInput);
            }
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the state of the game. This method checks every frame whether
        /// the game is active. If so, it updates the game control and the Level,
        /// otherwise it pauses the Level.
        /// </summary>
        /// <param name="gameTime">Time passed since the last call to Update</param>
        /// <param name="otherScreenHasFocus">
        /// True is the game loses focus (another screen covers
        /// it, for pause screen ot another)
        /// </param>
        /// <param name="coveredByOtherScreen">Screen the game covered</param>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update control and the Level if the game is active, pause the Level otherwise
            if (IsActive)
            {
                // GamePaused is set every frame from IsActive, so the level resumes by itself once
                // the popup or pause screen closes.
                level.GamePaused = false;
                // The control is updated before the level so that button positions and input are
                // current when the level reads them.
                control.Update(gameTime);
                level.Update(gameTime);
            }
            else level.GamePaused = true;
        }

        /// <summary>
        /// Draws the gameplay screen, the Level and the control.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            level.Draw(gameTime);
            // The control is drawn after the level so the buttons appear on top of the game world.
            control.Draw(gameTime);

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }
        #endregion
    }
}
