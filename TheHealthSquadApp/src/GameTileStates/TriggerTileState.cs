/*
 * Shows a tile's trigger animation for a limited time. The constructor takes the tile's trigger
 * animation and zeroes the timer. Each Update adds the frame's elapsed seconds, and once the total
 * passes maxShowTime the state asks the tile's state manager to remove it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.Helpers;
namespace TheHealthSquadApp.GameTileStates {
    /// <summary>
    /// Represents a tile has been trigger
    /// </summary>
    public class TriggerTileState : TileState {
        /// <summary>
        ///Show for X seconds
        /// </summary>
        public const float maxShowTime = 3.0f;
      
        public string Text { get; set; }
        public float ShowTime { get; set; }

        public TriggerTileState(Tile tile)
            : base(tile) {
            StateAnimation = tile.TriggerAnimation;
            Self = TileStatesEnum.TriggerTileState;
              ShowTime = 0.0f;
        }
        
      
        public override void Update(GameTime gameTime) {
            base.Update(gameTime);

            var tile = gameObject as Tile;
            var elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            ShowTime += elapsed;

            // The comparison is strict, so at 60 frames per second (about 0.0167 s each) removal
            // happens on the first frame whose total exceeds 3.0.
            if (ShowTime > maxShowTime)
                tile.StateManager.RemoveState((int)TileStatesEnum.TriggerTileState);
        }
        
    }
}
