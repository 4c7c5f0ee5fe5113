using System;
using Microsoft.Xna.Framework;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.ScreenManagement;

namespace TheHealthSquadApp.GameControls
{
    /// <summary>
    /// Represents the player control using the mouse device.
    /// </summary>
    public class MouseControl : ControlDevice
    {
        #region Fields

        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        bool switchDown;

        #endregion

        public MouseControl(ScreenManager screenManager)
            : base(screenManager)
        {

        }

        /// <summary>
        /// Processes input and updates game objects accodingly.
        /// </summary>
        /// <param name="input">Object holding all inputs</param>
        /// <param name="playerInput">Player input</param>
        public override void HandleInput(InputState input, GameplayInput playerInput)
        {
        }
    }
}
