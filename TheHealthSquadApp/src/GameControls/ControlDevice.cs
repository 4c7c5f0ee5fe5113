/*
 * Serves as a base class for game input devices. The constructor stores the ScreenManager, and
 * LoadContent later uses its game's services to create a content manager. Each HandleInput call
 * stores the given GameplayInput, copies its ControlsEnabled flag into Enabled and then resets
 * that input. Update and Draw do nothing here, so subclasses override them for device-specific
 * behaviour.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameAnimation;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.GameControls
{
    /// <summary>
    /// Control Device for the game. Devices could be the touch screen,
    /// a gamepad, Accelator, etc.
    /// </summary>
    public class ControlDevice
    {
        #region Fields

        /// <summary>
        /// Stays null until LoadContent runs, and it loads from the "Content" root directory.
        /// </summary>
        protected ContentManager content;

        #endregion

        #region Properties

        #region Device Properties

        bool enabled;
        // Whether the controls are enabled or not.
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        GameplayInput playerInput;
        public GameplayInput PlayerInput
        {
            get
            {
                return playerInput;
            }
            set
            {
                playerInput = value;
            }
        }

        // ScreenManager object.
        ScreenManager screenManager;
        public ScreenManager ScreenManager
        {
            get
            {
                return screenManager;
            }
            set
            {
                screenManager = value;
            }
        }

        #endregion

        #endregion

        #region Initialization

        /// <summary>
        /// Only stores the screen manager; no content exists until LoadContent is called.
        /// </summary>
        public ControlDevice(ScreenManager screenManager)
        {
            this.ScreenManager = screenManager;
        }
        
        /// <summary>
        /// Creates the content manager for the device.
        /// </summary>
        public virtual void LoadContent()
        {
            // The null check means repeated LoadContent calls reuse one manager instead of
            // creating another.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
        }
        /// <summary>
        /// Must follow LoadContent, because it calls Unload on the manager that LoadContent
        /// creates.
        /// </summary>
        public virtual void UnloadContent()
        {
            content.Unload();
        }

        #endregion

        #region Upate

        /// <summary>
        /// Only input is null-checked; playerInput is dereferenced directly when ControlsEnabled is
        /// read.
        /// </summary>
        public virtual void HandleInput(InputState input, GameplayInput playerInput)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            #region Device Control

            PlayerInput = playerInput;
            Enabled = PlayerInput.ControlsEnabled;

            #endregion

            // Runs after ControlsEnabled has been copied, so Enabled holds the value from before
            // the reset.
            PlayerInput.Reset();
        }

        /// <summary>
        /// Updates the control device.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the control device.
        /// </summary>
        public virtual void Draw(GameTime gameTime)
        {
        }

        #endregion
    }
}
