/*
 * Tile state that shows the tile's collectible animation and tags itself CollectibleTileState, so
 * code checking Self can recognise a collectible tile.
 */
using Microsoft.Xna.Framework.Graphics;

namespace TheHealthSquadApp.GameTileStates
{
    /// <summary>
    /// Collectible tile state.
    /// </summary>
    public class CollectibleTileState : TileState
    {
        #region Constructors

        public CollectibleTileState(GameTiles.Tile tile)
            : base(tile)
        {
            StateAnimation = tile.CollectibleAnimation;
            Self = TileStatesEnum.CollectibleTileState;
        }

        #endregion
    }
}
