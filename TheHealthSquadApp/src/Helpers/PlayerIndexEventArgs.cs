using System;
using Microsoft.Xna.Framework;

namespace TheHealthSquadApp.Helpers
{
    /// <summary>
    /// Carries the player who raised an event, such as a menu entry's Selected.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        public PlayerIndex PlayerIndex { get; private set; }

        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;
        }
    }
}
