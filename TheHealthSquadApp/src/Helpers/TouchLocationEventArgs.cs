/*
 * Carries one touch-panel TouchLocation as event arguments; the constructor sets it, and the
 * private setter keeps it fixed afterwards for handlers.
 */
using System;
using Microsoft.Xna.Framework.Input.Touch;

namespace TheHealthSquadApp.Helpers
{
    class TouchLocationEventArgs : EventArgs
    {
        #region Connections

        TouchLocation touchLocation;
        public TouchLocation TouchLocation 
        {
            get { return touchLocation; }
            private set { touchLocation = value; }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public TouchLocationEventArgs(TouchLocation touchLocation)
        {
            TouchLocation = touchLocation;
        }
    }
}
