/*
 * Open state of a tile, using the tile's OpenAnimation and reporting OpenTileState as its
 * identifier.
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
    public class OpenTileState : TileState
    {
        public OpenTileState(Tile tile) : base(tile)
        {
            StateAnimation = tile.OpenAnimation;
            // This enum name equals the class name, which Tile.UpdateState relies on to create the
            // state by reflection.
            Self = TileStatesEnum.OpenTileState;
        }
    }
}
