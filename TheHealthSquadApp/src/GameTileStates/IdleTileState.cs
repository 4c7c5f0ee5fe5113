/*
 * Idle state of a tile: it takes the tile's IdleAnimation as its animation and identifies itself
 * as IdleTileState.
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
    public class IdleTileState : TileState
    {
        public IdleTileState(Tile tile) : base(tile)
        {
            // Read once at construction, so the tile's IdleAnimation must be loaded before this
            // state is created.
            StateAnimation = tile.IdleAnimation;
            Self = TileStatesEnum.IdleTileState;
        }
    }
}
