/*
 * Tile state that shows the tile's rejuvenation animation and tags itself RejuveTileState, so
 * later checks for an idle state no longer match.
 */
using Microsoft.Xna.Framework.Graphics;

namespace TheHealthSquadApp.GameTileStates
{
    /// <summary>
    /// Rejuvenation tile state.
    /// </summary>
    public class RejuveTileState : TileState
    {
        public RejuveTileState(GameTiles.Tile tile)
            : base(tile)
        {
            StateAnimation = tile.RejuveAnimation;
            Self = TileStatesEnum.RejuveTileState;
        }
    }
}
