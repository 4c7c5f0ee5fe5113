/*
 * Base for tile states: it adds a TileStatesEnum identifier that subclasses set in their
 * constructors and that Tile compares against when asked to change state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheHealthSquadApp.GameTiles;

using TheHealthSquadApp.StateManagement;

namespace TheHealthSquadApp.GameTileStates
{
    public abstract class TileState : GameObjectState
    {
        /// <summary>
        /// The identification of this state
        /// </summary>
        public TileStatesEnum Self { get; protected set; }

        public TileState(Tile tile) : base(tile) { }
    }
}
